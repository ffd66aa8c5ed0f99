/*
 * Represents a district as a tagged union over Georgia's regions. An abstract District stores an
 * integer tag, and each nested case class fixes that tag through its base constructor and holds
 * one region-specific district value in a read-only field. The District constructor is internal,
 * so code outside the assembly builds values only through the static New* factories. Callers then
 * branch on Tag or on an Is* property, cast to the concrete case and read Item. In the debugger,
 * values display through __DebugDisplay and per-case proxy classes that expose only Item, and
 * ordering goes through CompareTo with the F# generic comparer.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GarteNex.Shared
{
    public static partial class GeorgianAddressModule
    {
        /// <summary>
        /// A district together with its region: one case per region, each wrapping that region's
        /// district union. The case tag equals the Region tag of the same name (see
        /// DistrictModule.regionOf).
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class District : IEquatable<District>, IStructuralEquatable, IComparable<District>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Thirteen constants, 0 through 12, one per region. The same numbers are repeated as
            /// literals in each Is* property, each case constructor's base call and each
            /// CompilationMapping index, so changing or adding a value means updating all four
            /// places together.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// The first case. A District whose Tag is 0 has IsTbilisi true, and NewTbilisi is
                /// the factory that builds it.
                /// </summary>
                public const int Tbilisi = 0;
                public const int MtskhetaMtianeti = 1;
                public const int Adjara = 2;
                public const int RachaLechkhumiKvemoSvaneti = 3;
                public const int Guria = 4;
                public const int Kakheti = 5;
                public const int Imereti = 6;
                public const int KvemoKartli = 7;
                public const int SamtskeJavakheti = 8;
                public const int SamegreloZemoSvaneti = 9;
                public const int ShidaKartli = 10;
                /// <summary>
                /// Tag 11 matches base(11) in the Abkhazeti case class and the literal in
                /// IsAbkhazeti.
                /// </summary>
                public const int Abkhazeti = 11;
                /// <summary>
                /// The highest tag. A new region would take 13 and would need its own constant,
                /// factory, Is property, case class and debugger proxy.
                /// </summary>
                public const int SamkhretOseti = 12;
            }

            /// <summary>
            /// Set once by the case constructor; comparison, hashing and equality read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Marks District's fields, properties and nested types as dynamically used, so
            /// trimming keeps them for code that reads the union through reflection. That includes
            /// the %A formatting in __DebugDisplay and ToString, which needs the nested case
            /// classes and their Item properties.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(District))]
            [DebuggerNonUserCode]
            internal District(int _tag)
            {
                // The tag is the only state in the base class. Each case passes a fixed constant,
                // so a value's tag cannot change after construction.
                this._tag = _tag;
            }

            /// <summary>
            /// Factory for case 0. It returns the value typed as the base District and passes item
            /// through without checking it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static District NewTbilisi(TbilisiDistrict item) => new Tbilisi(item);

            /// <summary>
            /// Compares against the literal 0 rather than Tags.Tbilisi, so the two must be kept
            /// equal by hand.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTbilisi => this.Tag == 0;

            /// <summary>
            /// Factory for case 1. The result reports Tag 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static District NewMtskhetaMtianeti(MtskhetaMtianetiDistrict item) => new MtskhetaMtianeti(item);

            /// <summary>
            /// True only for values built by NewMtskhetaMtianeti, since the Tag comes from that
            /// case's constructor.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMtskhetaMtianeti => this.Tag == 1;

            /// <summary>
            /// Factory for case 2. The Adjara case keeps the given AdjaraDistrict and exposes it
            /// through Item.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static District NewAdjara(AdjaraDistrict item) => new Adjara(item);

            /// <summary>
            /// Use this test, or a switch on Tag, before casting to Adjara to read Item.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAdjara => this.Tag == 2;

            /// <summary>
            /// Builds the RachaLechkhumiKvemoSvaneti case, whose constructor passes 3 to the base
            /// class.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static District NewRachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict item) => new RachaLechkhumiKvemoSvaneti(item);

            /// <summary>
            /// 3 here must equal Tags.RachaLechkhumiKvemoSvaneti and the base(3) call.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRachaLechkhumiKvemoSvaneti => this.Tag == 3;

            /// <summary>
            /// Builds the Guria case, which calls base(4).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static District NewGuria(GuriaDistrict item) => new Guria(item);

            /// <summary>
            /// Matches base(4) in Guria.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGuria => this.Tag == 4;

            /// <summary>
            /// Builds the Kakheti case, which calls base(5).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static District NewKakheti(KakhetiDistrict item) => new Kakheti(item);

            /// <summary>
            /// Matches base(5) in Kakheti.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKakheti => this.Tag == 5;

            /// <summary>
            /// Builds the Imereti case, which calls base(6).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            public static District NewImereti(ImeretiDistrict item) => new Imereti(item);

            /// <summary>
            /// Matches base(6) in Imereti.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsImereti => this.Tag == 6;

            /// <summary>
            /// Builds the KvemoKartli case, which calls base(7).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static District NewKvemoKartli(KvemoKartliDistrict item) => new KvemoKartli(item);

            /// <summary>
            /// Matches base(7) in KvemoKartli.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsKvemoKartli => this.Tag == 7;

            /// <summary>
            /// Builds the SamtskeJavakheti case, which calls base(8).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            public static District NewSamtskeJavakheti(SamtskeJavakhetiDistrict item) => new SamtskeJavakheti(item);

            /// <summary>
            /// Matches base(8) in SamtskeJavakheti.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamtskeJavakheti => this.Tag == 8;

            /// <summary>
            /// Builds the SamegreloZemoSvaneti case, which calls base(9).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            public static District NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict item) => new SamegreloZemoSvaneti(item);

            /// <summary>
            /// Matches base(9) in SamegreloZemoSvaneti.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamegreloZemoSvaneti => this.Tag == 9;

            /// <summary>
            /// Builds the ShidaKartli case, which calls base(10).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            public static District NewShidaKartli(ShidaKartliDistrict item) => new ShidaKartli(item);

            /// <summary>
            /// Matches base(10) in ShidaKartli.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsShidaKartli => this.Tag == 10;

            /// <summary>
            /// Builds the Abkhazeti case, which calls base(11).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            public static District NewAbkhazeti(AbkhazetiDistrict item) => new Abkhazeti(item);

            /// <summary>
            /// Matches base(11) in Abkhazeti.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAbkhazeti => this.Tag == 11;

            /// <summary>
            /// Builds the SamkhretOseti case, which calls base(12).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            public static District NewSamkhretOseti(SamkhretOsetiDistrict item) => new SamkhretOseti(item);

            /// <summary>
            /// Matches base(12) in SamkhretOseti, the last tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSamkhretOseti => this.Tag == 12;

            /// <summary>
            /// Public read of _tag, meant for a switch against the Tags constants. For example, a
            /// value from NewGuria gives 4, which equals Tags.Guria.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => this._tag;

            /// <summary>
            /// The DebuggerDisplay attributes call this with the nq option, so the debugger shows
            /// the formatted text without surrounding quotes. The %+ A format prints the case name
            /// and its contents through FSharp.Core's structured printer. This format also carries
            /// a 0.8 width and precision that ToString's plain %+A does not, so debugger text and
            /// ToString may differ.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() =>
                ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<District, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            /// <summary>
            /// Prints the region case and then the district case, e.g. "Adjara Batumi". Without
            /// the space this is the suffix of the district's resource name.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<District, string>, Unit, string, string, District>("%+A")).Invoke(this);

            /// <summary>
            /// Typed comparison delegates to the overload that takes an IComparer, passing
            /// LanguagePrimitives.GenericComparer. This makes the typed, untyped and structural
            /// entry points all go through the same path.
            /// </summary>
            public int CompareTo(District obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

            /// <summary>
            /// The non-generic IComparable entry point, used by untyped sorts. A non-null argument
            /// that is not a District makes the cast throw InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((District)obj);

            public partial class Adjara : District
            {
                /// <summary>
                /// Field mapping (2, 0) means case 2, field 0. The first number must match the tag
                /// this case passes to District.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public AdjaraDistrict Item => item;
            }

            /// <summary>
            /// The debugger shows the same one-line text as the base type, and when expanded uses
            /// the proxy, which lists only Item.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(RachaLechkhumiKvemoSvanetiDebugView))]
            public class RachaLechkhumiKvemoSvaneti : District
            {
                /// <summary>
                /// Holds the wrapped district. It is hidden from the debugger, which shows it
                /// through the proxy's Item instead.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly RachaLechkhumiKvemoSvanetiDistrict item;
                /// <summary>
                /// Keeps District's members when trimming, since this case is reached through them
                /// by reflection.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal RachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict item) : base(3)
                {
                    // Stored once here and never reassigned, which keeps the case immutable.
                    this.item = item;
                }
                /// <summary>
                /// (3, 0) pairs with base(3). It is the only field of case 3.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public RachaLechkhumiKvemoSvanetiDistrict Item => item;
            }

            /// <summary>
            /// The Guria case. Its proxy GuriaDebugView reads the item field directly.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(GuriaDebugView))]
            public class Guria : District
            {
                /// <summary>
                /// Read-only payload of the Guria case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly GuriaDistrict item;
                /// <summary>
                /// Internal, so values come only from District.NewGuria.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal Guria(GuriaDistrict item) : base(4)
                {
                    // The payload is set once and not checked.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored GuriaDistrict. Index (4, 0) matches base(4).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public GuriaDistrict Item => item;
            }
            /// <summary>
            /// The Kakheti case, displayed through KakhetiDebugView.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(KakhetiDebugView))]
            public class Kakheti : District
            {
                /// <summary>
                /// Read-only payload of the Kakheti case.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly KakhetiDistrict item;
                /// <summary>
                /// Internal, so Kakheti values are built only through District.NewKakheti.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal Kakheti(KakhetiDistrict item) : base(5)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored KakhetiDistrict. Index (5, 0) matches base(5).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public KakhetiDistrict Item => item;
            }
            /// <summary>
            /// The Imereti case, displayed through ImeretiDebugView.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(ImeretiDebugView))]
            public class Imereti : District
            {
                /// <summary>
                /// Read-only payload of the Imereti case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly ImeretiDistrict item;
                /// <summary>
                /// Internal, so Imereti values are built only through District.NewImereti.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal Imereti(ImeretiDistrict item) : base(6)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored ImeretiDistrict. Index (6, 0) matches base(6).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public ImeretiDistrict Item => item;
            }
            /// <summary>
            /// The KvemoKartli case, displayed through KvemoKartliDebugView.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(KvemoKartliDebugView))]
            public class KvemoKartli : District
            {
                /// <summary>
                /// Read-only payload of the KvemoKartli case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly KvemoKartliDistrict item;
                /// <summary>
                /// Internal, so KvemoKartli values are built only through District.NewKvemoKartli.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal KvemoKartli(KvemoKartliDistrict item) : base(7)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored KvemoKartliDistrict. Index (7, 0) matches base(7).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public KvemoKartliDistrict Item => item;
            }
            /// <summary>
            /// The SamtskeJavakheti case, displayed through SamtskeJavakhetiDebugView.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(SamtskeJavakhetiDebugView))]
            public class SamtskeJavakheti : District
            {
                /// <summary>
                /// Read-only payload of the SamtskeJavakheti case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly SamtskeJavakhetiDistrict item;
                /// <summary>
                /// Internal, so SamtskeJavakheti values are built only through
                /// District.NewSamtskeJavakheti.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal SamtskeJavakheti(SamtskeJavakhetiDistrict item) : base(8)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored SamtskeJavakhetiDistrict. Index (8, 0) matches base(8).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public SamtskeJavakhetiDistrict Item => item;
            }
            /// <summary>
            /// From this case on, the proxy types are named with a Case suffix instead of
            /// DebugView. The name in each DebuggerTypeProxy must match the proxy class that takes
            /// this case in its constructor.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(SamegreloZemoSvanetiCase))]
            public class SamegreloZemoSvaneti : District
            {
                /// <summary>
                /// Read-only payload of the SamegreloZemoSvaneti case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly SamegreloZemoSvanetiDistrict item;
                /// <summary>
                /// Internal, so SamegreloZemoSvaneti values are built only through
                /// District.NewSamegreloZemoSvaneti.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal SamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict item) : base(9)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored SamegreloZemoSvanetiDistrict. Index (9, 0) matches base(9).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public SamegreloZemoSvanetiDistrict Item => item;
            }
            /// <summary>
            /// The ShidaKartli case, displayed through the ShidaKartliCase proxy.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(ShidaKartliCase))]
            public class ShidaKartli : District
            {
                /// <summary>
                /// Read-only payload of the ShidaKartli case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly ShidaKartliDistrict item;
                /// <summary>
                /// Internal, so ShidaKartli values are built only through District.NewShidaKartli.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal ShidaKartli(ShidaKartliDistrict item) : base(10)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored ShidaKartliDistrict. Index (10, 0) matches base(10).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public ShidaKartliDistrict Item => item;
            }
            /// <summary>
            /// The Abkhazeti case, displayed through the AbkhazetiCase proxy.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(AbkhazetiCase))]
            public class Abkhazeti : District
            {
                /// <summary>
                /// Read-only payload of the Abkhazeti case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly AbkhazetiDistrict item;
                /// <summary>
                /// Internal, so Abkhazeti values are built only through District.NewAbkhazeti.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal Abkhazeti(AbkhazetiDistrict item) : base(11)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored AbkhazetiDistrict. Index (11, 0) matches base(11).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                public AbkhazetiDistrict Item => item;
            }
            /// <summary>
            /// The SamkhretOseti case, displayed through the SamkhretOsetiCase proxy.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(SamkhretOsetiCase))]
            public class SamkhretOseti : District
            {
                /// <summary>
                /// Read-only payload of the SamkhretOseti case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly SamkhretOsetiDistrict item;
                /// <summary>
                /// Internal, so SamkhretOseti values are built only through
                /// District.NewSamkhretOseti.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                internal SamkhretOseti(SamkhretOsetiDistrict item) : base(12)
                {
                    // Stored once and never reassigned.
                    this.item = item;
                }
                /// <summary>
                /// Exposes the stored SamkhretOsetiDistrict. Index (12, 0) matches base(12).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                public SamkhretOsetiDistrict Item => item;
            }

            /// <summary>
            /// The debugger builds this view from a Tbilisi value and shows its public Item in
            /// place of the case's raw fields.
            /// </summary>
            [SpecialName]
            internal class TbilisiDebugView
            {
                /// <summary>
                /// The case being displayed. It is hidden so the view lists only Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Tbilisi _obj;
                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public TbilisiDebugView(Tbilisi obj) 
                {
                    // Keeps a reference to the case, so Item reads live from it.
                    _obj = obj;
                }

                /// <summary>
                /// Reads the case's internal item field directly. Index (0, 0) matches
                /// Tags.Tbilisi.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public TbilisiDistrict Item => _obj.item;
            }

            /// <summary>
            /// Debugger view for the MtskhetaMtianeti case, showing only its Item.
            /// </summary>
            [SpecialName]
            internal class MtskhetaMtianetiDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal MtskhetaMtianeti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public MtskhetaMtianetiDebugView(MtskhetaMtianeti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Index (1, 0) matches Tags.MtskhetaMtianeti.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public MtskhetaMtianetiDistrict Item => _obj.item;
            }

            /// <summary>
            /// Debugger view for the Adjara case, showing only its Item.
            /// </summary>
            [SpecialName]
            internal class AdjaraDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Adjara _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public AdjaraDebugView(Adjara obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Reads Adjara's internal item field. Index (2, 0) matches Tags.Adjara.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public AdjaraDistrict Item => _obj.item;
            }

            /// <summary>
            /// The proxy named by the DebuggerTypeProxy on RachaLechkhumiKvemoSvaneti.
            /// </summary>
            [SpecialName]
            internal class RachaLechkhumiKvemoSvanetiDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal RachaLechkhumiKvemoSvaneti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public RachaLechkhumiKvemoSvanetiDebugView(RachaLechkhumiKvemoSvaneti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that the case's own Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public RachaLechkhumiKvemoSvanetiDistrict Item => _obj.item;
            }

            /// <summary>
            /// The proxy named by the DebuggerTypeProxy on Guria.
            /// </summary>
            [SpecialName]
            internal class GuriaDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Guria _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public GuriaDebugView(Guria obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that Guria.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public GuriaDistrict Item => _obj.item;
            }

            /// <summary>
            /// The proxy named by the DebuggerTypeProxy on Kakheti.
            /// </summary>
            [SpecialName]
            internal class KakhetiDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Kakheti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public KakhetiDebugView(Kakheti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that Kakheti.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public KakhetiDistrict Item => _obj.item;
            }
            /// <summary>
            /// The proxy named by the DebuggerTypeProxy on Imereti.
            /// </summary>
            [SpecialName]
            internal class ImeretiDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Imereti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public ImeretiDebugView(Imereti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that Imereti.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public ImeretiDistrict Item => _obj.item;
            }

            /// <summary>
            /// The proxy named by the DebuggerTypeProxy on KvemoKartli.
            /// </summary>
            [SpecialName]
            internal class KvemoKartliDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal KvemoKartli _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public KvemoKartliDebugView(KvemoKartli obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that KvemoKartli.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public KvemoKartliDistrict Item => _obj.item;
            }
            /// <summary>
            /// The proxy named by the DebuggerTypeProxy on SamtskeJavakheti.
            /// </summary>
            [SpecialName]
            internal class SamtskeJavakhetiDebugView
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SamtskeJavakheti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public SamtskeJavakhetiDebugView(SamtskeJavakheti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that SamtskeJavakheti.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public SamtskeJavakhetiDistrict Item => _obj.item;
            }
            [SpecialName]
            internal partial class SamegreloZemoSvanetiCase
            {
                /// <summary>
                /// The displayed SamegreloZemoSvaneti case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SamegreloZemoSvaneti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public SamegreloZemoSvanetiCase(SamegreloZemoSvaneti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Index (9, 0) matches Tags.SamegreloZemoSvaneti.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public SamegreloZemoSvanetiDistrict Item => _obj.item;
            }

            /// <summary>
            /// Proxy for ShidaKartli at index 10.
            /// </summary>
            [SpecialName]
            internal class ShidaKartliCase
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ShidaKartli _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public ShidaKartliCase(ShidaKartli obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that ShidaKartli.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public ShidaKartliDistrict Item => _obj.item;
            }

            /// <summary>
            /// Proxy for Abkhazeti at index 11.
            /// </summary>
            [SpecialName]
            internal class AbkhazetiCase
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Abkhazeti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public AbkhazetiCase(Abkhazeti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that Abkhazeti.Item returns.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                public AbkhazetiDistrict Item => _obj.item;
            }

            /// <summary>
            /// Proxy for SamkhretOseti at index 12.
            /// </summary>
            [SpecialName]
            internal class SamkhretOsetiCase
            {
                /// <summary>
                /// The displayed case, hidden from the expanded view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SamkhretOseti _obj;

                /// <summary>
                /// Keeps District's members when trimming, so the proxy can still reach the case's
                /// fields.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(District))]
                [DebuggerNonUserCode]
                public SamkhretOsetiCase(SamkhretOseti obj)
                {
                    // The view holds the case itself rather than a copy of its payload.
                    _obj = obj;
                }

                /// <summary>
                /// Returns the same field that SamkhretOseti.Item returns. This is the last case,
                /// with tag 12.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                public SamkhretOsetiDistrict Item => _obj.item;
            }
        }
        
    }
}
