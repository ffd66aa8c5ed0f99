/*
 * Models a closed set of four values as a class whose only instances are four shared objects, each
 * holding a fixed integer tag from 0 to 3. Callers get a value through the static case properties
 * and test it with the Is properties, and both read the tag. Equality, hashing and ordering all
 * reduce to that one integer, so the order follows the tags. Text for display comes from
 * FSharp.Core's structured printing, with one format for ToString and another for the debugger
 * view.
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
        /// The districts (municipalities) of ShidaKartli. A District prints as "ShidaKartli <case>", which
        /// names its resource (addressDistrictShidaKartli...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ShidaKartliDistrict : IEquatable<ShidaKartliDistrict>, IStructuralEquatable, IComparable<ShidaKartliDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag numbers of the four cases. These must match the numbers passed to the shared
            /// instances below, the Is checks and the CompilationMapping indexes, because each of
            /// these is written out separately.
            /// </summary>
            public static class Tags
            {
                public const int Gori = 0;
                public const int Kaspi = 1;
                public const int Khashuri = 2;
                public const int Kareli = 3;
            }

            /// <summary>
            /// The only state an instance has. It is set once in the constructor, and equality,
            /// hash and order read nothing else.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// A single shared object for each case, built when the class is first initialised. The
            /// case properties return these rather than new objects, so every use of Gori gets the
            /// same reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ShidaKartliDistrict _unique_Gori = new ShidaKartliDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ShidaKartliDistrict _unique_Kaspi = new ShidaKartliDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ShidaKartliDistrict _unique_Khashuri = new ShidaKartliDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ShidaKartliDistrict _unique_Kareli = new ShidaKartliDistrict(3);

            /// <summary>
            /// This constructor is internal, so code outside the assembly can get values only
            /// through the case properties. The DynamicDependency attribute keeps the type's fields
            /// and properties from being trimmed away, which reflection over the type, such as the
            /// %A printing, needs.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ShidaKartliDistrict))]
            [DebuggerNonUserCode]
            internal ShidaKartliDistrict(int _tag)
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
            public static ShidaKartliDistrict Gori
            {
                // Marks this getter as union case 0 for FSharp.Core reflection. The other three
                // case getters carry indexes 1 to 3 in the same way, in step with Tags.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Gori; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGori
            {
                // Goes through Tag rather than the field. The other Is properties follow the same
                // pattern with tags 1 to 3.
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ShidaKartliDistrict Kaspi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Kaspi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKaspi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ShidaKartliDistrict Khashuri
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Khashuri; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKhashuri
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ShidaKartliDistrict Kareli
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Kareli; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKareli
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Backs the DebuggerDisplay attribute on the class, whose nq specifier shows the
                // returned text without quotes. It uses its own %A format, apart from ToString.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ShidaKartliDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // A new format object is built on every call, so calling ToString in a loop pays
                // that cost each time.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ShidaKartliDistrict, string>, Unit, string, string, ShidaKartliDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(ShidaKartliDistrict obj)
            {
                // Null sorts below every case: Gori.CompareTo(null) returns 1.
                if (this != null)
                {
                    if (obj != null)
                    {
                        // For example, Kareli (3) against Kaspi (1) gives 2, so Kareli sorts after
                        // Kaspi. With tags from 0 to 3 the result stays between -3 and 3.
                        return this._tag - obj._tag;
                    }
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // A null object casts to a null reference and yields 1. A non-null object of
                // another type makes the cast throw InvalidCastException.
                return this.CompareTo((ShidaKartliDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is ignored, and the tags alone decide the order.
                return this.CompareTo((ShidaKartliDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself, so Gori hashes to 0 and Kareli to 3. Equal values
                // hash alike because Equals also compares only tags.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(ShidaKartliDistrict obj, IEqualityComparer comp)
            {
                // The comparer plays no part, because tag equality needs none.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The as cast gives null for null or for a foreign type, so those inputs return
                // false instead of throwing, unlike CompareTo(object).
                ShidaKartliDistrict other = obj as ShidaKartliDistrict;
                return other != null && this.Equals(other);
            }

            public bool Equals(ShidaKartliDistrict obj)
            {
                if (this != null)
                {
                    // Two values are equal exactly when their tags match. A null argument is never
                    // equal to a case.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                ShidaKartliDistrict other = obj as ShidaKartliDistrict;
                return other != null && this.Equals(other);
            }
        }
    }
}
