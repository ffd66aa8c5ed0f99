/*
 * Models the three Guria districts as a closed set of cases, each a shared instance carrying an
 * integer tag of 0, 1 or 2. Cases are read from the static properties and told apart with the Is
 * properties or a switch over Tags. Comparison, equality and hashing all reduce to the tag.
 * Printing uses the F# %A formatter, which relies on the CompilationMapping attributes to find the
 * case names.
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
        /// The districts (municipalities) of Guria. A District prints as "Guria <case>", which names its
        /// resource (addressDistrictGuria...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class GuriaDistrict : IEquatable<GuriaDistrict>, IStructuralEquatable, IComparable<GuriaDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag values in declaration order. CompareTo sorts by these numbers, so Lanckhuti
            /// comes before Chokhatauri.
            /// </summary>
            public static class Tags
            {
                public const int Lanckhuti = 0;
                public const int Ozurgeti = 1;
                public const int Chokhatauri = 2;
            }

            /// <summary>
            /// The only per-instance data. Every comparison, equality test and hash in this class
            /// reads it alone.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// A shared instance for each case, built once at class initialisation and returned by
            /// the case properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly GuriaDistrict _unique_Lanckhuti = new GuriaDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly GuriaDistrict _unique_Ozurgeti = new GuriaDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly GuriaDistrict _unique_Chokhatauri = new GuriaDistrict(2);

            /// <summary>
            /// The constructor is internal, so outside code only receives the three shared
            /// instances. DynamicDependency keeps the fields and properties through trimming so
            /// that reflection-based %A printing still finds them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GuriaDistrict))]
            [DebuggerNonUserCode]
            internal GuriaDistrict(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Gives 0, 1 or 2, matching the Tags constants.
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
            public static GuriaDistrict Lanckhuti
            {
                // The index in the UnionCase mapping must equal the tag of the instance this
                // property returns, here 0.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Lanckhuti; }
            }

            /// <summary>
            /// True only for tag 0. IsOzurgeti and IsChokhatauri test for 1 and 2.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLanckhuti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static GuriaDistrict Ozurgeti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Ozurgeti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOzurgeti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static GuriaDistrict Chokhatauri
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Chokhatauri; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsChokhatauri
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            /// <summary>
            /// Used by the class's DebuggerDisplay attribute to show a case in the debugger.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GuriaDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GuriaDistrict, string>, Unit, string, string, GuriaDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(GuriaDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Tags lie in 0..2, so the difference is between -2 and 2. Lanckhuti
                        // against Chokhatauri gives -2.
                        return this._tag - obj._tag;
                    }
                    // A case sorts after null.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // An object of another type throws InvalidCastException at the cast. Null becomes
                // a null GuriaDistrict, and the result is 1.
                return this.CompareTo((GuriaDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is ignored, and the result is the same as the typed CompareTo.
                return this.CompareTo((GuriaDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag, so Ozurgeti hashes to 1. The comparer argument plays no
                // part.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(GuriaDistrict obj, IEqualityComparer comp)
            {
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                GuriaDistrict other = obj as GuriaDistrict;
                // A null or foreign-typed argument becomes null here and yields false.
                return other != null && this.Equals(other);
            }

            public bool Equals(GuriaDistrict obj)
            {
                if (this != null)
                {
                    // Equal only when both tags match. A null argument is never equal to a case.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                GuriaDistrict other = obj as GuriaDistrict;
                // Matches the typed overload once the type is checked, so hashing and equality
                // agree for every case.
                return other != null && this.Equals(other);
            }
        }
    }
}
