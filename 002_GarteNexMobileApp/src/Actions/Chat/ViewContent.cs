/*
 * Holds the two parts of a built chat. The first is the message history as an F# Result: Ok with
 * the messages view, or Error with MessagesErrorView while the history is pending. The second is
 * the input view. As an F# record it compares, hashes and equates structurally over both fields
 * and is read-only after construction. Comparison and equality look at messages before input,
 * while hashing folds input first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat;

/// <summary>
/// The chat: the message history (or the pending view while it loads) and the input.
/// </summary>

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ViewContent : IEquatable<ViewContent>, IStructuralEquatable, IComparable<ViewContent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// An Error here does not mean the chat failed. ViewModule.info stores Error(WhenPending) when
    /// the history is absent and still builds the chat around it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView> messages;

    /// <summary>
    /// Input view. ViewModule.info sets it only after the history step was Ok or fell back to
    /// pending.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Actions.Chat.Input.View input;

    /// <summary>
    /// Public, unlike the union constructors. It stores both values as given and makes no null
    /// check.
    /// </summary>
    public ViewContent(global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView> messages, global::GarteNex.Mobile.App.Actions.Chat.Input.View input)
    {
        this.messages = messages;
        this.input = input;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView> Messages => messages;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Actions.Chat.Input.View Input => input;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ViewContent, string>, Unit, string, string, ViewContent>("%+A")).Invoke(this);

    public int CompareTo(ViewContent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((ViewContent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ViewContent)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(ViewContent obj, IComparer comp)
    {
        // Null sorts first, so any ViewContent compares greater than null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView>>(comp, messages, obj.messages);
        if (result != 0)
        {
            return result;
        }
        // Reached only when the messages tie. For example, two contents with equal history are
        // ordered by input alone.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.View>(comp, input, obj.input);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The fold starts at 0, so after the input line hash = -1640531527 + H(input), because the
        // shift terms are 0. The next line adds H(messages) plus (hash << 6) + (hash >> 2) of that
        // first value, so the order of these two lines shapes the result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.View>(comp, input) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView>>(comp, messages) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// &amp;&amp; short-circuits, so input is compared only when the messages are equal.
    /// </summary>
    public bool Equals(ViewContent obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView>>(comp, messages, obj.messages)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.View>(comp, input, obj.input);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ViewContent other && Equals(other, comp);

    public bool Equals(ViewContent obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, MessagesErrorView>>(messages, obj.messages)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.View>(input, obj.input);

    public override bool Equals(object obj) => obj is ViewContent other && Equals(other);
}
