/*
 * Combines a district and a street line into one immutable address value with structural equality,
 * ordering and hashing. Comparison and equality take the district first and the line second,
 * passing each field to the comparer given or to the default F# comparers. The hash mixes line
 * before district. The constructor keeps both values as given, so any pairing of district and line
 * is accepted.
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
    /// The content of an address in Georgia: its district (which names its region too) and the street
    /// line.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct GeorgianAddress : IEquatable<GeorgianAddress>, IStructuralEquatable, IComparable<GeorgianAddress>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Primary sort key: addresses are grouped by district before their lines are looked at.
        /// Its own type's rules decide order and equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GeorgianAddressModule.District district;

        /// <summary>
        /// Compared only between addresses with equal districts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GeorgianAddressModule.Line line;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public GeorgianAddressModule.District District
        {
            [DebuggerNonUserCode]
            get { return this.district; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public GeorgianAddressModule.Line Line
        {
            [DebuggerNonUserCode]
            get { return this.line; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeorgianAddress))]
        public GeorgianAddress(GeorgianAddressModule.District district, GeorgianAddressModule.Line line)
        {
            this.district = district;
            this.line = line;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GeorgianAddress, string>, Unit, string, string, GeorgianAddress>("%+A")).Invoke(this);
        }

        public int CompareTo(GeorgianAddress obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((GeorgianAddress)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((GeorgianAddress)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(GeorgianAddress other, IComparer comp)
        {
            // A difference in district ends the comparison, so two addresses in different
            // districts never compare their lines.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GeorgianAddressModule.District>(comp, this.district, other.district);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GeorgianAddressModule.Line>(comp, this.line, other.line);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Line is hashed first. Starting from 0 the shift terms are 0, so this gives
            // -1640531527 plus its hash, and the next line mixes district in on top.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GeorgianAddressModule.Line>(comp, this.line) + ((hash << 6) + (hash >> 2)));
            // The running value is shifted left 6 and right 2 and the parts are summed with the
            // constant and the district hash. Int arithmetic wraps on overflow.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GeorgianAddressModule.District>(comp, this.district) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(GeorgianAddress obj, IEqualityComparer comp)
        {
            // Both fields go through comp; the line is compared only once the districts match.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GeorgianAddressModule.District>(comp, this.district, obj.district)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GeorgianAddressModule.Line>(comp, this.line, obj.line);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or a boxed value of another type gives false rather than throwing.
            return obj is GeorgianAddress other && this.Equals(other, comp);
        }

        public bool Equals(GeorgianAddress obj)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GeorgianAddressModule.District>(this.district, obj.district)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GeorgianAddressModule.Line>(this.line, obj.line);
        }

        public override bool Equals(object obj)
        {
            return obj is GeorgianAddress other && this.Equals(other);
        }
    }
}
