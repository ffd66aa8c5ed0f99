/*
 * Holds an immutable pair of optional values, SIP account info and ErcInfo. Either one is
 * ValueNone when absent. Ordering, equality and hashing all cover both fields, with SipAccountInfo
 * compared first. ToString prints the record with F#'s %+A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Operator
{
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Added at each mixing step of GetHashCode, so changing it changes every hash produced.
        /// </summary>
        private const int HashSeed = -1640531527;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpValueOption<SipAccountInfo> SipAccountInfo { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpValueOption<ErcInfo> ErcInfo { get; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State))]
        public State(FSharpValueOption<SipAccountInfo> sipAccountInfo, FSharpValueOption<ErcInfo> ercInfo) => (SipAccountInfo, ErcInfo) = (sipAccountInfo, ercInfo);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

        /// <summary>
        /// Compares lexicographically: SipAccountInfo decides unless equal, and only then ErcInfo
        /// breaks the tie. comp is passed down so structural comparers reach the inner values.
        /// </summary>
        private int CompareWith(State other, IComparer comp)
        {
            int result = SipAccountInfo.CompareTo((object)other.SipAccountInfo, comp);
            if (result != 0)
            {
                return result;
            }
            return ErcInfo.CompareTo((object)other.ErcInfo, comp);
        }

        public int CompareTo(State obj) => CompareWith(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// The unboxing cast throws when obj is not a boxed State.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((State)obj);

        public int CompareTo(object obj, IComparer comp) => CompareWith((State)obj, comp);

        /// <summary>
        /// Mixes ErcInfo first, then SipAccountInfo, adding the seed and shifted copies of the
        /// running hash each time. Since hash starts at 0, the first step gives HashSeed plus the
        /// ErcInfo hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = HashSeed + (ErcInfo.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = HashSeed + (SipAccountInfo.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(State obj, IEqualityComparer comp) =>
            SipAccountInfo.Equals((object)obj.SipAccountInfo, comp)
            && ErcInfo.Equals((object)obj.ErcInfo, comp);

        public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

        /// <summary>
        /// Uses F# equivalence-relation equality, under which NaN equals NaN, unlike the =
        /// operator.
        /// </summary>
        public bool Equals(State obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(SipAccountInfo, obj.SipAccountInfo)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ErcInfo, obj.ErcInfo);

        public override bool Equals(object obj) => obj is State other && Equals(other);
    }
}
