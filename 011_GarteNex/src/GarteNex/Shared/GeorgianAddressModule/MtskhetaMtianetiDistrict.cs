/*
 * Models the four districts of this region as cases, each a single shared instance created when
 * the type initializes and exposed through a static property. A case is identified only by its
 * integer tag, 0 to 3, which drives the Is... tests, equality, hashing and ordering. The Tags
 * constants give the same numbers for switch statements. Equality compares tags, not references,
 * so an instance built through the internal constructor with a matching tag still equals the
 * shared one. Ordering follows declaration order, so sorting districts puts Mtskheta first and
 * Stephantsminda last.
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
        /// The districts (municipalities) of MtskhetaMtianeti. A District prints as "MtskhetaMtianeti
        /// <case>", which names its resource (addressDistrictMtskhetaMtianeti...) once the space is taken
        /// out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class MtskhetaMtianetiDistrict : IEquatable<MtskhetaMtianetiDistrict>, IStructuralEquatable, IComparable<MtskhetaMtianetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Compile-time constants equal to each case's Tag, usable as switch case labels where
            /// the static properties cannot appear.
            /// </summary>
            public static class Tags
            {
                public const int Mtskheta = 0;
                public const int Dusheti = 1;
                public const int Tianeti = 2;
                public const int Stephantsminda = 3;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MtskhetaMtianetiDistrict _unique_Mtskheta = new MtskhetaMtianetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MtskhetaMtianetiDistrict _unique_Dusheti = new MtskhetaMtianetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MtskhetaMtianetiDistrict _unique_Tianeti = new MtskhetaMtianetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MtskhetaMtianetiDistrict _unique_Stephantsminda = new MtskhetaMtianetiDistrict(3);

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MtskhetaMtianetiDistrict))]
            [DebuggerNonUserCode]
            internal MtskhetaMtianetiDistrict(int _tag)
            {
                // Stores the tag as given; the four shared instances pass 0 to 3, matching the
                // Tags constants.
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
            public static MtskhetaMtianetiDistrict Mtskheta
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Mtskheta; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMtskheta
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static MtskhetaMtianetiDistrict Dusheti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Dusheti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDusheti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static MtskhetaMtianetiDistrict Tianeti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Tianeti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTianeti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static MtskhetaMtianetiDistrict Stephantsminda
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Stephantsminda; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStephantsminda
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Backs the DebuggerDisplay attribute; "nq" shows the result without quotes.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MtskhetaMtianetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MtskhetaMtianetiDistrict, string>, Unit, string, string, MtskhetaMtianetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(MtskhetaMtianetiDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Example: Dusheti (1) against Stephantsminda (3) gives 1 - 3 = -2, so
                        // Dusheti sorts first; with tags 0 to 3 the difference stays between -3
                        // and 3.
                        return this._tag - obj._tag;
                    }
                    // A null argument sorts below every district.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // Throws InvalidCastException for a non-null argument of another type; null yields
                // 1.
                return this.CompareTo((MtskhetaMtianetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is not consulted, so districts order by tag here too.
                return this.CompareTo((MtskhetaMtianetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag itself is the hash, so the four cases hash to 0, 1, 2 and 3 and distinct
                // cases never share one.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(MtskhetaMtianetiDistrict obj, IEqualityComparer comp)
            {
                // The comparer is not consulted; equality is by tag alone.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                MtskhetaMtianetiDistrict other = obj as MtskhetaMtianetiDistrict;
                // A null argument or another type gives false instead of throwing.
                return other != null && this.Equals(other);
            }

            public bool Equals(MtskhetaMtianetiDistrict obj)
            {
                if (this != null)
                {
                    // Equal tags mean the same case, whether or not the two references point to
                    // the same instance.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                MtskhetaMtianetiDistrict other = obj as MtskhetaMtianetiDistrict;
                // Same tag test as the typed overload, reached after an 'as' cast that gives false
                // for other types.
                return other != null && this.Equals(other);
            }
        }
    }
}
