/*
 * Models the six Adjara districts as a closed set of cases, each backed by a shared instance whose
 * only state is an integer tag from 0 to 5. Callers get a case through its static property, test
 * it with an Is property or switch on Tag against the Tags constants. Equality, hashing and
 * ordering all come down to comparing that tag. Printing goes through the F# %A formatter, which
 * finds the type and its case names through the CompilationMapping attributes and reflection, so
 * ToString and the debugger view depend on those attributes.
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
        /// The districts (municipalities) of Adjara. A District prints as "Adjara <case>", which names its
        /// resource (addressDistrictAdjara...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class AdjaraDistrict : IEquatable<AdjaraDistrict>, IStructuralEquatable, IComparable<AdjaraDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag values for the six cases, numbered in declaration order. Switch statements on
            /// Tag compare against these constants, and CompareTo orders cases by the same numbers,
            /// so renumbering changes both matching and sort order.
            /// </summary>
            public static class Tags
            {
                public const int Kheda = 0;
                public const int Khulo = 1;
                public const int Shuakhevi = 2;
                public const int Batumi = 3;
                public const int Kobuleti = 4;
                public const int Khelvachauri = 5;
            }

            /// <summary>
            /// The sole instance state. Equality, hashing and ordering read this field and nothing
            /// else, so two instances with the same tag behave identically.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// One instance per case, created when the class is initialised. The static case
            /// properties return these, so repeated reads of Kheda give back the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AdjaraDistrict _unique_Kheda = new AdjaraDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AdjaraDistrict _unique_Khulo = new AdjaraDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AdjaraDistrict _unique_Shuakhevi = new AdjaraDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AdjaraDistrict _unique_Batumi = new AdjaraDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AdjaraDistrict _unique_Kobuleti = new AdjaraDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AdjaraDistrict _unique_Khelvachauri = new AdjaraDistrict(5);

            /// <summary>
            /// The constructor is internal, so code outside the assembly reaches cases only through
            /// the static properties. DynamicDependency keeps this type's fields and properties
            /// when the app is trimmed, because the %A formatting in ToString and __DebugDisplay
            /// reaches them by reflection.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AdjaraDistrict))]
            [DebuggerNonUserCode]
            internal AdjaraDistrict(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Holds the same number as the matching Tags constant, for example 3 for Batumi.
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
            public static AdjaraDistrict Kheda
            {
                // The UnionCase mapping with index 0 ties this property to case 0 for F#
                // reflection and printing. Each case property carries its own index, and that
                // index must agree with the tag its instance holds.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Kheda; }
            }

            /// <summary>
            /// True only for the instance whose tag is 0. Each of the other Is properties follows
            /// the same pattern with its own tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKheda
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AdjaraDistrict Khulo
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Khulo; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhulo
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AdjaraDistrict Shuakhevi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Shuakhevi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsShuakhevi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AdjaraDistrict Batumi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Batumi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBatumi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AdjaraDistrict Kobuleti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Kobuleti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKobuleti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AdjaraDistrict Khelvachauri
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Khelvachauri; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhelvachauri
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            /// <summary>
            /// Backs the class's DebuggerDisplay attribute. The nq specifier shows the result
            /// without surrounding quotes.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AdjaraDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AdjaraDistrict, string>, Unit, string, string, AdjaraDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(AdjaraDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Plain subtraction works because tags stay between 0 and 5. Kheda (0)
                        // against Batumi (3) gives -3, and Batumi against Kheda gives 3, so
                        // callers should read only the sign.
                        return this._tag - obj._tag;
                    }
                    // A case sorts after null.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an object of another type. A null
                // argument casts to null and takes the branch that returns 1.
                return this.CompareTo((AdjaraDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is not consulted, so structural comparison orders cases exactly as
                // the typed overload does.
                return this.CompareTo((AdjaraDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself, so Kheda hashes to 0 and Khelvachauri to 5. Equal
                // cases share a tag and therefore share a hash.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(AdjaraDistrict obj, IEqualityComparer comp)
            {
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                AdjaraDistrict other = obj as AdjaraDistrict;
                // The as-cast turns null or a value of another type into null, which gives false
                // rather than an exception.
                return other != null && this.Equals(other);
            }

            public bool Equals(AdjaraDistrict obj)
            {
                if (this != null)
                {
                    // Two cases are equal exactly when their tags match, and a null argument is
                    // never equal to a case.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                AdjaraDistrict other = obj as AdjaraDistrict;
                // After the type check this runs the same test as the typed overload, so the
                // object and typed Equals agree, which hash-based collections rely on.
                return other != null && this.Equals(other);
            }
        }
    }
}
