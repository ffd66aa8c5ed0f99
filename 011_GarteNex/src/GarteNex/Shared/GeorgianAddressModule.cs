/*
 * Gives the District union its ordering, hashing and equality, and defines its case classes. Each
 * case is a subclass that holds one read-only item of a region-specific district type and passes a
 * fixed integer tag to the base constructor: Tbilisi passes 0, MtskhetaMtianeti 1 and Adjara 2,
 * and the switches handle tags up to 12. Every comparison checks the tags first. Values of
 * different cases are therefore never equal and sort by tag. Only when the tags match does a
 * method cast both sides to the case class and hand the two items to their own CompareTo, Equals
 * or GetHashCode. The overloads that take a comparer pass it down to the items unchanged, while
 * the parameterless GetHashCode and the plain Equals overloads form the default path.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    public static partial class GeorgianAddressModule
    {
        public abstract partial class District : IEquatable<GeorgianAddressModule.District>, IStructuralEquatable, IComparable<GeorgianAddressModule.District>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Orders two districts structurally: first by case tag, then, within the same case, by
            /// the carried items under comp. The size of the result carries no meaning. In the
            /// different-case branch it is the tag distance, and within a case it is whatever the
            /// item's CompareTo returns, so callers should test only the sign.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // The cast throws InvalidCastException when obj is a non-null object of another
                // type, while a null obj passes through the cast as null and is handled by the
                // null branches below.
                GeorgianAddressModule.District district = (GeorgianAddressModule.District)obj;
                // The null branches make null sort before any district: a non-null this against a
                // null obj gives 1, a null this against a non-null obj gives -1, and two nulls
                // give 0.
                if (this != null)
                {
                    GeorgianAddressModule.District district1 = district;
                    // district1 is the same reference as district, so a null here means obj itself
                    // was null.
                    if ((object)district1 != null)
                    {
                        // Both tags are read from the _tag field and compared before any cast. The
                        // per-case casts below therefore only run when both sides are known to be
                        // the same case class.
                        int tag1 = this._tag;
                        int tag2 = district1._tag;
                        if (tag1 == tag2)
                        {
                            // Each branch casts both sides to the same case class, which is valid
                            // because the tags matched. It then defers to the item type's
                            // CompareTo, forwarding the caller's comparer so that nested values
                            // follow the same ordering.
                            switch (this.Tag)
                            {
                                case 0:
                                    // Both casts target Tbilisi because tag 0 is the value the
                                    // Tbilisi constructor passes to the base class.
                                    GeorgianAddressModule.District.Tbilisi tbilisi1 = (GeorgianAddressModule.District.Tbilisi)this;
                                    GeorgianAddressModule.District.Tbilisi tbilisi2 = (GeorgianAddressModule.District.Tbilisi)district1;
                                    IComparer comp1 = comp;
                                    GeorgianAddressModule.TbilisiDistrict tbilisiDistrict1 = tbilisi1.item;
                                    GeorgianAddressModule.TbilisiDistrict tbilisiDistrict2 = tbilisi2.item;
                                    return tbilisiDistrict1.CompareTo((object)tbilisiDistrict2, comp1);
                                case 1:
                                    GeorgianAddressModule.District.MtskhetaMtianeti mtianeti1 = (GeorgianAddressModule.District.MtskhetaMtianeti)this;
                                    GeorgianAddressModule.District.MtskhetaMtianeti mtianeti2 = (GeorgianAddressModule.District.MtskhetaMtianeti)district1;
                                    IComparer comp2 = comp;
                                    GeorgianAddressModule.MtskhetaMtianetiDistrict tianetiDistrict1 = mtianeti1.item;
                                    GeorgianAddressModule.MtskhetaMtianetiDistrict tianetiDistrict2 = mtianeti2.item;
                                    return tianetiDistrict1.CompareTo((object)tianetiDistrict2, comp2);
                                case 2:
                                    GeorgianAddressModule.District.Adjara adjara1 = (GeorgianAddressModule.District.Adjara)this;
                                    GeorgianAddressModule.District.Adjara adjara2 = (GeorgianAddressModule.District.Adjara)district1;
                                    IComparer comp3 = comp;
                                    GeorgianAddressModule.AdjaraDistrict adjaraDistrict1 = adjara1.item;
                                    GeorgianAddressModule.AdjaraDistrict adjaraDistrict2 = adjara2.item;
                                    // For two Adjara values the result is exactly what
                                    // AdjaraDistrict.CompareTo returns for their items, so the
                                    // order within a case is defined entirely by the item type.
                                    return adjaraDistrict1.CompareTo((object)adjaraDistrict2, comp3);
                                case 3:
                                    GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti kvemoSvaneti1 = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)this;
                                    GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti svaneti1 = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)district1;
                                    IComparer comp4 = comp;
                                    GeorgianAddressModule.RachaLechkhumiKvemoSvanetiDistrict svanetiDistrict1 = kvemoSvaneti1.item;
                                    GeorgianAddressModule.RachaLechkhumiKvemoSvanetiDistrict svanetiDistrict2 = svaneti1.item;
                                    return svanetiDistrict1.CompareTo((object)svanetiDistrict2, comp4);
                                case 4:
                                    GeorgianAddressModule.District.Guria guria1 = (GeorgianAddressModule.District.Guria)this;
                                    GeorgianAddressModule.District.Guria guria2 = (GeorgianAddressModule.District.Guria)district1;
                                    IComparer comp5 = comp;
                                    GeorgianAddressModule.GuriaDistrict guriaDistrict1 = guria1.item;
                                    GeorgianAddressModule.GuriaDistrict guriaDistrict2 = guria2.item;
                                    return guriaDistrict1.CompareTo((object)guriaDistrict2, comp5);
                                case 5:
                                    GeorgianAddressModule.District.Kakheti kakheti1 = (GeorgianAddressModule.District.Kakheti)this;
                                    GeorgianAddressModule.District.Kakheti kakheti2 = (GeorgianAddressModule.District.Kakheti)district1;
                                    IComparer comp6 = comp;
                                    GeorgianAddressModule.KakhetiDistrict kakhetiDistrict1 = kakheti1.item;
                                    GeorgianAddressModule.KakhetiDistrict kakhetiDistrict2 = kakheti2.item;
                                    return kakhetiDistrict1.CompareTo((object)kakhetiDistrict2, comp6);
                                case 6:
                                    GeorgianAddressModule.District.Imereti imereti1 = (GeorgianAddressModule.District.Imereti)this;
                                    GeorgianAddressModule.District.Imereti imereti2 = (GeorgianAddressModule.District.Imereti)district1;
                                    IComparer comp7 = comp;
                                    GeorgianAddressModule.ImeretiDistrict imeretiDistrict1 = imereti1.item;
                                    GeorgianAddressModule.ImeretiDistrict imeretiDistrict2 = imereti2.item;
                                    return imeretiDistrict1.CompareTo((object)imeretiDistrict2, comp7);
                                case 7:
                                    GeorgianAddressModule.District.KvemoKartli kvemoKartli1 = (GeorgianAddressModule.District.KvemoKartli)this;
                                    GeorgianAddressModule.District.KvemoKartli kvemoKartli2 = (GeorgianAddressModule.District.KvemoKartli)district1;
                                    IComparer comp8 = comp;
                                    GeorgianAddressModule.KvemoKartliDistrict artliDistrict1 = kvemoKartli1.item;
                                    GeorgianAddressModule.KvemoKartliDistrict artliDistrict2 = kvemoKartli2.item;
                                    return artliDistrict1.CompareTo((object)artliDistrict2, comp8);
                                case 8:
                                    GeorgianAddressModule.District.SamtskeJavakheti javakheti1 = (GeorgianAddressModule.District.SamtskeJavakheti)this;
                                    GeorgianAddressModule.District.SamtskeJavakheti javakheti2 = (GeorgianAddressModule.District.SamtskeJavakheti)district1;
                                    IComparer comp9 = comp;
                                    GeorgianAddressModule.SamtskeJavakhetiDistrict khetiDistrict1 = javakheti1.item;
                                    GeorgianAddressModule.SamtskeJavakhetiDistrict khetiDistrict2 = javakheti2.item;
                                    return khetiDistrict1.CompareTo((object)khetiDistrict2, comp9);
                                case 9:
                                    GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti2 = (GeorgianAddressModule.District.SamegreloZemoSvaneti)this;
                                    GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti3 = (GeorgianAddressModule.District.SamegreloZemoSvaneti)district1;
                                    IComparer comp10 = comp;
                                    GeorgianAddressModule.SamegreloZemoSvanetiDistrict svanetiDistrict3 = svaneti2.item;
                                    GeorgianAddressModule.SamegreloZemoSvanetiDistrict svanetiDistrict4 = svaneti3.item;
                                    return svanetiDistrict3.CompareTo((object)svanetiDistrict4, comp10);
                                case 10:
                                    GeorgianAddressModule.District.ShidaKartli shidaKartli1 = (GeorgianAddressModule.District.ShidaKartli)this;
                                    GeorgianAddressModule.District.ShidaKartli shidaKartli2 = (GeorgianAddressModule.District.ShidaKartli)district1;
                                    IComparer comp11 = comp;
                                    GeorgianAddressModule.ShidaKartliDistrict artliDistrict3 = shidaKartli1.item;
                                    GeorgianAddressModule.ShidaKartliDistrict artliDistrict4 = shidaKartli2.item;
                                    return artliDistrict3.CompareTo((object)artliDistrict4, comp11);
                                case 11:
                                    GeorgianAddressModule.District.Abkhazeti abkhazeti1 = (GeorgianAddressModule.District.Abkhazeti)this;
                                    GeorgianAddressModule.District.Abkhazeti abkhazeti2 = (GeorgianAddressModule.District.Abkhazeti)district1;
                                    IComparer comp12 = comp;
                                    GeorgianAddressModule.AbkhazetiDistrict hazetiDistrict1 = abkhazeti1.item;
                                    GeorgianAddressModule.AbkhazetiDistrict hazetiDistrict2 = abkhazeti2.item;
                                    return hazetiDistrict1.CompareTo((object)hazetiDistrict2, comp12);
                                case 12:
                                    GeorgianAddressModule.District.SamkhretOseti samkhretOseti1 = (GeorgianAddressModule.District.SamkhretOseti)this;
                                    GeorgianAddressModule.District.SamkhretOseti samkhretOseti2 = (GeorgianAddressModule.District.SamkhretOseti)district1;
                                    IComparer comp13 = comp;
                                    GeorgianAddressModule.SamkhretOsetiDistrict osetiDistrict1 = samkhretOseti1.item;
                                    GeorgianAddressModule.SamkhretOsetiDistrict osetiDistrict2 = samkhretOseti2.item;
                                    return osetiDistrict1.CompareTo((object)osetiDistrict2, comp13);
                                default:
                                    // Reached only when the tags matched but Tag names none of the
                                    // listed cases. Since tag1 equals tag2 here, the subtraction
                                    // yields 0, so such values compare as equal.
                                    return this._tag - tag2;
                            }
                        }
                        // Different cases sort by tag distance. For example, Tbilisi (tag 0)
                        // against Guria (tag 4) gives 0 - 4 = -4, so Tbilisi sorts first, and
                        // Guria against Tbilisi gives 4.
                        return tag1 - tag2;
                    }
                    return 1;
                }
                // This branch runs only when this is null. A non-null obj sorts after it, and a
                // null obj falls through to 0.
                if ((object)district != null)
                    return -1;
                return 0;
            }

            /// <summary>
            /// Computes a structural hash that mixes the case index with the item's own hash under
            /// comp. Two values of different cases whose items hash the same therefore still get
            /// different offsets. The additions wrap on overflow in the default unchecked context
            /// instead of throwing.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    // num stays 0 when Tag matches none of the listed cases, so such a value
                    // hashes to 0.
                    int num = 0;
                    switch (this.Tag)
                    {
                        case 0:
                            GeorgianAddressModule.District.Tbilisi tbilisi = (GeorgianAddressModule.District.Tbilisi)this;
                            // Each branch seeds num with its case index before mixing. The seed
                            // enters the result only through the shifted sum (num << 6) + (num >>
                            // 2), which is then added to the item hash and the constant.
                            num = 0;
                            // For Tbilisi the seed is 0, so both shifts give 0 and the hash is
                            // simply -1640531527 plus the item hash.
                            num = -1640531527 + (tbilisi.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 1:
                            GeorgianAddressModule.District.MtskhetaMtianeti mtianeti = (GeorgianAddressModule.District.MtskhetaMtianeti)this;
                            num = 1;
                            // With seed 1 the shifted term is 64 + 0 = 64, so this case adds 64 on
                            // top of the constant and the item hash.
                            num = -1640531527 + (mtianeti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 2:
                            GeorgianAddressModule.District.Adjara adjara = (GeorgianAddressModule.District.Adjara)this;
                            num = 2;
                            // With seed 2 the shifted term is 128 + 0 = 128.
                            num = -1640531527 + (adjara.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 3:
                            GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti kvemoSvaneti = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)this;
                            num = 3;
                            num = -1640531527 + (kvemoSvaneti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 4:
                            GeorgianAddressModule.District.Guria guria = (GeorgianAddressModule.District.Guria)this;
                            num = 4;
                            // With seed 4 the shifted term is 256 + 1 = 257, since 4 >> 2 is 1.
                            num = -1640531527 + (guria.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 5:
                            GeorgianAddressModule.District.Kakheti kakheti = (GeorgianAddressModule.District.Kakheti)this;
                            num = 5;
                            // With seed 5 the shifted term is 320 + 1 = 321.
                            num = -1640531527 + (kakheti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 6:
                            GeorgianAddressModule.District.Imereti imereti = (GeorgianAddressModule.District.Imereti)this;
                            num = 6;
                            num = -1640531527 + (imereti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 7:
                            GeorgianAddressModule.District.KvemoKartli kvemoKartli = (GeorgianAddressModule.District.KvemoKartli)this;
                            num = 7;
                            num = -1640531527 + (kvemoKartli.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 8:
                            GeorgianAddressModule.District.SamtskeJavakheti javakheti = (GeorgianAddressModule.District.SamtskeJavakheti)this;
                            num = 8;
                            // With seed 8 the shifted term is 512 + 2 = 514.
                            num = -1640531527 + (javakheti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 9:
                            GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti = (GeorgianAddressModule.District.SamegreloZemoSvaneti)this;
                            num = 9;
                            num = -1640531527 + (svaneti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 10:
                            GeorgianAddressModule.District.ShidaKartli shidaKartli = (GeorgianAddressModule.District.ShidaKartli)this;
                            num = 10;
                            // With seed 10 the shifted term is 640 + 2 = 642.
                            num = -1640531527 + (shidaKartli.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 11:
                            GeorgianAddressModule.District.Abkhazeti abkhazeti = (GeorgianAddressModule.District.Abkhazeti)this;
                            num = 11;
                            num = -1640531527 + (abkhazeti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                        case 12:
                            GeorgianAddressModule.District.SamkhretOseti samkhretOseti = (GeorgianAddressModule.District.SamkhretOseti)this;
                            num = 12;
                            // With seed 12 the shifted term is 768 + 3 = 771, the largest offset
                            // among the listed cases.
                            num = -1640531527 + (samkhretOseti.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            break;
                    }
                    // Two districts of the same case get the same offset, so their hashes agree
                    // exactly when their item hashes under comp agree.
                    return num;
                }
                // A null receiver hashes to 0.
                return 0;
            }
            /// <summary>
            /// The parameterless hash passes FSharp.Core's GenericEqualityComparer into the
            /// overload above. Dictionary and hash-set lookups therefore use the same
            /// case-then-item mixing, and the override is sealed so the case classes cannot change
            /// it.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Structural equality against another District. Two values are equal only when they
            /// are the same case and their items are equal under comp.
            /// </summary>
            public bool Equals(GeorgianAddressModule.District obj, IEqualityComparer comp)
            {
                // With a null receiver the result is true only when obj is also null.
                if (this != null)
                {
                    // A null obj is never equal to a non-null district.
                    if (obj != null)
                    {
                        GeorgianAddressModule.District district = obj;
                        int tag1 = this._tag;
                        int tag2 = district._tag;
                        // A tag mismatch ends the check with false before any cast, so comparing,
                        // say, Tbilisi with Adjara never touches either item.
                        if (tag1 == tag2)
                        {
                            switch (this.Tag)
                            {
                                // Case 0 shares its branch with default, so every path through the
                                // switch returns a value. A Tag outside the listed cases is
                                // handled by casting both sides to Tbilisi.
                                case 0:
                                default:
                                    GeorgianAddressModule.District.Tbilisi tbilisi1 = (GeorgianAddressModule.District.Tbilisi)this;
                                    GeorgianAddressModule.District.Tbilisi tbilisi2 = (GeorgianAddressModule.District.Tbilisi)district;
                                    IEqualityComparer comp1 = comp;
                                    GeorgianAddressModule.TbilisiDistrict tbilisiDistrict1 = tbilisi1.item;
                                    GeorgianAddressModule.TbilisiDistrict tbilisiDistrict2 = tbilisi2.item;
                                    // The comparer is forwarded so the item decides equality under
                                    // the same rules the caller chose.
                                    return tbilisiDistrict1.Equals(tbilisiDistrict2, comp1);
                                case 1:
                                    GeorgianAddressModule.District.MtskhetaMtianeti mtianeti1 = (GeorgianAddressModule.District.MtskhetaMtianeti)this;
                                    GeorgianAddressModule.District.MtskhetaMtianeti mtianeti2 = (GeorgianAddressModule.District.MtskhetaMtianeti)district;
                                    IEqualityComparer comp2 = comp;
                                    GeorgianAddressModule.MtskhetaMtianetiDistrict tianetiDistrict1 = mtianeti1.item;
                                    GeorgianAddressModule.MtskhetaMtianetiDistrict tianetiDistrict2 = mtianeti2.item;
                                    return tianetiDistrict1.Equals(tianetiDistrict2, comp2);
                                case 2:
                                    GeorgianAddressModule.District.Adjara adjara1 = (GeorgianAddressModule.District.Adjara)this;
                                    GeorgianAddressModule.District.Adjara adjara2 = (GeorgianAddressModule.District.Adjara)district;
                                    IEqualityComparer comp3 = comp;
                                    GeorgianAddressModule.AdjaraDistrict adjaraDistrict1 = adjara1.item;
                                    GeorgianAddressModule.AdjaraDistrict adjaraDistrict2 = adjara2.item;
                                    // For two Adjara values the answer is exactly AdjaraDistrict's
                                    // comparer-taking Equals on their items.
                                    return adjaraDistrict1.Equals(adjaraDistrict2, comp3);
                                case 3:
                                    GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti kvemoSvaneti1 = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)this;
                                    GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti svaneti1 = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)district;
                                    IEqualityComparer comp4 = comp;
                                    GeorgianAddressModule.RachaLechkhumiKvemoSvanetiDistrict svanetiDistrict1 = kvemoSvaneti1.item;
                                    GeorgianAddressModule.RachaLechkhumiKvemoSvanetiDistrict svanetiDistrict2 = svaneti1.item;
                                    return svanetiDistrict1.Equals(svanetiDistrict2, comp4);
                                case 4:
                                    GeorgianAddressModule.District.Guria guria1 = (GeorgianAddressModule.District.Guria)this;
                                    GeorgianAddressModule.District.Guria guria2 = (GeorgianAddressModule.District.Guria)district;
                                    IEqualityComparer comp5 = comp;
                                    GeorgianAddressModule.GuriaDistrict guriaDistrict1 = guria1.item;
                                    GeorgianAddressModule.GuriaDistrict guriaDistrict2 = guria2.item;
                                    return guriaDistrict1.Equals(guriaDistrict2, comp5);
                                case 5:
                                    GeorgianAddressModule.District.Kakheti kakheti1 = (GeorgianAddressModule.District.Kakheti)this;
                                    GeorgianAddressModule.District.Kakheti kakheti2 = (GeorgianAddressModule.District.Kakheti)district;
                                    IEqualityComparer comp6 = comp;
                                    GeorgianAddressModule.KakhetiDistrict kakhetiDistrict1 = kakheti1.item;
                                    GeorgianAddressModule.KakhetiDistrict kakhetiDistrict2 = kakheti2.item;
                                    return kakhetiDistrict1.Equals(kakhetiDistrict2, comp6);
                                case 6:
                                    GeorgianAddressModule.District.Imereti imereti1 = (GeorgianAddressModule.District.Imereti)this;
                                    GeorgianAddressModule.District.Imereti imereti2 = (GeorgianAddressModule.District.Imereti)district;
                                    IEqualityComparer comp7 = comp;
                                    GeorgianAddressModule.ImeretiDistrict imeretiDistrict1 = imereti1.item;
                                    GeorgianAddressModule.ImeretiDistrict imeretiDistrict2 = imereti2.item;
                                    return imeretiDistrict1.Equals(imeretiDistrict2, comp7);
                                case 7:
                                    GeorgianAddressModule.District.KvemoKartli kvemoKartli1 = (GeorgianAddressModule.District.KvemoKartli)this;
                                    GeorgianAddressModule.District.KvemoKartli kvemoKartli2 = (GeorgianAddressModule.District.KvemoKartli)district;
                                    IEqualityComparer comp8 = comp;
                                    GeorgianAddressModule.KvemoKartliDistrict artliDistrict1 = kvemoKartli1.item;
                                    GeorgianAddressModule.KvemoKartliDistrict artliDistrict2 = kvemoKartli2.item;
                                    return artliDistrict1.Equals(artliDistrict2, comp8);
                                case 8:
                                    GeorgianAddressModule.District.SamtskeJavakheti javakheti1 = (GeorgianAddressModule.District.SamtskeJavakheti)this;
                                    GeorgianAddressModule.District.SamtskeJavakheti javakheti2 = (GeorgianAddressModule.District.SamtskeJavakheti)district;
                                    IEqualityComparer comp9 = comp;
                                    GeorgianAddressModule.SamtskeJavakhetiDistrict khetiDistrict1 = javakheti1.item;
                                    GeorgianAddressModule.SamtskeJavakhetiDistrict khetiDistrict2 = javakheti2.item;
                                    return khetiDistrict1.Equals(khetiDistrict2, comp9);
                                case 9:
                                    GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti2 = (GeorgianAddressModule.District.SamegreloZemoSvaneti)this;
                                    GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti3 = (GeorgianAddressModule.District.SamegreloZemoSvaneti)district;
                                    IEqualityComparer comp10 = comp;
                                    GeorgianAddressModule.SamegreloZemoSvanetiDistrict svanetiDistrict3 = svaneti2.item;
                                    GeorgianAddressModule.SamegreloZemoSvanetiDistrict svanetiDistrict4 = svaneti3.item;
                                    return svanetiDistrict3.Equals(svanetiDistrict4, comp10);
                                case 10:
                                    GeorgianAddressModule.District.ShidaKartli shidaKartli1 = (GeorgianAddressModule.District.ShidaKartli)this;
                                    GeorgianAddressModule.District.ShidaKartli shidaKartli2 = (GeorgianAddressModule.District.ShidaKartli)district;
                                    IEqualityComparer comp11 = comp;
                                    GeorgianAddressModule.ShidaKartliDistrict artliDistrict3 = shidaKartli1.item;
                                    GeorgianAddressModule.ShidaKartliDistrict artliDistrict4 = shidaKartli2.item;
                                    return artliDistrict3.Equals(artliDistrict4, comp11);
                                case 11:
                                    GeorgianAddressModule.District.Abkhazeti abkhazeti1 = (GeorgianAddressModule.District.Abkhazeti)this;
                                    GeorgianAddressModule.District.Abkhazeti abkhazeti2 = (GeorgianAddressModule.District.Abkhazeti)district;
                                    IEqualityComparer comp12 = comp;
                                    GeorgianAddressModule.AbkhazetiDistrict hazetiDistrict1 = abkhazeti1.item;
                                    GeorgianAddressModule.AbkhazetiDistrict hazetiDistrict2 = abkhazeti2.item;
                                    return hazetiDistrict1.Equals(hazetiDistrict2, comp12);
                                case 12:
                                    GeorgianAddressModule.District.SamkhretOseti samkhretOseti1 = (GeorgianAddressModule.District.SamkhretOseti)this;
                                    GeorgianAddressModule.District.SamkhretOseti samkhretOseti2 = (GeorgianAddressModule.District.SamkhretOseti)district;
                                    IEqualityComparer comp13 = comp;
                                    GeorgianAddressModule.SamkhretOsetiDistrict osetiDistrict1 = samkhretOseti1.item;
                                    GeorgianAddressModule.SamkhretOsetiDistrict osetiDistrict2 = samkhretOseti2.item;
                                    return osetiDistrict1.Equals(osetiDistrict2, comp13);
                            }
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Entry point for untyped structural equality. An obj that is null or not a District
            /// yields false, and anything else is decided by the typed overload above.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                GeorgianAddressModule.District district = this;
                // The as-cast turns a null or foreign obj into null instead of throwing, unlike
                // the hard cast in CompareTo.
                GeorgianAddressModule.District other = obj as GeorgianAddressModule.District;
                // The null test short-circuits, so the typed overload is only called with a
                // non-null argument. Here a null obj gives false even though the typed overload
                // treats two nulls as equal.
                return (object)other != null && district.Equals(other, comp);
            }

            /// <summary>
            /// Applies the same case-then-item equality as the comparer-taking overload, but each
            /// item is compared with its own typed Equals and no comparer is passed.
            /// </summary>
            public bool Equals(GeorgianAddressModule.District obj)
            {
                // Null handling matches the comparer overload: null equals only null, and a
                // non-null district never equals null.
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        // As in the comparer overload, differing tags return false without looking
                        // at the items.
                        if (tag1 == tag2)
                        {
                            switch (this.Tag)
                            {
                                // Default again shares the Tbilisi branch, so the switch returns
                                // on every path.
                                case 0:
                                default:
                                    GeorgianAddressModule.District.Tbilisi tbilisi1 = (GeorgianAddressModule.District.Tbilisi)this;
                                    GeorgianAddressModule.District.Tbilisi tbilisi2 = (GeorgianAddressModule.District.Tbilisi)obj;
                                    // For two Tbilisi values the answer is exactly
                                    // TbilisiDistrict's own Equals on their items.
                                    return tbilisi1.item.Equals(tbilisi2.item);
                                case 1:
                                    GeorgianAddressModule.District.MtskhetaMtianeti mtianeti1 = (GeorgianAddressModule.District.MtskhetaMtianeti)this;
                                    GeorgianAddressModule.District.MtskhetaMtianeti mtianeti2 = (GeorgianAddressModule.District.MtskhetaMtianeti)obj;
                                    return mtianeti1.item.Equals(mtianeti2.item);
                                case 2:
                                    GeorgianAddressModule.District.Adjara adjara1 = (GeorgianAddressModule.District.Adjara)this;
                                    GeorgianAddressModule.District.Adjara adjara2 = (GeorgianAddressModule.District.Adjara)obj;
                                    return adjara1.item.Equals(adjara2.item);
                                case 3:
                                    GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti kvemoSvaneti1 = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)this;
                                    GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti svaneti1 = (GeorgianAddressModule.District.RachaLechkhumiKvemoSvaneti)obj;
                                    return kvemoSvaneti1.item.Equals(svaneti1.item);
                                case 4:
                                    GeorgianAddressModule.District.Guria guria1 = (GeorgianAddressModule.District.Guria)this;
                                    GeorgianAddressModule.District.Guria guria2 = (GeorgianAddressModule.District.Guria)obj;
                                    return guria1.item.Equals(guria2.item);
                                case 5:
                                    GeorgianAddressModule.District.Kakheti kakheti1 = (GeorgianAddressModule.District.Kakheti)this;
                                    GeorgianAddressModule.District.Kakheti kakheti2 = (GeorgianAddressModule.District.Kakheti)obj;
                                    return kakheti1.item.Equals(kakheti2.item);
                                case 6:
                                    GeorgianAddressModule.District.Imereti imereti1 = (GeorgianAddressModule.District.Imereti)this;
                                    GeorgianAddressModule.District.Imereti imereti2 = (GeorgianAddressModule.District.Imereti)obj;
                                    return imereti1.item.Equals(imereti2.item);
                                case 7:
                                    GeorgianAddressModule.District.KvemoKartli kvemoKartli1 = (GeorgianAddressModule.District.KvemoKartli)this;
                                    GeorgianAddressModule.District.KvemoKartli kvemoKartli2 = (GeorgianAddressModule.District.KvemoKartli)obj;
                                    return kvemoKartli1.item.Equals(kvemoKartli2.item);
                                case 8:
                                    GeorgianAddressModule.District.SamtskeJavakheti javakheti1 = (GeorgianAddressModule.District.SamtskeJavakheti)this;
                                    GeorgianAddressModule.District.SamtskeJavakheti javakheti2 = (GeorgianAddressModule.District.SamtskeJavakheti)obj;
                                    return javakheti1.item.Equals(javakheti2.item);
                                case 9:
                                    GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti2 = (GeorgianAddressModule.District.SamegreloZemoSvaneti)this;
                                    GeorgianAddressModule.District.SamegreloZemoSvaneti svaneti3 = (GeorgianAddressModule.District.SamegreloZemoSvaneti)obj;
                                    return svaneti2.item.Equals(svaneti3.item);
                                case 10:
                                    GeorgianAddressModule.District.ShidaKartli shidaKartli1 = (GeorgianAddressModule.District.ShidaKartli)this;
                                    GeorgianAddressModule.District.ShidaKartli shidaKartli2 = (GeorgianAddressModule.District.ShidaKartli)obj;
                                    return shidaKartli1.item.Equals(shidaKartli2.item);
                                case 11:
                                    GeorgianAddressModule.District.Abkhazeti abkhazeti1 = (GeorgianAddressModule.District.Abkhazeti)this;
                                    GeorgianAddressModule.District.Abkhazeti abkhazeti2 = (GeorgianAddressModule.District.Abkhazeti)obj;
                                    return abkhazeti1.item.Equals(abkhazeti2.item);
                                case 12:
                                    GeorgianAddressModule.District.SamkhretOseti samkhretOseti1 = (GeorgianAddressModule.District.SamkhretOseti)this;
                                    GeorgianAddressModule.District.SamkhretOseti samkhretOseti2 = (GeorgianAddressModule.District.SamkhretOseti)obj;
                                    return samkhretOseti1.item.Equals(samkhretOseti2.item);
                            }
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Overrides object equality and is sealed, so case classes cannot change it. A null or
            /// non-District obj yields false, and any District goes to the typed Equals, which
            /// keeps this method in step with the sealed GetHashCode override.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                // The as-cast makes a foreign type simply unequal rather than an error.
                GeorgianAddressModule.District other = obj as GeorgianAddressModule.District;
                return (object)other != null && this.Equals(other);
            }

            /// <summary>
            /// The case with tag 0, carrying a TbilisiDistrict. Instances can only be created
            /// inside the assembly through the internal constructor, and the item cannot be
            /// reassigned once set. The debugger shows the string from __DebugDisplay() and uses
            /// the TbilisiDebugView proxy for the member view.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [System.Serializable]
            [SpecialName]
            [System.Diagnostics.DebuggerTypeProxy(typeof(GeorgianAddressModule.District.TbilisiDebugView))]
            public class Tbilisi : GeorgianAddressModule.District
            {
                /// <summary>
                /// Hidden from the debugger's member list. Outside code reads the value through
                /// Item, while the comparison methods in District read the field directly after
                /// casting.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly GeorgianAddressModule.TbilisiDistrict item;

                /// <summary>
                /// DynamicDependency tells the .NET trimmer to keep District's public and
                /// non-public fields and properties whenever this constructor is kept, so
                /// reflection over the union still finds them in a trimmed build. The base(0) call
                /// supplies the tag that CompareTo, Equals and GetHashCode map to their Tbilisi
                /// branch, so changing it would route this case into another branch's casts.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeorgianAddressModule.District))]
                [DebuggerNonUserCode]
                internal Tbilisi(GeorgianAddressModule.TbilisiDistrict item)
                    : base(0)
                {
                    // The field is readonly and assigned only here, so the reference a case holds
                    // cannot be swapped while the value sits in a hash set or dictionary.
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping marks Item as field 0 of union case 0, so FSharp.Core
                /// reflection can map the property back to this case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public GeorgianAddressModule.TbilisiDistrict Item
                {
                    // Plain accessor over the field set in the constructor, with no validation or
                    // side effects.
                    [DebuggerNonUserCode] get => this.item;
                }
            }

            /// <summary>
            /// The case with tag 1, carrying a MtskhetaMtianetiDistrict and built the same way as
            /// Tbilisi. It is also created only inside the assembly and shown by the debugger
            /// through __DebugDisplay() and MtskhetaMtianetiDebugView.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [System.Serializable]
            [SpecialName]
            [System.Diagnostics.DebuggerTypeProxy(typeof(GeorgianAddressModule.District.MtskhetaMtianetiDebugView))]
            public class MtskhetaMtianeti : GeorgianAddressModule.District
            {
                /// <summary>
                /// Hidden from the debugger's member list. Code reads it through Item, and the
                /// comparison methods read it directly after matching tag 1.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly GeorgianAddressModule.MtskhetaMtianetiDistrict item;

                /// <summary>
                /// The trimmer is told to keep District's fields and properties alongside this
                /// constructor. The base(1) call must stay 1 to match the case 1 branches in
                /// CompareTo, Equals and GetHashCode, where hashing gives this case the shifted
                /// offset 64.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeorgianAddressModule.District))]
                [DebuggerNonUserCode]
                internal MtskhetaMtianeti(GeorgianAddressModule.MtskhetaMtianetiDistrict item)
                    : base(1)
                {
                    // Assigned once, so the readonly item stays fixed for the life of the case
                    // value.
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping marks Item as field 0 of union case 1 for FSharp.Core
                /// reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public GeorgianAddressModule.MtskhetaMtianetiDistrict Item
                {
                    // Returns the stored item; the getter has no logic of its own.
                    [DebuggerNonUserCode] get => this.item;
                }
            }

            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [System.Serializable]
            [SpecialName]
            [System.Diagnostics.DebuggerTypeProxy(typeof(GeorgianAddressModule.District.AdjaraDebugView))]
            public partial class Adjara : GeorgianAddressModule.District
            {
                /// <summary>
                /// Holds the AdjaraDistrict of the case with tag 2. It is hidden from the
                /// debugger's member list and read directly by the comparison methods after they
                /// match tag 2.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly GeorgianAddressModule.AdjaraDistrict item;

                /// <summary>
                /// Like the other case constructors, this one is internal and keeps District's
                /// members for the trimmer. The base(2) call must stay 2 so that the Adjara
                /// branches of CompareTo, Equals and GetHashCode, whose shifted hash offset is 128,
                /// are the ones that cast this value.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeorgianAddressModule.District))]
                [DebuggerNonUserCode]
                internal Adjara(GeorgianAddressModule.AdjaraDistrict item)
                    : base(2)
                {
                    // The item is assigned once and is read-only afterwards, so equality and
                    // hashing for this value stay stable after construction.
                    this.item = item;
                }
            }
        }
    }
}
