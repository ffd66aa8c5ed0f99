/*
 * Tells the screen whether a command is open for input or already submitted, using two nested case
 * subclasses that each store one payload and a fixed tag. Cases are built with NewInput and
 * NewSubmit and told apart by IsInput, IsSubmit or Tag. Comparison, equality and hashing are
 * written once in the base class: they look at the tag, then at the payload that Payload extracts.
 * The Submit case carries only the request type, while Input carries both the request and error
 * types.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Where a command stands for the screen: open for input, possibly showing the last failed attempt,
/// or submitted and waiting for its outcome.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CommandStatus<TRequest, TError> : IEquatable<CommandStatus<TRequest, TError>>, IStructuralEquatable, IComparable<CommandStatus<TRequest, TError>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Input is 0 and Submit is 1, so in any sorted order every Input status comes before every
    /// Submit status.
    /// </summary>
    public static class Tags
    {
        public const int Input = 0;
        public const int Submit = 1;
    }

    /// <summary>
    /// Fixed by the case constructor and never changed afterwards.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal CommandStatus(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CommandStatus<TRequest, TError> NewInput(InputCommandStatus<TRequest, TError> item) => new Input(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInput
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    /// <summary>
    /// Takes only a SubmitCommandStatus of the request type, so a submitted status carries no
    /// error. CommandStatus.ReaderWithState builds one from the command's request when the selected
    /// view fails.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CommandStatus<TRequest, TError> NewSubmit(SubmitCommandStatus<TRequest> item) => new Submit(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSubmit
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 1; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get { return this._tag; }
    }

    /// <summary>
    /// The payload of the case as an object, or null for a case without one; equality, ordering
    /// and hashing compare it after the tag.
    /// </summary>
    private object Payload => this switch
    {
        Input @case => @case.item,
        Submit @case => @case.item,
        _ => null
    };

    /// <summary>
    /// Delegates to the three-argument form with the library's generic comparer.
    /// </summary>
    public int CompareTo(CommandStatus<TRequest, TError> obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Null casts to null and yields 1; an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((CommandStatus<TRequest, TError>)obj);

    /// <summary>
    /// Cases are ordered by their tags first, then a case by its payload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CommandStatus<TRequest, TError>)obj;
        if (other is null)
        {
            return 1;
        }
        if (this._tag != other._tag)
        {
            // Only tags 0 and 1 exist, so the result here is -1 or 1; Input against Submit gives
            // -1.
            return this._tag - other._tag;
        }
        // Equal tags mean the same subclass, so the payloads compared through comp have the same
        // type.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.Payload, other.Payload);
    }

    /// <summary>
    /// The tag term is 0 for Input and (1&lt;&lt;6)+(1&gt;&gt;2) = 64 for Submit; it is added with
    /// a fixed constant to the payload hash, and the sum wraps on overflow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Payload) + ((this._tag << 6) + (this._tag >> 2)));

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(CommandStatus<TRequest, TError> obj, IEqualityComparer comp) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Payload, obj.Payload);

    /// <summary>
    /// An object of another type becomes null and compares unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as CommandStatus<TRequest, TError>, comp);

    /// <summary>
    /// Uses the library's equivalence-relation form of generic equality for the payloads.
    /// </summary>
    public bool Equals(CommandStatus<TRequest, TError> obj) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Payload, obj.Payload);

    public sealed override bool Equals(object obj) => this.Equals(obj as CommandStatus<TRequest, TError>);

    /// <summary>
    /// Tag 0; its payload is the InputCommandStatus shown while the command accepts input.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Input : CommandStatus<TRequest, TError>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InputCommandStatus<TRequest, TError> item;

        [DebuggerNonUserCode]
        internal Input(InputCommandStatus<TRequest, TError> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public InputCommandStatus<TRequest, TError> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    /// <summary>
    /// Tag 1; its payload holds the submitted request.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Submit : CommandStatus<TRequest, TError>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SubmitCommandStatus<TRequest> item;

        [DebuggerNonUserCode]
        internal Submit(SubmitCommandStatus<TRequest> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public SubmitCommandStatus<TRequest> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }
}
