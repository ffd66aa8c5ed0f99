/*
 * Models the four districts of this region as cases, each held as one shared instance built at
 * type initialization and returned by a static property. Only the integer tag distinguishes the
 * cases: the Is... properties, equality, hash and ordering all read it, and the Tags constants
 * repeat the numbers for switch statements. The declared order is Lentekhi, Ambrolauri, Tsageri,
 * Oni, which is not alphabetical, and sorting follows that order. Two instances with the same tag
 * are equal even when they are different objects.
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
        /// The districts (municipalities) of RachaLechkhumiKvemoSvaneti. A District prints as
        /// "RachaLechkhumiKvemoSvaneti <case>", which names its resource
        /// (addressDistrictRachaLechkhumiKvemoSvaneti...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class RachaLechkhumiKvemoSvanetiDistrict : IEquatable<RachaLechkhumiKvemoSvanetiDistrict>, IStructuralEquatable, IComparable<RachaLechkhumiKvemoSvanetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Constants that match each case's Tag; being const they can serve as case labels in a
            /// switch on Tag.
            /// </summary>
            public static class Tags
            {
                public const int Lentekhi = 0;
                public const int Ambrolauri = 1;
                public const int Tsageri = 2;
                public const int Oni = 3;
            }

            /// <summary>
            /// Case number set once at construction; 0 to 3 for the shared instances and the only
            /// state an instance has.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RachaLechkhumiKvemoSvanetiDistrict _unique_Lentekhi = new RachaLechkhumiKvemoSvanetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RachaLechkhumiKvemoSvanetiDistrict _unique_Ambrolauri = new RachaLechkhumiKvemoSvanetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RachaLechkhumiKvemoSvanetiDistrict _unique_Tsageri = new RachaLechkhumiKvemoSvanetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RachaLechkhumiKvemoSvanetiDistrict _unique_Oni = new RachaLechkhumiKvemoSvanetiDistrict(3);

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RachaLechkhumiKvemoSvanetiDistrict))]
            [DebuggerNonUserCode]
            internal RachaLechkhumiKvemoSvanetiDistrict(int _tag)
            {
                // Takes the tag as given; only the four shared instances are built with it, using
                // 0 to 3.
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static RachaLechkhumiKvemoSvanetiDistrict Lentekhi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Lentekhi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLentekhi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static RachaLechkhumiKvemoSvanetiDistrict Ambrolauri
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Ambrolauri; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAmbrolauri
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static RachaLechkhumiKvemoSvanetiDistrict Tsageri
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Tsageri; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTsageri
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static RachaLechkhumiKvemoSvanetiDistrict Oni
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Oni; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOni
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Backs the DebuggerDisplay attribute; "nq" displays the string without quotes.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RachaLechkhumiKvemoSvanetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RachaLechkhumiKvemoSvanetiDistrict, string>, Unit, string, string, RachaLechkhumiKvemoSvanetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(RachaLechkhumiKvemoSvanetiDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Example: Oni (3) against Lentekhi (0) gives 3 - 0 = 3, so Oni sorts
                        // after Lentekhi even though it comes earlier alphabetically; results stay
                        // within -3 to 3.
                        return this._tag - obj._tag;
                    }
                    // A null argument sorts below every district.
                    return 1;
                }
                // Only this branch compares with a null instance: null against null is 0, null
                // against a district is -1.
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // A non-null argument of another type makes the cast throw InvalidCastException;
                // null gives 1.
                return this.CompareTo((RachaLechkhumiKvemoSvanetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is not consulted; the order is the same tag order.
                return this.CompareTo((RachaLechkhumiKvemoSvanetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Hash equals the tag, so Lentekhi hashes to 0 and Oni to 3, and different cases
                // get different hashes.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(RachaLechkhumiKvemoSvanetiDistrict obj, IEqualityComparer comp)
            {
                // Ignores the comparer and falls back to the tag test.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                RachaLechkhumiKvemoSvanetiDistrict other = obj as RachaLechkhumiKvemoSvanetiDistrict;
                // A null argument or an object of another type gives false, not an exception.
                return other != null && this.Equals(other);
            }

            public bool Equals(RachaLechkhumiKvemoSvanetiDistrict obj)
            {
                if (this != null)
                {
                    // Compares tags, so equality does not depend on the two being the same
                    // instance.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                RachaLechkhumiKvemoSvanetiDistrict other = obj as RachaLechkhumiKvemoSvanetiDistrict;
                // Uses an 'as' cast, so a null argument or a wrong type gives false before the tag
                // test runs.
                return other != null && this.Equals(other);
            }
        }
    }
}
