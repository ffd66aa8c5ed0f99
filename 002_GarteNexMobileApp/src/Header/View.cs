/*
 * Record for the whole header: an optional back link paired by Identified with the header's back
 * setting, the title view and the language view. Ordering goes field by field in declaration
 * order, back, title, language, and stops at the first difference. Hashing folds the same fields
 * in reverse order, and equality needs all three to match, stopping at the first mismatch. Each
 * field is handled by F# generic operations, which reach into the nested records.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Header;

/// <summary>
/// The header: the back link, if the page asks for one (with where it leads), the title and the
/// language switch.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone when the page shows no back link; ValueSome with the setting and view otherwise.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>> back;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Header.Title.View title;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Header.Language.View language;

    /// <summary>
    /// Stores the three parts as given; title and language are not checked for null.
    /// </summary>
    public View(FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>> back, global::GarteNex.Mobile.App.Header.Title.View title, global::GarteNex.Mobile.App.Header.Language.View language)
    {
        this.back = back;
        this.title = title;
        this.language = language;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>> Back => back;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Header.Title.View Title => title;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Mobile.App.Header.Language.View Language => language;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        // ValueNone is the first case of the option, so a header without a back link sorts before
        // any header with one, whatever its other fields hold.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>>>(comp, back, obj.back);
        if (result != 0)
        {
            return result;
        }
        // Reached only when back ties; a title difference then decides, before language is looked
        // at.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Title.View>(comp, title, obj.title);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Language.View>(comp, language, obj.language);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Folds language, then title, then back: each step adds -1640531527, the field's hash and
        // the previous hash shifted left 6 and right 2. With language hash L the first step gives
        // -1640531527 + L; the next starts from that value, so the same three hashes in another
        // order give a different result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Language.View>(comp, language) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Title.View>(comp, title) + ((hash << 6) + (hash >> 2)));
        // Hashing need only agree with Equals, which uses all three fields, so its field order
        // need not match CompareTo's.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>>>(comp, back) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares back, then title, then language with the given comparer, stopping at the first
    /// unequal field.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>>>(comp, back, obj.back)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Title.View>(comp, title, obj.title)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Language.View>(comp, language, obj.language);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Same order with F# ER equality, under which a NaN nested inside any field equals itself.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<Identified<global::GarteNex.Mobile.App.Shared.Header.Back, global::GarteNex.Mobile.App.Header.Back.View>>>(back, obj.back)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Header.Title.View>(title, obj.title)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Header.Language.View>(language, obj.language);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
