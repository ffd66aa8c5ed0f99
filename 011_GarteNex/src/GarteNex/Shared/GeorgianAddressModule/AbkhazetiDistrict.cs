/*
 * Represents one of six Abkhazeti districts as a sealed class whose only state is an integer tag.
 * The six shared instances carry tags 0 to 5. Each case is created once in a static field and
 * handed out by its static property, and the IsX properties test the tag. Ordering, equality and
 * hashing all reduce to the tag, so declaration order is sort order. The comparer and
 * equality-comparer arguments are ignored.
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
        /// The districts (municipalities) of Abkhazeti. A District prints as "Abkhazeti <case>", which
        /// names its resource (addressDistrictAbkhazeti...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class AbkhazetiDistrict : IEquatable<AbkhazetiDistrict>, IStructuralEquatable, IComparable<AbkhazetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag numbers in declaration order. They fix the sort order and the hash value of each
            /// case, so inserting a case in the middle shifts every later district.
            /// </summary>
            public static class Tags
            {
                public const int Gagra = 0;
                public const int Gali = 1;
                public const int Gudauta = 2;
                public const int Gulrifshi = 3;
                public const int Ochamchire = 4;
                public const int Sokhumi = 5;
            }

            /// <summary>
            /// The only instance state; every comparison, hash and equality test reads it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// One shared instance per case, returned by the matching static property. Equals
            /// compares tags, so another instance with the same tag would still equal it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AbkhazetiDistrict _unique_Gagra = new AbkhazetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AbkhazetiDistrict _unique_Gali = new AbkhazetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AbkhazetiDistrict _unique_Gudauta = new AbkhazetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AbkhazetiDistrict _unique_Gulrifshi = new AbkhazetiDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AbkhazetiDistrict _unique_Ochamchire = new AbkhazetiDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AbkhazetiDistrict _unique_Sokhumi = new AbkhazetiDistrict(5);

            /// <summary>
            /// Internal, so outside code obtains districts only through the six static properties.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbkhazetiDistrict))]
            [DebuggerNonUserCode]
            internal AbkhazetiDistrict(int _tag)
            {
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
            public static AbkhazetiDistrict Gagra
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Gagra; }
            }

            /// <summary>
            /// True for the Gagra instance and for any instance with tag 0; the other IsX
            /// properties follow the same pattern with their tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGagra
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AbkhazetiDistrict Gali
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Gali; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGali
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AbkhazetiDistrict Gudauta
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Gudauta; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGudauta
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AbkhazetiDistrict Gulrifshi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Gulrifshi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGulrifshi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AbkhazetiDistrict Ochamchire
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Ochamchire; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOchamchire
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AbkhazetiDistrict Sokhumi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Sokhumi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSokhumi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Debugger text, produced by F# structured printing of the case.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AbkhazetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AbkhazetiDistrict, string>, Unit, string, string, AbkhazetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(AbkhazetiDistrict obj)
            {
                // Null handling first: two nulls give 0, and a non-null district ranks above null.
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Tag difference: Gali (1) against Sokhumi (5) gives 1 - 5 = -4. Callers
                        // should rely only on the sign.
                        return this._tag - obj._tag;
                    }
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((AbkhazetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // comp is ignored; districts always order by tag.
                return this.CompareTo((AbkhazetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself: Ochamchire hashes to 4, and a null receiver to 0.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(AbkhazetiDistrict obj, IEqualityComparer comp)
            {
                // comp is ignored; equality is by tag alone.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                AbkhazetiDistrict other = obj as AbkhazetiDistrict;
                return other != null && this.Equals(other);
            }

            public bool Equals(AbkhazetiDistrict obj)
            {
                if (this != null)
                {
                    // Two non-null districts are equal exactly when their tags match; null never
                    // equals a non-null district.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                // Null or an object of another type gives false.
                AbkhazetiDistrict other = obj as AbkhazetiDistrict;
                return other != null && this.Equals(other);
            }
        }
    }
}
