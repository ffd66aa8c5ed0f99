/*
 * Holds an optional saved address, an FSharpValueOption over AddressValue of AddressOption, as a
 * one-case union, so ValueNone carries the absence of an address. The value is set once through
 * NewAddressView or the internal constructor and read through Item. Comparison, equality and
 * hashing hand that field to the F# core structural helpers, and ToString and the debugger display
 * format it with %A.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

/// <summary>
/// The saved address a message refers to, as found in the user's profile, or none when the profile
/// no longer holds it.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class AddressView : IEquatable<AddressView>, IStructuralEquatable, IComparable<AddressView>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The sole state, fixed at construction; ValueNone and ValueSome are both valid contents.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>> item;

    [DebuggerNonUserCode]
    internal AddressView(global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>> item)
    {
        this.item = item;
    }

    /// <summary>
    /// Stores the option as given; no check is made on the address inside.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static AddressView NewAddressView(global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>> item) => new(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>> Item => item;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressView, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressView, string>, Unit, string, string, AddressView>("%+A")).Invoke(this);

    public int CompareTo(AddressView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for a non-null object of another type. Null passes
    /// through and ranks below this instance.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddressView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((AddressView)obj, comp);

    /// <summary>
    /// Under F# structural comparison ValueNone orders before any ValueSome, so a view with no
    /// address sorts ahead of one with an address. Two ValueSome views are ordered by their address
    /// values.
    /// </summary>
    private int CompareTo(AddressView obj, IComparer comp) => obj is null ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>>>(comp, item, obj.item);

    /// <summary>
    /// Equal options produce equal hashes because the same field and comparer drive Equals. The
    /// added offset is the same for every instance.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>>>(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AddressView obj, IEqualityComparer comp) => obj is not null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>>>(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressView other && Equals(other, comp);

    /// <summary>
    /// Uses ER equality, so any NaN nested in the value counts as equal to itself, whatever an
    /// explicit comparer would do in the overload above.
    /// </summary>
    public bool Equals(AddressView obj) => obj is not null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.P.MobileUser.AddressValue<global::GarteNex.Mobile.App.Actions.Chat.AddressOption>>>(item, obj.item);

    /// <summary>
    /// Null or a different type yields false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is AddressView other && Equals(other);
}
