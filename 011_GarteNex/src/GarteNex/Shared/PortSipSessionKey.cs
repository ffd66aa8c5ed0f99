/*
 * Holds a value-type key that names one call by pairing a client key with its session number, with
 * equality, hashing and ordering over both. Comparison takes the client key first, then the
 * number. Equality checks the fields in the same order, while the hash folds the number before the
 * key. Because Number is a class, default(PortSipSessionKey) carries a null Number, which these
 * members pass to the generic helpers as is.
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
    /// Identifies one call: the PortSIP client it runs in and the session number the client gave it.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct PortSipSessionKey : IEquatable<PortSipSessionKey>, IStructuralEquatable, IComparable<PortSipSessionKey>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Both fields are assigned only by the constructor and the struct is readonly, so a key is
        /// fixed once it is built.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PortSipSession.Key key;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PortSipSession.Number number;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public PortSipSession.Key Key
        {
            [DebuggerNonUserCode]
            get { return this.key; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public PortSipSession.Number Number
        {
            [DebuggerNonUserCode]
            get { return this.number; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PortSipSessionKey))]
        public PortSipSessionKey(PortSipSession.Key key, PortSipSession.Number number)
        {
            // Stores number without a null check, so a null Number can be passed in.
            this.key = key;
            this.number = number;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PortSipSessionKey, string>, Unit, string, string, PortSipSessionKey>("%+A")).Invoke(this);
        }

        public int CompareTo(PortSipSessionKey obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // An unboxing cast: null or another boxed type throws rather than returning an
            // ordering.
            return this.CompareTo((PortSipSessionKey)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((PortSipSessionKey)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(PortSipSessionKey other, IComparer comp)
        {
            // Sessions of different clients are ordered by client key alone; session numbers only
            // break ties within one client.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PortSipSession.Key>(comp, this.key, other.key);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PortSipSession.Number>(comp, this.number, other.number);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // The first step starts from 0, so it gives the constant plus the number hash. The
            // second step adds the key hash plus that value shifted left 6 and right 2, in
            // unchecked arithmetic.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PortSipSession.Number>(comp, this.number) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PortSipSession.Key>(comp, this.key) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(PortSipSessionKey obj, IEqualityComparer comp)
        {
            // Short-circuits: the numbers are compared only when both client keys match.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PortSipSession.Key>(comp, this.key, obj.key)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PortSipSession.Number>(comp, this.number, obj.number);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Gives false for null or any other type, with no exception.
            return obj is PortSipSessionKey other && this.Equals(other, comp);
        }

        public bool Equals(PortSipSessionKey obj)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PortSipSession.Key>(this.key, obj.key)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PortSipSession.Number>(this.number, obj.number);
        }

        public override bool Equals(object obj)
        {
            return obj is PortSipSessionKey other && this.Equals(other);
        }
    }
}
