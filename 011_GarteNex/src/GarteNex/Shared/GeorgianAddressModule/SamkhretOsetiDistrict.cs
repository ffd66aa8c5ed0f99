/*
 * Represents the four districts of one region as a closed set. Each case is served from one shared
 * instance carrying a tag from 0 to 3, and is reached through a static getter and tested by an Is
 * property. Equality, hashing and ordering look only at that tag, so cases sort in Tags order and
 * equal tags mean equal districts. The CompilationMapping attributes let FSharp.Core treat the
 * class as a union, which the %A-based ToString depends on to print the case.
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
        /// The districts (municipalities) of SamkhretOseti. A District prints as "SamkhretOseti <case>",
        /// which names its resource (addressDistrictSamkhretOseti...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class SamkhretOsetiDistrict : IEquatable<SamkhretOsetiDistrict>, IStructuralEquatable, IComparable<SamkhretOsetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These numbers must match the constructor arguments, the UnionCase indices and the Is
            /// checks below. They also fix the sort order, so Znauri sorts before Java.
            /// </summary>
            public static class Tags
            {
                public const int Znauri = 0;
                public const int Akhalgori = 1;
                public const int Tskinvali = 2;
                public const int Java = 3;
            }

            /// <summary>
            /// Set only in the constructor; every comparison, hash and Is check reads it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Built once during type initialization; each case getter returns its field, so no new
            /// instance is made per read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamkhretOsetiDistrict _unique_Znauri = new SamkhretOsetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamkhretOsetiDistrict _unique_Akhalgori = new SamkhretOsetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamkhretOsetiDistrict _unique_Tskinvali = new SamkhretOsetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SamkhretOsetiDistrict _unique_Java = new SamkhretOsetiDistrict(3);

            /// <summary>
            /// Being internal, this constructor leaves the four cached instances as the only ones
            /// available outside the assembly. DynamicDependency keeps the fields and properties
            /// through trimming for reflection-based printing.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SamkhretOsetiDistrict))]
            [DebuggerNonUserCode]
            internal SamkhretOsetiDistrict(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Exposes the tag for switching, as in Tag == Tags.Tskinvali, which is true for tag 2.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            /// <summary>
            /// The UnionCase index on each getter must equal the tag of the instance it returns.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamkhretOsetiDistrict Znauri
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Znauri; }
            }

            /// <summary>
            /// Is properties test the tag, not the reference, so any instance with tag 0 counts as
            /// Znauri.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsZnauri
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamkhretOsetiDistrict Akhalgori
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Akhalgori; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAkhalgori
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamkhretOsetiDistrict Tskinvali
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Tskinvali; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTskinvali
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static SamkhretOsetiDistrict Java
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Java; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsJava
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Supplies the debugger's display text through F# %A printing, with a different
                // format specifier than ToString.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SamkhretOsetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // The case name comes out of %A printing only while the CompilationMapping
                // attributes identify the class and its cases.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SamkhretOsetiDistrict, string>, Unit, string, string, SamkhretOsetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(SamkhretOsetiDistrict obj)
            {
                // A null receiver sorts equal to null and before any case, mirroring the argument
                // checks.
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Tags lie in 0..3, so the result lies in −3..3. For example, Znauri (0)
                        // against Java (3) gives −3.
                        return this._tag - obj._tag;
                    }
                    // Any case sorts after a null argument.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // An object of another type makes the cast throw InvalidCastException; null gets 1
                // from the typed overload.
                return this.CompareTo((SamkhretOsetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                return this.CompareTo((SamkhretOsetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash equals the tag, so Tskinvali hashes to 2 and equal districts always
                // share a hash.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // The comparer passed in plays no part in the structural overload, so this still
                // yields the tag.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(SamkhretOsetiDistrict obj, IEqualityComparer comp)
            {
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Anything that is not a district, including null, is unequal.
                SamkhretOsetiDistrict other = obj as SamkhretOsetiDistrict;
                return other != null && this.Equals(other);
            }

            public bool Equals(SamkhretOsetiDistrict obj)
            {
                if (this != null)
                {
                    // Same tag means equal, whatever instance carries it.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                // Only a non-null district with the same tag is equal.
                SamkhretOsetiDistrict other = obj as SamkhretOsetiDistrict;
                return other != null && this.Equals(other);
            }
        }
    }
}
