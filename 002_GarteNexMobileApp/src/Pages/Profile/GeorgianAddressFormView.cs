/*
 * Holds one address in the profile form as three entries: region and district as choice entries
 * and the line as a value entry over text, each typed with RequiredError as its error. Comparison,
 * hashing and equality are structural over those three fields, delegating each to F#'s generic
 * helpers, so two distinct objects with equal entries are equal and hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// The address fields of one address in the form, each with what it holds and its errors.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GeorgianAddressFormView : IEquatable<GeorgianAddressFormView>, IStructuralEquatable, IComparable<GeorgianAddressFormView>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Region entry; unlike the choice entry in FormView, its last type argument is a plain Region,
    /// not an optional one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region> cwb;

    /// <summary>
    /// District entry of the same shape as the region entry, ending in a plain District.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District> cwc;

    /// <summary>
    /// The line is a value entry over text rather than a choice entry.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line> cwd;

    /// <summary>
    /// Stores the three entries as given with no checks; all fields are readonly, so the value
    /// never changes afterwards.
    /// </summary>
    public GeorgianAddressFormView(global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region> cwb, global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District> cwc, global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line> cwd)
    {
        this.cwb = cwb;
        this.cwc = cwc;
        this.cwd = cwd;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region> Region => cwb;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District> District => cwc;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line> Line => cwd;

    /// <summary>
    /// Prints the record with F#'s structured %A formatting, listing each field.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GeorgianAddressFormView, string>, Unit, string, string, GeorgianAddressFormView>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer when the caller gives none.
    /// </summary>
    public int CompareTo(GeorgianAddressFormView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for an object of another type; a null argument yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((GeorgianAddressFormView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((GeorgianAddressFormView)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(GeorgianAddressFormView obj, IComparer comp)
    {
        // A null argument sorts before this value.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Region decides first: two addresses in different regions order by region whatever their
        // district and line.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region>>(comp, cwb, obj.cwb);
        if (result != 0)
        {
            return result;
        }
        // District is consulted only on a region tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District>>(comp, cwc, obj.cwc);
        if (result != 0)
        {
            return result;
        }
        // The line breaks the last tie and its result is returned as is, so 0 means all three
        // fields compare equal.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line>>(comp, cwd, obj.cwd);
    }

    /// <summary>
    /// Feeds the fields in reverse declaration order, line then district then region, each step
    /// computing -1640531527 plus the field hash plus (hash &lt;&lt; 6) plus (hash &gt;&gt; 2). The
    /// first step starts from 0, so it yields -1640531527 plus the line's hash; later steps shift
    /// the running value in, so a running value of 8 would add 512 + 2 = 514.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line>>(comp, cwd) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District>>(comp, cwc) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region>>(comp, cwb) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first unequal field, checking region, district and line in that order; a null
    /// argument is unequal.
    /// </summary>
    public bool Equals(GeorgianAddressFormView obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region>>(comp, cwb, obj.cwb)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District>>(comp, cwc, obj.cwc)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line>>(comp, cwd, obj.cwd);

    public bool Equals(object obj, IEqualityComparer comp) => obj is GeorgianAddressFormView other && Equals(other, comp);

    /// <summary>
    /// Same field-by-field check, but with F#'s equivalence-relation equality instead of a passed
    /// comparer; IEquatable and Equals(object) use this form.
    /// </summary>
    public bool Equals(GeorgianAddressFormView obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Region>>(cwb, obj.cwb)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.District>>(cwc, obj.cwc)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.Shared.GeorgianAddressModule.Line>>(cwd, obj.cwd);

    public override bool Equals(object obj) => obj is GeorgianAddressFormView other && Equals(other);
}
