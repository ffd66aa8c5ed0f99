/*
 * Immutable value holding a device-reported Geolocation and an optional accuracy, with equality,
 * hashing and ordering built on FSharp.Core's generic helpers. Every CompareTo overload funnels
 * into the private CompareWith, passing either the caller's comparer or GenericComparer.
 * CompareWith orders by Geolocation and only then by accuracy. Hashing folds in accuracy first and
 * then Geolocation. The typed Equals uses equivalence-relation equality, while the
 * IStructuralEquatable overloads defer each field to the comparer they are given.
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
    /// A location that the device reported, with its accuracy in metres where the device gave one.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct AcquiredGeolocation : IEquatable<AcquiredGeolocation>, IStructuralEquatable, IComparable<AcquiredGeolocation>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Geolocation geolocation;

        /// <summary>
        /// ValueNone means the device gave no accuracy. Being a struct option, it adds no heap
        /// object to this readonly struct.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<double> accuracy;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Geolocation Geolocation
        {
            [DebuggerNonUserCode]
            get { return this.geolocation; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpValueOption<double> Accuracy
        {
            [DebuggerNonUserCode]
            get { return this.accuracy; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcquiredGeolocation))]
        public AcquiredGeolocation(Geolocation geolocation, FSharpValueOption<double> accuracy)
        {
            this.geolocation = geolocation;
            this.accuracy = accuracy;
        }

        public override string ToString()
        {
            // Renders the value with FSharp.Core's structured %+A formatting.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AcquiredGeolocation, string>, Unit, string, string, AcquiredGeolocation>("%+A")).Invoke(this);
        }

        public int CompareTo(AcquiredGeolocation obj)
        {
            // Supplies FSharp.Core's GenericComparer, so this ordering matches the
            // IStructuralComparable one called with that comparer.
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing cast: a null or an object of another type throws instead of returning an
            // order.
            return this.CompareTo((AcquiredGeolocation)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Same unboxing rule as CompareTo(object), but the caller's comparer is kept and
            // passed on to each field.
            return this.CompareWith((AcquiredGeolocation)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(AcquiredGeolocation other, IComparer comp)
        {
            // comp is passed into the Geolocation comparison, so nested values are ordered by the
            // same comparer.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Geolocation>(comp, this.geolocation, other.geolocation);
            if (result != 0)
            {
                return result;
            }

            // Reached only when the locations tie. FSharp.Core orders ValueNone before any
            // ValueSome, so ValueNone sorts ahead of ValueSome 5.0, and ValueSome 5.0 sorts ahead
            // of ValueSome 12.0.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<double>>(comp, this.accuracy, other.accuracy);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Starting from 0, this step gives -1640531527 plus the accuracy hash. The next step
            // mixes in the Geolocation hash with that value shifted left 6 and right 2, plus the
            // constant again.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<double>>(comp, this.accuracy) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Geolocation>(comp, this.geolocation) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(AcquiredGeolocation obj, IEqualityComparer comp)
        {
            // Geolocation must match under comp before accuracy is checked at all; && stops at the
            // first mismatch.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Geolocation>(comp, this.geolocation, obj.geolocation)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<double>>(comp, this.accuracy, obj.accuracy);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is AcquiredGeolocation other && this.Equals(other, comp);
        }

        public bool Equals(AcquiredGeolocation obj)
        {
            // FSharp.Core's equivalence-relation equality treats NaN as equal to itself, so two
            // values whose accuracy is ValueSome NaN still count as equal here.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Geolocation>(this.geolocation, obj.geolocation)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<double>>(this.accuracy, obj.accuracy);
        }

        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type gives false instead of throwing.
            return obj is AcquiredGeolocation other && this.Equals(other);
        }
    }
}
