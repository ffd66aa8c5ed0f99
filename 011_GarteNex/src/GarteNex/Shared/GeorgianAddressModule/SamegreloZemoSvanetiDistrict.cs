/*
 * Represents the nine districts of one region as a closed set of values. Each case is served from
 * one shared instance holding an integer tag from 0 to 8. A static property hands out each case,
 * and a matching Is property tests for it. Equality, hashing and ordering all work on that tag
 * alone, so instances with the same tag behave as the same district, and cases sort in the order
 * of the Tags constants. The CompilationMapping attributes mark the class and its case getters so
 * FSharp.Core treats it as a union, and ToString relies on this when it prints through F#
 * formatting.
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
        /// The districts (municipalities) of SamegreloZemoSvaneti. A District prints as
        /// "SamegreloZemoSvaneti <case>", which names its resource (addressDistrictSamegreloZemoSvaneti...)
        /// once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class SamegreloZemoSvanetiDistrict : IEquatable<SamegreloZemoSvanetiDistrict>, IStructuralEquatable, IComparable<SamegreloZemoSvanetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag numbers of the cases. The same numbers are passed to the constructor, named in
            /// each getter's UnionCase mapping and tested by the Is properties. Renumbering a case
            /// therefore means changing all four places, and it also changes the sort order.
            /// </summary>
            public static class Tags
            {
                public const int Abasha = 0;
                public const int Zugdidi = 1;
                public const int Martvili = 2;
                public const int Mestia = 3;
                public const int Senaki = 4;
                public const int Poti = 5;
                public const int Chkhorotsku = 6;
                public const int Tsalenjikha = 7;
                public const int Khobi = 8;
            }

            /// <summary>
            /// The only per-instance state. It is set once in the constructor and read by every
            /// comparison, hash and Is check.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// One instance per case, created during type initialization. The case getters return
            /// these, so repeated reads of Abasha yield the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Abasha = new SamegreloZemoSvanetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Zugdidi = new SamegreloZemoSvanetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Martvili = new SamegreloZemoSvanetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Mestia = new SamegreloZemoSvanetiDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Senaki = new SamegreloZemoSvanetiDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Poti = new SamegreloZemoSvanetiDistrict(5);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Chkhorotsku = new SamegreloZemoSvanetiDistrict(6);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Tsalenjikha = new SamegreloZemoSvanetiDistrict(7);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamegreloZemoSvanetiDistrict _unique_Khobi = new SamegreloZemoSvanetiDistrict(8);

            /// <summary>
            /// Internal, so code outside the assembly can obtain only the nine shared instances.
            /// DynamicDependency asks the trimmer to keep this type's fields and properties, which
            /// reflection-based %A printing reads.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SamegreloZemoSvanetiDistrict))]
            [DebuggerNonUserCode]
            internal SamegreloZemoSvanetiDistrict(int _tag)
            {
                // The tag is stored as given; for a tag outside 0 to 8, every Is property returns
                // false.
                this._tag = _tag;
            }

            /// <summary>
            /// Lets callers switch on a case: for example, Tag == Tags.Poti holds only for
            /// instances with tag 5.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            /// <summary>
            /// Case getters return the cached instance rather than allocating. The UnionCase index
            /// on each getter must equal the tag its instance carries.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Abasha
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Abasha; }
            }

            /// <summary>
            /// Is properties compare Tag with a literal, so IsAbasha holds for any instance whose
            /// tag is 0, not only the cached one.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAbasha
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Zugdidi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Zugdidi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsZugdidi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Martvili
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Martvili; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMartvili
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Mestia
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Mestia; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMestia
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Senaki
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Senaki; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSenaki
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Poti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Poti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPoti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Chkhorotsku
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return _unique_Chkhorotsku; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsChkhorotsku
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 6; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Tsalenjikha
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                get { return _unique_Tsalenjikha; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTsalenjikha
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 7; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamegreloZemoSvanetiDistrict Khobi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
                get { return _unique_Khobi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhobi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 8; }
            }

            /// <summary>
            /// Supplies the text for the DebuggerDisplay attribute on the class. It formats this
            /// value with F# %A structured printing, using a different format specifier than
            /// ToString.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SamegreloZemoSvanetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // Formats through F# %A printing with the + flag. That printing recognises the
                // case through the CompilationMapping attributes, so those attributes must stay
                // for the output to name the case.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SamegreloZemoSvanetiDistrict, string>, Unit, string, string, SamegreloZemoSvanetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(SamegreloZemoSvanetiDistrict obj)
            {
                // The this-null branch mirrors the argument checks, giving a total order that
                // includes null: null ties with null and sorts before any case.
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Tags run from 0 to 8, so the difference lies in −8..8 and cannot
                        // overflow. For example, Zugdidi (1) against Khobi (8) gives −7, so
                        // Zugdidi sorts first.
                        return this._tag - obj._tag;
                    }
                    // A null argument sorts before any case.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an object of another type. A null
                // object casts to null and gets 1 from the typed overload.
                return this.CompareTo((SamegreloZemoSvanetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer argument plays no part; ordering stays by tag.
                return this.CompareTo((SamegreloZemoSvanetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself, so districts that are equal (same tag) hash alike;
                // for example, Senaki hashes to 4.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // Routes through the structural overload, which does not use the comparer it is
                // given, so the result is still the tag.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(SamegreloZemoSvanetiDistrict obj, IEqualityComparer comp)
            {
                // The comparer plays no part; equality is decided by tag.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                SamegreloZemoSvanetiDistrict other = obj as SamegreloZemoSvanetiDistrict;
                // Null or an object of another type is unequal; a district goes on to the tag
                // check.
                return other != null && this.Equals(other);
            }

            public bool Equals(SamegreloZemoSvanetiDistrict obj)
            {
                if (this != null)
                {
                    // Compares by tag rather than by reference, so any instance with the same tag
                    // equals the cached case.
                    return obj != null && this._tag == obj._tag;
                }
                // Only reached when this is null, in which case only a null argument counts as
                // equal.
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                SamegreloZemoSvanetiDistrict other = obj as SamegreloZemoSvanetiDistrict;
                // Follows the same rule as the structural overload: only a non-null district with
                // the same tag is equal.
                return other != null && this.Equals(other);
            }
        }
    }
}
