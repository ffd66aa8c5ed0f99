/*
 * Immutable record holding an optional CommandState for each of the three chat commands, in the
 * same order as the Event cases: message, current location, address. Ordering walks the fields in
 * declaration order and stops at the first difference. Equality needs all three to match, and
 * hashing folds them in from last to first. The fields are readonly, so a changed State is a new
 * instance built through the constructor with all three values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// The last chat command of each kind, or ValueNone before the first one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The message command's state. It is compared first, so it decides ordering whenever it
    /// differs.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> sendMessageCommand;

    /// <summary>
    /// The current-location command's state. It is compared only when the message states tie.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>> sendCurrentLocationCommand;

    /// <summary>
    /// The address command's state. It is compared last, but it is the first field folded into the
    /// hash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>> sendAddressCommand;

    /// <summary>
    /// Takes all three values, with no defaults. To change one field, pass the other two from an
    /// existing State unchanged.
    /// </summary>
    public State(FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> sendMessageCommand, FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>> sendCurrentLocationCommand, FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>> sendAddressCommand)
    {
        this.sendMessageCommand = sendMessageCommand;
        this.sendCurrentLocationCommand = sendCurrentLocationCommand;
        this.sendAddressCommand = sendAddressCommand;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> SendMessageCommand => sendMessageCommand;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>> SendCurrentLocationCommand => sendCurrentLocationCommand;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>> SendAddressCommand => sendAddressCommand;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// Under the generic comparer ValueNone sorts before any ValueSome, so a State with no message
    /// command sorts before one that has it, whatever the other fields hold.
    /// </summary>
    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A cast, so a non-State argument throws InvalidCastException. A null argument sorts before
    /// this value.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((State)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(State obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Example: when both states hold ValueNone for the message command but only this one has a
        // location state, this result is 0. The next comparison is then positive and is returned,
        // and the address field is never read.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>>>(comp, sendMessageCommand, obj.sendMessageCommand);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>>(comp, sendCurrentLocationCommand, obj.sendCurrentLocationCommand);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>>>(comp, sendAddressCommand, obj.sendAddressCommand);
    }

    /// <summary>
    /// Each step shifts the running hash before adding the next field's hash. After the address
    /// step, hash = hashOf(address) + offset. The location step then adds hashOf(location) + offset
    /// + (hash &lt;&lt; 6) + (hash &gt;&gt; 2). As a result, swapping the values of two fields
    /// usually changes the hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>>>(comp, sendAddressCommand) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>>(comp, sendCurrentLocationCommand) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>>>(comp, sendMessageCommand) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// False for null. Otherwise the fields are checked in declaration order, stopping at the first
    /// one that differs under comp.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>>>(comp, sendMessageCommand, obj.sendMessageCommand)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>>(comp, sendCurrentLocationCommand, obj.sendCurrentLocationCommand)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>>>(comp, sendAddressCommand, obj.sendAddressCommand);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// The comparer-free path checks each option with ER equality, which IEquatable and
    /// Equals(object) use.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>>>(sendMessageCommand, obj.sendMessageCommand)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>>(sendCurrentLocationCommand, obj.sendCurrentLocationCommand)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>>>(sendAddressCommand, obj.sendAddressCommand);

    /// <summary>
    /// Returns false for null or any non-State object rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
