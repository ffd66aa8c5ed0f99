/*
 * Models the twelve Imereti districts as a closed set of cases, each a shared instance carrying
 * one integer tag from 0 to 11. Code obtains cases from the static properties and distinguishes
 * them by the Is properties or by switching on Tag against the Tags constants. Ordering subtracts
 * tags, equality compares them and the hash is the tag itself, so the declaration order fixes sort
 * order. ToString and the debugger view go through the F# %A formatter, which reads the
 * CompilationMapping attributes and the members kept by DynamicDependency to print case names.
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
        /// The districts (municipalities) of Imereti. A District prints as "Imereti <case>", which names
        /// its resource (addressDistrictImereti...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ImeretiDistrict : IEquatable<ImeretiDistrict>, IStructuralEquatable, IComparable<ImeretiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Twelve constants numbered in declaration order, 0 for Baghdati through 11 for Khoni.
            /// Renumbering any of them changes both switch matching and sort order.
            /// </summary>
            public static class Tags
            {
                public const int Baghdati = 0;
                public const int Vani = 1;
                public const int Zestafoni = 2;
                public const int Terdjola = 3;
                public const int Samtredia = 4;
                public const int Sachkhere = 5;
                public const int Tkibuli = 6;
                public const int Khutaisi = 7;
                public const int Tskaltubo = 8;
                public const int Chiatura = 9;
                public const int Kharagauli = 10;
                public const int Khoni = 11;
            }

            /// <summary>
            /// The single piece of instance state. Equality, hashing and CompareTo look at nothing
            /// else.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Each case gets one shared instance at class initialisation, and the matching static
            /// property returns it every time.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Baghdati = new ImeretiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Vani = new ImeretiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Zestafoni = new ImeretiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Terdjola = new ImeretiDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Samtredia = new ImeretiDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Sachkhere = new ImeretiDistrict(5);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Tkibuli = new ImeretiDistrict(6);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Khutaisi = new ImeretiDistrict(7);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Tskaltubo = new ImeretiDistrict(8);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Chiatura = new ImeretiDistrict(9);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Kharagauli = new ImeretiDistrict(10);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ImeretiDistrict _unique_Khoni = new ImeretiDistrict(11);

            /// <summary>
            /// Because the constructor is internal, callers outside the assembly can only use the
            /// twelve shared instances. DynamicDependency keeps this type's fields and properties
            /// during trimming, since %A printing in ToString and __DebugDisplay reads them by
            /// reflection.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImeretiDistrict))]
            [DebuggerNonUserCode]
            internal ImeretiDistrict(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Returns the stored tag, for example 7 for Khutaisi or 11 for Khoni.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Baghdati
            {
                // The UnionCase index 0 marks this property as case 0 for F# reflection. Each case
                // property's index must equal the tag of the instance it returns.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Baghdati; }
            }

            /// <summary>
            /// True only for tag 0. Every Is property compares Tag with its own constant, ending at
            /// IsKhoni with 11.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBaghdati
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Vani
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Vani; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsVani
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Zestafoni
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Zestafoni; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsZestafoni
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Terdjola
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Terdjola; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTerdjola
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Samtredia
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Samtredia; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamtredia
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Sachkhere
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Sachkhere; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSachkhere
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Tkibuli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return _unique_Tkibuli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTkibuli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 6; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Khutaisi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                get { return _unique_Khutaisi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhutaisi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 7; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Tskaltubo
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
                get { return _unique_Tskaltubo; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTskaltubo
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 8; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Chiatura
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
                get { return _unique_Chiatura; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsChiatura
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 9; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Kharagauli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
                get { return _unique_Kharagauli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKharagauli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 10; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ImeretiDistrict Khoni
            {
                // The highest index, 11, which is the last case and the largest tag this type
                // defines.
                [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
                get { return _unique_Khoni; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhoni
            {
                // True only for tag 11.
                [DebuggerNonUserCode]
                get { return this.Tag == 11; }
            }

            /// <summary>
            /// Supplies the text the DebuggerDisplay attribute shows. The nq specifier drops the
            /// surrounding quotes.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ImeretiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // Builds the format object and applies it on every call, so each ToString runs the
                // %A formatter again.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ImeretiDistrict, string>, Unit, string, string, ImeretiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(ImeretiDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Tags stay within 0..11, so the difference stays between -11 and 11.
                        // Khutaisi (7) against Khoni (11) gives -4, and Khoni against Baghdati
                        // gives 11; callers should rely only on the sign.
                        return this._tag - obj._tag;
                    }
                    // A case sorts after null.
                    return 1;
                }
                // Reached only when this is null. Null sorts before any case and compares equal to
                // another null.
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an argument of another type. Null
                // passes the cast as a null ImeretiDistrict and gives 1.
                return this.CompareTo((ImeretiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The supplied comparer is unused, so structural ordering matches the typed
                // CompareTo.
                return this.CompareTo((ImeretiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash equals the tag, 0 for Baghdati through 11 for Khoni, so equal cases
                // always share a hash. The comparer argument is unused.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // Delegates to the structural overload so both hash paths return the same number.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(ImeretiDistrict obj, IEqualityComparer comp)
            {
                // The comparer is ignored, and equality is decided by tags alone.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                ImeretiDistrict other = obj as ImeretiDistrict;
                // The as-cast turns null or any other type into null, and the result is false.
                return other != null && this.Equals(other);
            }

            public bool Equals(ImeretiDistrict obj)
            {
                if (this != null)
                {
                    // Equal only when both tags match. A null argument is never equal to a case.
                    return obj != null && this._tag == obj._tag;
                }
                // Reached only when this is null, and true only if the argument is also null.
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                ImeretiDistrict other = obj as ImeretiDistrict;
                // Uses the same tag test as the typed overload after the type check, so the object
                // and typed Equals never disagree.
                return other != null && this.Equals(other);
            }
        }
    }
}
