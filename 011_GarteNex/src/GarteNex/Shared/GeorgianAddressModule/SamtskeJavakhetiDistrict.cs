/*
 * Represents the six districts of one region as a closed set. Each case is a shared instance
 * holding a tag from 0 to 5, returned by a static getter and recognised by a matching Is property.
 * Equality, hashing and ordering read only that tag, so sorting follows the Tags constants and two
 * instances with one tag count as the same district. The CompilationMapping attributes let
 * FSharp.Core see the class as a union, and ToString's %A printing depends on that to name the
 * case.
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
        /// The districts (municipalities) of SamtskeJavakheti. A District prints as "SamtskeJavakheti
        /// <case>", which names its resource (addressDistrictSamtskeJavakheti...) once the space is taken
        /// out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class SamtskeJavakhetiDistrict : IEquatable<SamtskeJavakhetiDistrict>, IStructuralEquatable, IComparable<SamtskeJavakhetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Each number here must agree with the constructor argument, the getter's UnionCase
            /// index and the Is check for that case. Renumbering one changes both equality and sort
            /// order.
            /// </summary>
            public static class Tags
            {
                public const int Adigeni = 0;
                public const int Aspindza = 1;
                public const int Akhalkalaki = 2;
                public const int Akhaltsikhe = 3;
                public const int Borjomi = 4;
                public const int Ninotsminda = 5;
            }

            /// <summary>
            /// The sole per-instance state, fixed in the constructor and read by every comparison,
            /// hash and Is property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Created once during type initialization; the case getters hand these out, so Adigeni
            /// always returns the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamtskeJavakhetiDistrict _unique_Adigeni = new SamtskeJavakhetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamtskeJavakhetiDistrict _unique_Aspindza = new SamtskeJavakhetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamtskeJavakhetiDistrict _unique_Akhalkalaki = new SamtskeJavakhetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamtskeJavakhetiDistrict _unique_Akhaltsikhe = new SamtskeJavakhetiDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamtskeJavakhetiDistrict _unique_Borjomi = new SamtskeJavakhetiDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamtskeJavakhetiDistrict _unique_Ninotsminda = new SamtskeJavakhetiDistrict(5);

            /// <summary>
            /// Internal, so outside the assembly only the six cached instances exist.
            /// DynamicDependency keeps fields and properties through trimming for reflection-based
            /// %A printing.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SamtskeJavakhetiDistrict))]
            [DebuggerNonUserCode]
            internal SamtskeJavakhetiDistrict(int _tag)
            {
                // The tag is stored as given, with no range check; a tag outside 0 to 5 satisfies
                // no Is property.
                this._tag = _tag;
            }

            /// <summary>
            /// Allows switching on the case: for example, Tag == Tags.Borjomi is true for tag 4.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            /// <summary>
            /// The UnionCase index on each getter must equal the tag of the instance it returns,
            /// here 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamtskeJavakhetiDistrict Adigeni
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Adigeni; }
            }

            /// <summary>
            /// Compares the tag rather than the reference, so any instance with tag 0 counts as
            /// Adigeni.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAdigeni
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamtskeJavakhetiDistrict Aspindza
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Aspindza; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAspindza
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamtskeJavakhetiDistrict Akhalkalaki
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Akhalkalaki; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAkhalkalaki
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamtskeJavakhetiDistrict Akhaltsikhe
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Akhaltsikhe; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAkhaltsikhe
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamtskeJavakhetiDistrict Borjomi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Borjomi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBorjomi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamtskeJavakhetiDistrict Ninotsminda
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Ninotsminda; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNinotsminda
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Supplies the debugger's display text through F# %A structured printing, with a
                // different format specifier than ToString.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SamtskeJavakhetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // Prints via F# %A with the + flag. The case name appears only because the
                // CompilationMapping attributes mark the class and its case getters.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SamtskeJavakhetiDistrict, string>, Unit, string, string, SamtskeJavakhetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(SamtskeJavakhetiDistrict obj)
            {
                // A null receiver ties with null and sorts before any case, matching the argument
                // checks, so null takes part in the total order.
                if (this != null)
                {
                    if (obj != null)
                    {
                        // With tags 0..5, the difference stays within −5..5 and cannot overflow.
                        // For example, Akhalkalaki (2) against Borjomi (4) gives −2, so
                        // Akhalkalaki sorts first.
                        return this._tag - obj._tag;
                    }
                    // Every case sorts after a null argument.
                    return 1;
                }
                // Null against a case gives −1; null against null gives 0.
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for a non-district object; null passes
                // through and gets 1.
                return this.CompareTo((SamtskeJavakhetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer does not affect the result; ordering is by tag.
                return this.CompareTo((SamtskeJavakhetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag is the hash, so Ninotsminda hashes to 5 and equal districts always hash
                // alike.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // The comparer given here is not used by the structural overload, so the hash is
                // still the tag.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(SamtskeJavakhetiDistrict obj, IEqualityComparer comp)
            {
                // The comparer plays no part; equality is by tag.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                SamtskeJavakhetiDistrict other = obj as SamtskeJavakhetiDistrict;
                // Null or another type yields false before the tag is compared.
                return other != null && this.Equals(other);
            }

            public bool Equals(SamtskeJavakhetiDistrict obj)
            {
                if (this != null)
                {
                    // Equality rests on the tag, so two distinct objects with tag 3 both count as
                    // Akhaltsikhe.
                    return obj != null && this._tag == obj._tag;
                }
                // Reached only with a null receiver, where only a null argument is equal.
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                SamtskeJavakhetiDistrict other = obj as SamtskeJavakhetiDistrict;
                // Follows the same rule as the structural overload: only a non-null district with
                // the same tag is equal.
                return other != null && this.Equals(other);
            }
        }
    }
}
