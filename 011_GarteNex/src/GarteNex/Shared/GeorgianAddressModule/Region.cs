/*
 * Models Georgia's regions as thirteen cases, each one shared instance created when the type
 * initializes and returned by a static property. Everything about a case rests on its integer tag,
 * 0 for Tbilisi up to 12 for SamkhretOseti. The Is... tests, equality, hashing and ordering all
 * read that tag, and the Tags constants repeat the same numbers. Ordering is by declaration, not
 * alphabetical, so a sorted list starts with Tbilisi and MtskhetaMtianeti and ends with Abkhazeti
 * and SamkhretOseti. Inserting or reordering a case shifts the tags of the cases after it, which
 * changes sort order, hashes and the Tags constants together.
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
    public static partial class GeorgianAddressModule
    {
        /// <summary>
        /// The regions of Georgia, in the order of the District cases, so a district's region has the same
        /// tag as its District case. ToString prints the case name, which names the region's resource
        /// (addressRegion...).
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Region : IEquatable<Region>, IStructuralEquatable, IComparable<Region>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Compile-time copies of each case's tag, 0 to 12, for use as switch case labels on
            /// Tag; they must stay equal to the numbers passed to the shared instances below.
            /// </summary>
            public static class Tags
            {
                public const int Tbilisi = 0;
                public const int MtskhetaMtianeti = 1;
                public const int Adjara = 2;
                public const int RachaLechkhumiKvemoSvaneti = 3;
                public const int Guria = 4;
                public const int Kakheti = 5;
                public const int Imereti = 6;
                public const int KvemoKartli = 7;
                public const int SamtskeJavakheti = 8;
                public const int SamegreloZemoSvaneti = 9;
                public const int ShidaKartli = 10;
                public const int Abkhazeti = 11;
                public const int SamkhretOseti = 12;
            }

            /// <summary>
            /// The case number, fixed at construction and the only state an instance holds; the
            /// shared instances use 0 to 12 with no gaps.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_Tbilisi = new Region(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_MtskhetaMtianeti = new Region(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_Adjara = new Region(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_RachaLechkhumiKvemoSvaneti = new Region(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_Guria = new Region(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_Kakheti = new Region(5);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_Imereti = new Region(6);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_KvemoKartli = new Region(7);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_SamtskeJavakheti = new Region(8);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_SamegreloZemoSvaneti = new Region(9);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_ShidaKartli = new Region(10);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_Abkhazeti = new Region(11);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Region _unique_SamkhretOseti = new Region(12);

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Region))]
            [DebuggerNonUserCode]
            internal Region(int _tag)
            {
                // Stores the tag as passed; the thirteen shared instances are the only ones built
                // here, and each gets the number of its Tags constant.
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                // Matches the Tags constant for the case, for example Region.Kakheti.Tag is 5 and
                // Region.ShidaKartli.Tag is 10.
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region Tbilisi
            {
                // Tag 0, so Tbilisi sorts before every other region and has hash 0.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Tbilisi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTbilisi
            {
                // Each Is... test compares Tag against the number given to that case's shared
                // instance, so a case's constant, instance, property and test have to change
                // together.
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region MtskhetaMtianeti
            {
                // Returns the shared instance; since equality is by tag, comparing with == on two
                // values read from these properties gives the same answer as Equals.
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_MtskhetaMtianeti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMtskhetaMtianeti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region Adjara
            {
                // Tag 2: Adjara sorts after Tbilisi and MtskhetaMtianeti but before
                // RachaLechkhumiKvemoSvaneti.
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Adjara; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAdjara
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region RachaLechkhumiKvemoSvaneti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_RachaLechkhumiKvemoSvaneti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRachaLechkhumiKvemoSvaneti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region Guria
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Guria; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGuria
            {
                // True only for tag 4; the Is... tests are mutually exclusive because each checks
                // a different number.
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region Kakheti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Kakheti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKakheti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region Imereti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return _unique_Imereti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsImereti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 6; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region KvemoKartli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                get { return _unique_KvemoKartli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKvemoKartli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 7; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region SamtskeJavakheti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
                get { return _unique_SamtskeJavakheti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamtskeJavakheti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 8; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region SamegreloZemoSvaneti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
                get { return _unique_SamegreloZemoSvaneti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamegreloZemoSvaneti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 9; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region ShidaKartli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
                get { return _unique_ShidaKartli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsShidaKartli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 10; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region Abkhazeti
            {
                // Tag 11, so Abkhazeti sorts after every case except SamkhretOseti.
                [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
                get { return _unique_Abkhazeti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAbkhazeti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 11; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Region SamkhretOseti
            {
                // Tag 12, the last case, so it sorts after every other region and is the largest
                // tag CompareTo subtracts.
                [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
                get { return _unique_SamkhretOseti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamkhretOseti
            {
                // Like the other tests, true only when Tag is exactly this case's number, here 12.
                [DebuggerNonUserCode]
                get { return this.Tag == 12; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Backs the DebuggerDisplay attribute; "nq" makes the debugger show the string
                // without quotes.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Region, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Region, string>, Unit, string, string, Region>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(Region obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Example: Adjara (2) against Kakheti (5) gives 2 - 5 = -3, so Adjara
                        // sorts first; with tags 0 to 12 the result stays between -12 and 12.
                        return this._tag - obj._tag;
                    }
                    // A null argument sorts below every region.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for a non-null argument that is not a
                // Region; null gives 1.
                return this.CompareTo((Region)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is not consulted, so regions order by tag here as well.
                return this.CompareTo((Region)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag is the hash, so the thirteen cases hash to 0 through 12 and no two
                // distinct cases share a hash.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // Uses FSharp.Core's generic equality comparer, which this type does not consult;
                // the result is still the tag.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(Region obj, IEqualityComparer comp)
            {
                // Equality ignores the comparer and compares tags only.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                Region other = obj as Region;
                // A null argument or an object of another type gives false rather than throwing.
                return other != null && this.Equals(other);
            }

            public bool Equals(Region obj)
            {
                if (this != null)
                {
                    // Equal tags mean the same region, so an instance made with the internal
                    // constructor and tag 6 equals Region.Imereti.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                Region other = obj as Region;
                // Goes through an 'as' cast first, so a null argument or a wrong type is false
                // before any tag is read.
                return other != null && this.Equals(other);
            }
        }
    }
}
