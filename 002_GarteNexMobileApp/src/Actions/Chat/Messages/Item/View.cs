/*
 * Record with one field: an optional online message whose type arguments are a phone number, an
 * AddressView and an employee key, holding ValueNone while the message is not known. The public
 * constructor sets that field once and TOnlineMessageOption exposes it. Ordering, equality and
 * hashing each pass the field to the F# core structural helpers, so they stay consistent with one
 * another, and the AddressView inside takes part through its own structural members. ToString
 * renders the record with %A.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

/// <summary>
/// One message of the history (sent by the operator or received from the user), or none while it is
/// not known.
/// </summary>

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Readonly, so a View never changes after construction and its hash stays stable in hashed
    /// collections.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>> tOnlineMessageOption;

    public View(global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>> tOnlineMessageOption)
    {
        this.tOnlineMessageOption = tOnlineMessageOption;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>> TOnlineMessageOption => tOnlineMessageOption;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((View)obj);

    /// <summary>
    /// Casts first, so a non-null object of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // Any live View ranks after null, giving 1.
        if (obj is null)
        {
            return 1;
        }
        // With one field, this comparison is the whole result. ValueNone sorts before ValueSome,
        // so views of messages not yet known come first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>>>(comp, tOnlineMessageOption, obj.tOnlineMessageOption);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Starting at 0 makes the mixing term (hash << 6) + (hash >> 2) zero for this single
        // field, so the result is the offset plus the field hash. For example, a field hash of 5
        // gives -1640531527 + 5 = -1640531522.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>>>(comp, tOnlineMessageOption) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument returns false before the field is touched.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>>>(comp, tOnlineMessageOption, obj.tOnlineMessageOption);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// ER equality: any NaN inside the message counts as equal to itself, which keeps this
    /// consistent with GetHashCode when views sit in hashed collections.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.OnlineMessage.OnlineMessage<global::GarteNex.Shared.PhoneNumber, AddressView, global::GarteNex.Shared.Employee.Key>>>(tOnlineMessageOption, obj.tOnlineMessageOption);

    /// <summary>
    /// Null or another type gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is View other && Equals(other);
}
