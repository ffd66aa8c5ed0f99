/*
 * Models one command's life as a closed set of three cases. Each case is a nested subclass that
 * stores its payload and passes a fixed tag to the base constructor. Callers build cases through
 * the NewX factories and tell them apart with the IsX properties or Tag. The base class alone
 * implements equality, ordering and hashing: first by tag, then by the payload that Payload pulls
 * out of whichever subclass it is. The constructors are internal, so code outside the assembly
 * cannot add further cases.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// The life of one command: it is submitted with its request, then it either completes with a
/// stamped response or crashes with a stamped error.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CommandEvent<TRequest, TError, TResponse> : IEquatable<CommandEvent<TRequest, TError, TResponse>>, IStructuralEquatable, IComparable<CommandEvent<TRequest, TError, TResponse>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tags follow the order of a command's life, and CompareTo sorts by them: a submitted event
    /// orders before a crashed one, and a crashed one before a completed one. Each value must match
    /// the number its subclass passes to the base constructor.
    /// </summary>
    public static class Tags
    {
        public const int CommandSubmitted = 0;
        public const int CommandCrashed = 1;
        public const int CommandCompleted = 2;
    }

    /// <summary>
    /// Set once by a case's constructor and read by every comparison; it alone tells the cases
    /// apart before Payload is consulted.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal CommandEvent(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CommandEvent<TRequest, TError, TResponse> NewCommandSubmitted(TRequest item) => new CommandSubmitted(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCommandSubmitted
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CommandEvent<TRequest, TError, TResponse> NewCommandCrashed(Stamp<TError> item) => new CommandCrashed(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCommandCrashed
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 1; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CommandEvent<TRequest, TError, TResponse> NewCommandCompleted(Stamp<TResponse> item) => new CommandCompleted(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCommandCompleted
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 2; }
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
        CommandSubmitted @case => @case.item,
        CommandCrashed @case => @case.item,
        CommandCompleted @case => @case.item,
        _ => null
    };

    /// <summary>
    /// The typed and untyped forms both end in the three-argument CompareTo with the library's
    /// generic comparer, so all the orderings agree.
    /// </summary>
    public int CompareTo(CommandEvent<TRequest, TError, TResponse> obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and orders this event after it; an object of another type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((CommandEvent<TRequest, TError, TResponse>)obj);

    /// <summary>
    /// Cases are ordered by their tags first, then a case by its payload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // A direct cast rather than 'as', so an argument of the wrong type throws here instead of
        // being treated as null.
        var other = (CommandEvent<TRequest, TError, TResponse>)obj;
        if (other is null)
        {
            return 1;
        }
        if (this._tag != other._tag)
        {
            // Tags lie between 0 and 2, so the difference cannot overflow; CommandCrashed (1)
            // against CommandCompleted (2) gives -1.
            return this._tag - other._tag;
        }
        // Equal tags mean the same subclass, so both payloads have the same type and are compared
        // through comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.Payload, other.Payload);
    }

    /// <summary>
    /// Adds a shifted tag term to the payload hash so that equal payloads in different cases still
    /// tend to hash apart. For CommandCompleted the term is (2&lt;&lt;6)+(2&gt;&gt;2) = 128; for
    /// CommandCrashed it is 64. The sum wraps on overflow in the default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Payload) + ((this._tag << 6) + (this._tag >> 2)));

    /// <summary>
    /// Sealed, so every case hashes by tag and payload through the generic equality comparer, just
    /// as it compares.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(CommandEvent<TRequest, TError, TResponse> obj, IEqualityComparer comp) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Payload, obj.Payload);

    /// <summary>
    /// The 'as' cast turns an object of another type into null, which the typed overload answers
    /// with false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as CommandEvent<TRequest, TError, TResponse>, comp);

    /// <summary>
    /// Without a comparer, the payloads are compared with the library's equivalence-relation form
    /// of generic equality rather than through a caller-supplied comparer.
    /// </summary>
    public bool Equals(CommandEvent<TRequest, TError, TResponse> obj) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Payload, obj.Payload);

    public sealed override bool Equals(object obj) => this.Equals(obj as CommandEvent<TRequest, TError, TResponse>);

    /// <summary>
    /// Tag 0; it holds the request as given, without the stamp the other two cases carry.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class CommandSubmitted : CommandEvent<TRequest, TError, TResponse>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TRequest item;

        [DebuggerNonUserCode]
        internal CommandSubmitted(TRequest item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TRequest Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    /// <summary>
    /// Tag 1; the stamped error is the payload that equality and ordering compare.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class CommandCrashed : CommandEvent<TRequest, TError, TResponse>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Stamp<TError> item;

        [DebuggerNonUserCode]
        internal CommandCrashed(Stamp<TError> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Stamp<TError> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    /// <summary>
    /// Tag 2, the last in order; its payload is the stamped response.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class CommandCompleted : CommandEvent<TRequest, TError, TResponse>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Stamp<TResponse> item;

        [DebuggerNonUserCode]
        internal CommandCompleted(Stamp<TResponse> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Stamp<TResponse> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }
}
