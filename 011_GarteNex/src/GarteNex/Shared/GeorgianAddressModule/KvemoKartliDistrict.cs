/*
 * Models the seven Kvemo Kartli districts as a closed set of cases, each one a single shared
 * instance identified by a tag from 0 to 6. Callers get cases from the static properties, test
 * them with the Is properties and switch on Tag against the Tags constants. Equals, GetHashCode
 * and CompareTo all work from the tag alone, so sorting follows declaration order and equality
 * does not depend on object identity. ToString and the debugger display both format through
 * FSharp.Core printf.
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
        /// The districts (municipalities) of KvemoKartli. A District prints as "KvemoKartli <case>", which
        /// names its resource (addressDistrictKvemoKartli...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class KvemoKartliDistrict : IEquatable<KvemoKartliDistrict>, IStructuralEquatable, IComparable<KvemoKartliDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case numbers from 0 to 6 in declaration order. Each must equal the constructor
            /// argument of its singleton and the UnionCase index on its getter.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// Bolnisi, at 0, sorts first.
                /// </summary>
                public const int Bolnisi = 0;
                public const int Gardabani = 1;
                public const int Dmanisi = 2;
                public const int Tetritskharo = 3;
                public const int Marneuli = 4;
                public const int Rustavi = 5;
                /// <summary>
                /// Tsalka has the highest tag. A new case would take 7 here, in its constructor
                /// call and in its UnionCase index.
                /// </summary>
                public const int Tsalka = 6;
            }

            /// <summary>
            /// The only field an instance holds. Tag, the Is properties, equality, hashing and
            /// ordering all read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The seven case instances are created at type initialisation and returned by the case
            /// properties, so those properties always give the same object for a district.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Bolnisi = new KvemoKartliDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Gardabani = new KvemoKartliDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Dmanisi = new KvemoKartliDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Tetritskharo = new KvemoKartliDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Marneuli = new KvemoKartliDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Rustavi = new KvemoKartliDistrict(5);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KvemoKartliDistrict _unique_Tsalka = new KvemoKartliDistrict(6);

            /// <summary>
            /// Instructs the trimmer to keep this type's public and non-public fields and
            /// properties together with the constructor, for code that finds them by reflection.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(KvemoKartliDistrict))]
            [DebuggerNonUserCode]
            internal KvemoKartliDistrict(int _tag)
            {
                // The argument is stored unchecked. In this file it comes only from the static
                // field initialisers.
                this._tag = _tag;
            }

            /// <summary>
            /// Exposes _tag as the case number to compare with Tags.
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
            public static KvemoKartliDistrict Bolnisi
            {
                // The UnionCase attribute with index 0 marks this getter as the Bolnisi case for
                // FSharp.Core reflection. The index must match the 0 given to _unique_Bolnisi.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Bolnisi; }
            }

            /// <summary>
            /// The Is properties test the numeric tag, not the reference, so any instance with tag
            /// 0 counts as Bolnisi.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBolnisi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KvemoKartliDistrict Gardabani
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Gardabani; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGardabani
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KvemoKartliDistrict Dmanisi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Dmanisi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDmanisi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KvemoKartliDistrict Tetritskharo
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Tetritskharo; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTetritskharo
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KvemoKartliDistrict Marneuli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Marneuli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMarneuli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KvemoKartliDistrict Rustavi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Rustavi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRustavi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KvemoKartliDistrict Tsalka
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return _unique_Tsalka; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTsalka
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 6; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // The DebuggerDisplay attribute calls this for the debugger's value column. It
                // uses its own printf format, apart from the one ToString uses.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<KvemoKartliDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // A formatter is built from "%+A" and then invoked on this instance. A fieldless
                // case prints as its case name, for example Rustavi as "Rustavi".
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<KvemoKartliDistrict, string>, Unit, string, string, KvemoKartliDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(KvemoKartliDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Only the sign of the result counts. Example: Marneuli (4) against
                        // Dmanisi (2) gives 2, so Marneuli sorts later. Tags from 0 to 6 keep the
                        // subtraction far from overflow.
                        return this._tag - obj._tag;
                    }
                    // Any district ranks above a null argument.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // A foreign type fails the cast with InvalidCastException. A null argument casts
                // to null and yields 1.
                return this.CompareTo((KvemoKartliDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer parameter is unused; ordering is always by tag.
                return this.CompareTo((KvemoKartliDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag is the hash, from 0 for Bolnisi to 6 for Tsalka, which matches equality
                // by tag.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // This delegates to the comparer overload, which ignores the comparer, so both
                // overloads agree.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(KvemoKartliDistrict obj, IEqualityComparer comp)
            {
                // The comparer is not used; tag equality decides.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // A null argument or another type becomes null here, so the result is false rather
                // than an exception.
                KvemoKartliDistrict other = obj as KvemoKartliDistrict;
                return other != null && this.Equals(other);
            }

            public bool Equals(KvemoKartliDistrict obj)
            {
                if (this != null)
                {
                    // Two instances are equal when their tags match, even if they are separate
                    // objects; a null argument gives false.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                // Same rule as the comparer overload: null or another type gives false, and
                // otherwise the tags decide.
                KvemoKartliDistrict other = obj as KvemoKartliDistrict;
                return other != null && this.Equals(other);
            }
        }
    }
}
