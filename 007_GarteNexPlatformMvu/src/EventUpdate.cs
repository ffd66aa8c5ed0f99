using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// One step that brings a holder of a versioned state up to the next version: either the event to
/// apply to the state of the version just before, or the whole state when the holder is further
/// behind than one event.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EventUpdate<TState, TEvent> : IEquatable<EventUpdate<TState, TEvent>>, IStructuralEquatable, IComparable<EventUpdate<TState, TEvent>>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int Event = 0;
        public const int State = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal EventUpdate(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Applies to the state of the previous version only.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EventUpdate<TState, TEvent> NewEvent(TEvent item) => new Event(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEvent
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    /// <summary>
    /// Replaces any older state.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EventUpdate<TState, TEvent> NewState(TState item) => new State(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsState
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
        Event @case => @case.item,
        State @case => @case.item,
        _ => null
    };

    public int CompareTo(EventUpdate<TState, TEvent> obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((EventUpdate<TState, TEvent>)obj);

    /// <summary>
    /// Cases are ordered by their tags first, then a case by its payload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EventUpdate<TState, TEvent>)obj;
        if (other is null)
        {
            return 1;
        }
        if (this._tag != other._tag)
        {
            return this._tag - other._tag;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.Payload, other.Payload);
    }

    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Payload) + ((this._tag << 6) + (this._tag >> 2)));

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EventUpdate<TState, TEvent> obj, IEqualityComparer comp) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Payload, obj.Payload);

    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as EventUpdate<TState, TEvent>, comp);

    public bool Equals(EventUpdate<TState, TEvent> obj) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Payload, obj.Payload);

    public sealed override bool Equals(object obj) => this.Equals(obj as EventUpdate<TState, TEvent>);

    [Serializable]
    [SpecialName]
    public class Event : EventUpdate<TState, TEvent>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TEvent item;

        [DebuggerNonUserCode]
        internal Event(TEvent item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TEvent Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class State : EventUpdate<TState, TEvent>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TState item;

        [DebuggerNonUserCode]
        internal State(TState item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public TState Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }
}
