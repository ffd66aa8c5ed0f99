/*
 * Stores a latitude and longitude pair as an immutable value with structural equality, ordering
 * and hashing. Comparison puts latitude first and uses longitude only on a tie, so points sort
 * south to north and then west to east. Equality checks both coordinates, and hashing mixes
 * longitude before latitude.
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
    /// A point on the map in degrees.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct Geolocation : IEquatable<Geolocation>, IStructuralEquatable, IComparable<Geolocation>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The constructor takes any double with no range check, so values outside ±90, or NaN, are
        /// stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double latitude;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double longitude;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double Latitude
        {
            [DebuggerNonUserCode]
            get { return this.latitude; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double Longitude
        {
            [DebuggerNonUserCode]
            get { return this.longitude; }
        }

        /// <summary>
        /// Copies both coordinates unchanged; no rounding, so points that differ in the last bit
        /// are distinct.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Geolocation))]
        public Geolocation(double latitude, double longitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Geolocation, string>, Unit, string, string, Geolocation>("%+A")).Invoke(this);
        }

        public int CompareTo(Geolocation obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((Geolocation)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((Geolocation)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(Geolocation other, IComparer comp)
        {
            // Latitude decides first: (41.7, 44.8) against (41.7, 45.0) ties here, so longitude
            // decides and the result is negative.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.latitude, other.latitude);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.longitude, other.longitude);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Longitude is hashed first. Starting from 0 this step gives -1640531527 plus its
            // hash, and the next line shifts that value and adds latitude's hash, wrapping on
            // overflow.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.longitude) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.latitude) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(Geolocation obj, IEqualityComparer comp)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double>(comp, this.latitude, obj.latitude)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double>(comp, this.longitude, obj.longitude);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is Geolocation other && this.Equals(other, comp);
        }

        public bool Equals(Geolocation obj)
        {
            // F# equivalence-relation equality on doubles, under which a NaN coordinate equals
            // itself. Note that this differs from the == operator on double.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.latitude, obj.latitude)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.longitude, obj.longitude);
        }

        public override bool Equals(object obj)
        {
            return obj is Geolocation other && this.Equals(other);
        }
    }
}
