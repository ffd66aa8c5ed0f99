/*
 * Holds the message history as one F# list, pairing each message key with either the item's view
 * (Ok) or an ItemErrorView such as the pending placeholder (Error). As a record, it compares,
 * hashes and tests equality structurally by passing the whole list to F# generic helpers. Two
 * views are therefore equal when their lists hold equal elements in the same order. MessagesView
 * produces it by passing the reversed keyed item list to MapToView.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

/// <summary>
/// The message history, oldest first; each message with its key, shown or pending.
/// </summary>

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Stored as given, with no null check. The Ok/Error split per element lets a message that has
    /// not loaded appear in the history without failing the whole view.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>> items;

    public View(global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>> items)
    {
        this.items = items;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>> Items => items;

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
        // A null other counts as smaller, so a view sorts after null. CompareTo(object) with null
        // also lands here, because the cast yields null.
        if (obj is null)
        {
            return 1;
        }
        // F# list comparison goes element by element: the first differing element decides, and a
        // list that is a prefix of the other sorts first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>>>(comp, items, obj.items);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // hash starts at 0, so both shift terms are 0 and the result is -1640531527 plus the
        // list's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>>>(comp, items) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>>>(comp, items, obj.items);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses F# equivalence-relation equality, whereas the overload above defers to the given
    /// comparer. GetHashCode() uses the default generic comparer, so equal views hash alike.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>>>(items, obj.items);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
