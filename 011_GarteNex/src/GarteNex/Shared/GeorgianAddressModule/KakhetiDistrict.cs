/*
 * Models the eight Kakheti districts as a closed set of cases, each backed by one pre-built
 * instance that carries an integer tag from 0 to 7. Static case properties return those shared
 * instances, and the Is properties test the tag. Equality, hashing and ordering all come down to
 * the tag, so two objects with the same tag act as the same district even when they are different
 * references. Text comes from FSharp.Core printf formatting: ToString serves callers and
 * __DebugDisplay serves the debugger. The Tags constants, the constructor arguments and the
 * UnionCase indices must stay in step for these members to agree.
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
        /// The districts (municipalities) of Kakheti. A District prints as "Kakheti <case>", which names
        /// its resource (addressDistrictKakheti...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class KakhetiDistrict : IEquatable<KakhetiDistrict>, IStructuralEquatable, IComparable<KakhetiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The integer each case carries, for switching on Tag. The values run 0 to 7 in
            /// declaration order, which is also the order CompareTo sorts by.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// Akhmeta has the lowest tag, so it sorts before every other district.
                /// </summary>
                public const int Akhmeta = 0;
                public const int Gurjaani = 1;
                public const int Dedoplistskaro = 2;
                public const int Telavi = 3;
                public const int Lagodekhi = 4;
                public const int Sagaredjo = 5;
                public const int Sighnagi = 6;
                /// <summary>
                /// Khvareli holds the highest tag. A new case needs the next number here, in its
                /// singleton's constructor call, and in its UnionCase index.
                /// </summary>
                public const int Khvareli = 7;
            }

            /// <summary>
            /// The only per-instance state. It is set once in the constructor and read by Tag, the
            /// Is properties, Equals, GetHashCode and CompareTo.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The shared case instances are built when the type is initialised. The case
            /// properties return them, so every caller using those properties gets the same object
            /// for a given district.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Akhmeta = new KakhetiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Gurjaani = new KakhetiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Dedoplistskaro = new KakhetiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Telavi = new KakhetiDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Lagodekhi = new KakhetiDistrict(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Sagaredjo = new KakhetiDistrict(5);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Sighnagi = new KakhetiDistrict(6);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly KakhetiDistrict _unique_Khvareli = new KakhetiDistrict(7);

            /// <summary>
            /// DynamicDependency tells the trimmer to keep this type's fields and properties
            /// whenever the constructor is kept, so members reached only through reflection survive
            /// trimming.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(KakhetiDistrict))]
            [DebuggerNonUserCode]
            internal KakhetiDistrict(int _tag)
            {
                // The constructor stores the argument as given, with no range check. The static
                // fields are its callers in this file.
                this._tag = _tag;
            }

            /// <summary>
            /// Gives read access to _tag; its value matches the Tags constant of the case.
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
            public static KakhetiDistrict Akhmeta
            {
                // UnionCase index 0 marks this getter as case Akhmeta for FSharp.Core's
                // reflection. The index must equal the tag passed to _unique_Akhmeta.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Akhmeta; }
            }

            /// <summary>
            /// Each Is property compares Tag with a literal rather than with the shared instance,
            /// so it also holds for any object built with the same tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAkhmeta
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Gurjaani
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Gurjaani; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGurjaani
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Dedoplistskaro
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Dedoplistskaro; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDedoplistskaro
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Telavi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Telavi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTelavi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Lagodekhi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Lagodekhi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLagodekhi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Sagaredjo
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Sagaredjo; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSagaredjo
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 5; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Sighnagi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return _unique_Sighnagi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSighnagi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 6; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static KakhetiDistrict Khvareli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                get { return _unique_Khvareli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhvareli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 7; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Used by the DebuggerDisplay attribute on the class, where nq drops the
                // surrounding quotes. It formats with its own format string, separately from
                // ToString.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<KakhetiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // PrintFormatToString builds a formatter from the format, and Invoke applies it to
                // this instance. For a case with no fields, %A yields the case name, so Telavi
                // gives "Telavi".
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<KakhetiDistrict, string>, Unit, string, string, KakhetiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(KakhetiDistrict obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Only the sign matters. Example: Telavi (3) against Gurjaani (1) gives 2,
                        // so Telavi sorts after Gurjaani. With tags from 0 to 7 the subtraction
                        // cannot overflow.
                        return this._tag - obj._tag;
                    }
                    // A null argument sorts before any district.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an object of another type. A null
                // argument passes the cast and gets 1 from the typed overload.
                return this.CompareTo((KakhetiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer argument is ignored, so structural comparison uses the same tag
                // order as the typed overload.
                return this.CompareTo((KakhetiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself: 0 for Akhmeta up to 7 for Khvareli. Equal tags mean
                // equal objects, so this stays consistent with Equals.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // This routes through the comparer overload, which never reads its comparer, so
                // both overloads return the same value.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(KakhetiDistrict obj, IEqualityComparer comp)
            {
                // The comparer is not consulted; the typed Equals decides.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The as cast gives null for a null argument or another type, so this returns
                // false instead of throwing as CompareTo(object) does.
                KakhetiDistrict other = obj as KakhetiDistrict;
                return other != null && this.Equals(other);
            }

            public bool Equals(KakhetiDistrict obj)
            {
                if (this != null)
                {
                    // Equality is by tag, not by reference, and a null argument is never equal.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                // This follows the same rule as the comparer overload above: null or a
                // non-KakhetiDistrict gives false, and any other value is judged by tag.
                KakhetiDistrict other = obj as KakhetiDistrict;
                return other != null && this.Equals(other);
            }
        }
    }
}
