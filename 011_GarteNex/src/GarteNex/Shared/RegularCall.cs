/*
 * Combines a call's direction and its mute controls in a value type that has equality, hashing and
 * ordering. Order goes by direction first, then controls. Equality needs both fields to match, and
 * the hash mixes controls in before direction. The typed and object overloads all lead to
 * CompareWith or the paired field checks, so a new field has to be added to each of them in the
 * same order.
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
    /// A call with a person: its direction (with the call itself) and its mute controls.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct RegularCall : IEquatable<RegularCall>, IStructuralEquatable, IComparable<RegularCall>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set only by the constructor in a readonly struct, so changing a call's mute state means
        /// building a new RegularCall.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallDirection direction;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallControls controls;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public CallDirection Direction
        {
            [DebuggerNonUserCode]
            get { return this.direction; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public CallControls Controls
        {
            [DebuggerNonUserCode]
            get { return this.controls; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegularCall))]
        public RegularCall(CallDirection direction, CallControls controls)
        {
            this.direction = direction;
            this.controls = controls;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RegularCall, string>, Unit, string, string, RegularCall>("%+A")).Invoke(this);
        }

        public int CompareTo(RegularCall obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // An unboxing cast: null or another boxed type throws rather than returning an
            // ordering.
            return this.CompareTo((RegularCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((RegularCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(RegularCall other, IComparer comp)
        {
            // The direction decides whenever it differs; the controls only order calls that have
            // the same direction.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallDirection>(comp, this.direction, other.direction);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallControls>(comp, this.controls, other.controls);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Starting from 0, this gives the constant plus the controls hash. The next line mixes
            // in the direction hash together with that value shifted left 6 and right 2.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallControls>(comp, this.controls) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallDirection>(comp, this.direction) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(RegularCall obj, IEqualityComparer comp)
        {
            // Short-circuits: the controls are checked only after the directions are equal.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallDirection>(comp, this.direction, obj.direction)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallControls>(comp, this.controls, obj.controls);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Gives false for null or any other type instead of throwing.
            return obj is RegularCall other && this.Equals(other, comp);
        }

        public bool Equals(RegularCall obj)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallDirection>(this.direction, obj.direction)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallControls>(this.controls, obj.controls);
        }

        public override bool Equals(object obj)
        {
            return obj is RegularCall other && this.Equals(other);
        }
    }
}
