/*
 * Immutable pair of flags for a regular call: whether the microphone is muted and whether the
 * speaker is muted. Equality, hashing and ordering are structural over the two flags through
 * FSharp.Core's generic helpers. Every CompareTo overload funnels into the private CompareWith,
 * which looks at IsMuted first and at IsSpeakerMuted only on a tie. The hash folds in the speaker
 * flag before the microphone flag. Both fields are readonly, so flipping a switch means building a
 * new value with the constructor.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    /// <summary>
    /// The mute switches of a regular call: the microphone and the speaker.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct CallControls : IEquatable<CallControls>, IStructuralEquatable, IComparable<CallControls>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// True when the microphone is muted; it decides ordering first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool isMuted;

        /// <summary>
        /// True when the speaker is muted; it counts in ordering only when isMuted ties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool isSpeakerMuted;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool IsMuted
        {
            [DebuggerNonUserCode]
            get { return this.isMuted; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool IsSpeakerMuted
        {
            [DebuggerNonUserCode]
            get { return this.isSpeakerMuted; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallControls))]
        public CallControls(bool isMuted, bool isSpeakerMuted)
        {
            this.isMuted = isMuted;
            this.isSpeakerMuted = isSpeakerMuted;
        }

        public override string ToString()
        {
            // Renders the value with FSharp.Core's structured %+A formatting.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallControls, string>, Unit, string, string, CallControls>("%+A")).Invoke(this);
        }

        public int CompareTo(CallControls obj)
        {
            // Supplies GenericComparer, so the typed order matches the structural one called with
            // that comparer.
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing cast: a null or an object of another type throws instead of returning an
            // order.
            return this.CompareTo((CallControls)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The caller's comparer is kept and passed to both flag comparisons.
            return this.CompareWith((CallControls)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(CallControls other, IComparer comp)
        {
            // false sorts before true, so an unmuted microphone comes first. For example, (false,
            // true) against (true, false) is decided here as negative, and the speaker flag is
            // never read.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.isMuted, other.isMuted);
            if (result != 0)
            {
                return result;
            }

            // Reached only when both microphone flags agree; false again sorts before true.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.isSpeakerMuted, other.isSpeakerMuted);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // From 0, this step gives -1640531527 plus the speaker flag's hash. The next step adds
            // the microphone flag's hash to that value shifted left 6 plus shifted right 2, and
            // the constant again.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.isSpeakerMuted) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.isMuted) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(CallControls obj, IEqualityComparer comp)
        {
            // The microphone flags must match under comp before the speaker flags are checked; &&
            // stops at the first mismatch.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.isMuted, obj.isMuted)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.isSpeakerMuted, obj.isSpeakerMuted);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is CallControls other && this.Equals(other, comp);
        }

        public bool Equals(CallControls obj)
        {
            // Uses FSharp.Core's equivalence-relation equality on both flags, with no external
            // comparer.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(this.isMuted, obj.isMuted)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(this.isSpeakerMuted, obj.isSpeakerMuted);
        }

        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type gives false instead of throwing.
            return obj is CallControls other && this.Equals(other);
        }
    }
}
