/*
 * Wraps one value, a message key joined through Identified with either an item command or an
 * ItemErrorCommand, as a union with a single case whose Tag is always 0. NewItem and the internal
 * constructor store that value, and Item reads it back; there is no other state. Equality, hashing
 * and ordering all pass that one field to the F# core structural helpers, so two Command objects
 * agree exactly when their wrapped values agree under the same comparer. The overloads without a
 * comparer supply the F# generic comparer or equality comparer, and ToString and the debugger
 * display both render through %A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

/// <summary>
/// A command from one message of the history, with its key.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Readonly and set once in the constructor, so an instance never changes and its hash stays
    /// stable while it serves as a set member or dictionary key.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>> item;

    [DebuggerNonUserCode]
    internal Command(global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>> item)
    {
        this.item = item;
    }

    /// <summary>
    /// Only forwards to the constructor, so the argument is stored without any check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewItem(global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>> item) => new(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>> Item => item;

    /// <summary>
    /// Fixed at 0 because the union has a single case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null obj of another type makes the cast throw InvalidCastException. A null obj casts
    /// fine and ends up ranked below this instance.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// Null always ranks below a live instance, giving 1. Otherwise the comparer alone decides, by
    /// comparing the two wrapped values.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) => obj is null ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>>>(comp, item, obj.item);

    /// <summary>
    /// Adds a fixed offset to the field's hash. The same comparer drives Equals(Command,
    /// IEqualityComparer), so equal values hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>>>(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>>>(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Uses the F# ER equality, under which NaN equals itself. The comparer overload above follows
    /// whatever the given comparer decides.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.Command, ItemErrorCommand>>>(item, obj.item);

    /// <summary>
    /// Null or an object of another type gives false instead of throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is Command other && Equals(other);
}
