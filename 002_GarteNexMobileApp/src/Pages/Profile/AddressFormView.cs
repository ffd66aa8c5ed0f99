/*
 * Holds the state of one address as the form shows it: a choice entry for the address type whose
 * type arguments include RequiredError, the Georgian address form view, a value entry for the
 * location, an int Order and a bool IsNew. The record is immutable, with read-only properties over
 * five fields, and unlike AddressExistingInput it has no Empty or Append, so each instance is
 * built whole through its constructor. Equality, ordering and hashing are structural over all five
 * fields and go through FSharp.Core's generic intrinsics. Ordering puts Type, Content and Location
 * ahead of Order, so sorting these records with their own CompareTo need not put them in Order
 * sequence.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// One address in the form: its fields, its order, and whether it was added in the form rather than
/// stored.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AddressFormView : IEquatable<AddressFormView>, IStructuralEquatable, IComparable<AddressFormView>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backs Type; both CompareTo and Equals test it first, so a difference here settles them
    /// before the other fields are looked at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType> cvw;

    /// <summary>
    /// Backs Content; its own equality and comparison are used as they are, so any change to
    /// GeorgianAddressFormView changes how two views compare.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView cvx;

    /// <summary>
    /// Backs Location; FSharpValueOption appears in its type arguments, so the value it carries can
    /// be ValueNone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>> cvy;

    /// <summary>
    /// Backs Order; it is compared only after Type, Content and Location tie, so it is not the
    /// primary sort key.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int cvz;

    /// <summary>
    /// Backs IsNew; it is compared last, and for a bool false orders before true.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool cwa;

    /// <summary>
    /// Stores the five values as given, with no validation; nothing here checks that Order matches
    /// a real position among the addresses.
    /// </summary>
    public AddressFormView(global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType> cvw, global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView cvx, global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>> cvy, int cvz, bool cwa)
    {
        this.cvw = cvw;
        this.cvx = cvx;
        this.cvy = cvy;
        this.cvz = cvz;
        this.cwa = cwa;
    }

    /// <summary>
    /// The properties only expose the fields; to change a value, construct a new view.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType> Type => cvw;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView Content => cvx;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>> Location => cvy;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int Order => cvz;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public bool IsNew => cwa;

    /// <summary>
    /// Prints through F#'s structured %+A formatting, so the output depends on how each field type
    /// formats itself.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressFormView, string>, Unit, string, string, AddressFormView>("%+A")).Invoke(this);

    /// <summary>
    /// Falls back to FSharp.Core's generic comparer when the caller gives none.
    /// </summary>
    public int CompareTo(AddressFormView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts first: an object of another type throws InvalidCastException, while null reaches the
    /// null check and gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddressFormView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((AddressFormView)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(AddressFormView obj, IComparer comp)
    {
        // A null other view counts as smaller, so this one compares as greater.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Type is compared first; only a tie moves on to Content.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType>>(comp, cvw, obj.cvw);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView>(comp, cvx, obj.cvx);
        if (result != 0)
        {
            return result;
        }
        // Location is reached only when Type and Content both tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>>>(comp, cvy, obj.cvy);
        if (result != 0)
        {
            return result;
        }
        // Order decides among views that match in Type, Content and Location; for example Order 1
        // against Order 2 gives a negative result.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, cvz, obj.cvz);
        if (result != 0)
        {
            return result;
        }
        // IsNew breaks the final tie: a stored view (false) sorts before a new one (true) when
        // everything else is equal.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, cwa, obj.cwa);
    }

    /// <summary>
    /// Combines the field hashes in reverse declaration order, cwa first and cvw last; each step
    /// adds the field hash, the constant -1640531527 and (hash &lt;&lt; 6) + (hash &gt;&gt; 2) of
    /// the running value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // With hash still 0 both shift terms are 0, so this step gives -1640531527 plus the hash
        // of cwa.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, cwa) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, cvz) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>>>(comp, cvy) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView>(comp, cvx) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType>>(comp, cvw) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses FSharp.Core's generic equality comparer when none is given.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first field that differs, in the same order as CompareTo; null is never equal.
    /// </summary>
    public bool Equals(AddressFormView obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType>>(comp, cvw, obj.cvw)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView>(comp, cvx, obj.cvx)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>>>(comp, cvy, obj.cvy)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, cvz, obj.cvz)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, cwa, obj.cwa);

    /// <summary>
    /// Returns false for objects of another type instead of throwing as CompareTo(object) does.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressFormView other && Equals(other, comp);

    /// <summary>
    /// Same five checks in the same order through FSharp.Core's ER equality intrinsic, which needs
    /// no comparer.
    /// </summary>
    public bool Equals(AddressFormView obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>, Unit, global::GarteNex.Mobile.App.Pages.Profile.RequiredError, global::GarteNex.P.MobileUser.AddressType>>(cvw, obj.cvw)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressFormView>(cvx, obj.cvx)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<global::GarteNex.Shared.Geolocation>, global::GarteNex.Platform.Domain.Never, FSharpValueOption<global::GarteNex.Shared.Geolocation>>>(cvy, obj.cvy)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<int>(cvz, obj.cvz)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(cwa, obj.cwa);

    /// <summary>
    /// False for null and for any object that is not an AddressFormView.
    /// </summary>
    public override bool Equals(object obj) => obj is AddressFormView other && Equals(other);
}
