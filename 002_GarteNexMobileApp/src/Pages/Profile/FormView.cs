/*
 * Holds the whole state of the profile form as an immutable record of eight fields: five
 * single-field entries, the address list, the optional update request and the sending flag. The
 * constructor takes them in declaration order and each property returns its field unchanged.
 * Comparison walks the fields in declaration order and stops at the first difference, equality
 * does the same with an early exit, and hashing mixes them in reverse order, all through F#'s
 * generic helpers so that nested entries, lists and value options are compared by content.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// The profile form: each field with what it holds and its errors, the update it would send, if it
/// is complete and changes something, and whether an update is being sent.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FormView : IEquatable<FormView>, IStructuralEquatable, IComparable<FormView>, IComparable, IStructuralComparable
{
    /// <summary>
    /// First-name entry over text; it reports RequiredError and its last type argument is an
    /// optional FirstName.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>> cvm;

    /// <summary>
    /// Last-name entry of the same shape as cvm, but ending in an optional LastName.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>> cvn;

    /// <summary>
    /// Birth-date entry whose first type argument is itself an optional BirthDate rather than text.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>> cvo;

    /// <summary>
    /// Emergency-contact entry, the only one in this record typed with FormatError instead of
    /// RequiredError.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>> cvp;

    /// <summary>
    /// UsesGesl is a choice entry whose second type argument is Unit, unlike the value entries
    /// above it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>> cvq;

    /// <summary>
    /// Each address pairs its AddressKey with an optional AddressFormView, so an address with a
    /// ValueNone form still keeps its key in the list; list order counts in comparison and
    /// equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>> cvr;

    /// <summary>
    /// ValueNone or one UpdateMobileUserCommandRequest; as a value option it needs no separate
    /// object for the empty case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest> cvs;

    /// <summary>
    /// Exposed as IsSubmit; compared last, so it only orders two forms that match in every other
    /// field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool cvt;

    /// <summary>
    /// Stores the eight values in the order given with no validation; since every field is
    /// readonly, a changed form means a new FormView.
    /// </summary>
    public FormView(global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>> cvm, global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>> cvn, global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>> cvo, global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>> cvp, global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>> cvq, FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>> cvr, FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest> cvs, bool cvt)
    {
        this.cvm = cvm;
        this.cvn = cvn;
        this.cvo = cvo;
        this.cvp = cvp;
        this.cvq = cvq;
        this.cvr = cvr;
        this.cvs = cvs;
        this.cvt = cvt;
    }

    /// <summary>
    /// The index in each property's CompilationMapping gives its field position, 0 to 7, matching
    /// the constructor order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>> FirstName => cvm;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>> LastName => cvn;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>> BirthDate => cvo;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>> EmergencyContact => cvp;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>> UsesGesl => cvq;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>> Addresses => cvr;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest> CommandRequestOption => cvs;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public bool IsSubmit => cvt;

    /// <summary>
    /// Prints every field through F#'s %A structured formatter, so nested entries and the address
    /// list appear in full.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FormView, string>, Unit, string, string, FormView>("%+A")).Invoke(this);

    /// <summary>
    /// Without a comparer, ordering falls back on F#'s generic comparer.
    /// </summary>
    public int CompareTo(FormView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument yields 1; any object of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((FormView)obj);

    /// <summary>
    /// IStructuralComparable entry point; the given comparer is passed down to every field
    /// comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((FormView)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(FormView obj, IComparer comp)
    {
        // Null sorts first: any FormView is greater than null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // First name decides first; a nonzero result ends the walk, so later fields are not
        // compared at all.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>>>(comp, cvm, obj.cvm);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>>>(comp, cvn, obj.cvn);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>(comp, cvo, obj.cvo);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>>>(comp, cvp, obj.cvp);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>(comp, cvq, obj.cvq);
        if (result != 0)
        {
            return result;
        }
        // The address lists compare element by element, as F# lists do, so a list that is a prefix
        // of the other sorts first.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>>>(comp, cvr, obj.cvr);
        if (result != 0)
        {
            return result;
        }
        // ValueNone sorts before any ValueSome request.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>>(comp, cvs, obj.cvs);
        if (result != 0)
        {
            return result;
        }
        // Last tie-breaker: with all else equal, a form with IsSubmit false sorts before one with
        // true, giving a negative result.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, cvt, obj.cvt);
    }

    /// <summary>
    /// Starts from 0 and folds in the fields from last to first, IsSubmit through FirstName, each
    /// step setting hash to -1640531527 + fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2). After
    /// the first step hash is -1640531527 plus the IsSubmit hash; a running value of 8, for
    /// instance, would add (8 &lt;&lt; 6) + (8 &gt;&gt; 2) = 512 + 2 = 514 to the next field's
    /// hash. The same eight fields feed the hash as Equals compares.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The >> 2 is an arithmetic shift, so a negative running value keeps that term negative.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, cvt) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>>(comp, cvs) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>>>(comp, cvr) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>(comp, cvq) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>>>(comp, cvp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>(comp, cvo) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>>>(comp, cvn) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>>>(comp, cvm) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with F#'s generic equality comparer when no comparer is given.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the fields in declaration order and returns false at the first mismatch, using the
    /// comparer passed in for each; a null argument is never equal.
    /// </summary>
    public bool Equals(FormView obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>>>(comp, cvm, obj.cvm)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>>>(comp, cvn, obj.cvn)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>(comp, cvo, obj.cvo)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>>>(comp, cvp, obj.cvp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>(comp, cvq, obj.cvq)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>>>(comp, cvr, obj.cvr)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>>(comp, cvs, obj.cvs)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, cvt, obj.cvt);

    /// <summary>
    /// An object that is not a FormView, including null, gives false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is FormView other && Equals(other, comp);

    /// <summary>
    /// Same walk without a comparer, using F#'s equivalence-relation equality, under which a float
    /// NaN equals itself; this is the form that IEquatable and Equals(object) reach.
    /// </summary>
    public bool Equals(FormView obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.FirstName>>>(cvm, obj.cvm)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.LastName>>>(cvn, obj.cvn)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>(cvo, obj.cvo)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<string, global::GarteNex.Mobile.App.Pages.Profile.FormatError, FSharpValueOption<global::GarteNex.P.MobileUser.EmergencyContact>>>(cvp, obj.cvp)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>(cvq, obj.cvq)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<global::GarteNex.Mobile.App.Pages.Profile.AddressFormView>>>>(cvr, obj.cvr)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>>(cvs, obj.cvs)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(cvt, obj.cvt);

    /// <summary>
    /// Routes through the typed Equals, so it agrees with it for any FormView and returns false for
    /// other types.
    /// </summary>
    public override bool Equals(object obj) => obj is FormView other && Equals(other);
}
