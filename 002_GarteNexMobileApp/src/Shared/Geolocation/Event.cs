/*
 * Defines the message union for the location request. Its single case, GetCommand, wraps a
 * CommandEvent typed by the request, error and response types, and StateModule.reducer unwraps it
 * to build the next State. Each value stores a case number in _tag, set once by the constructor.
 * Equality, hashing and ordering check that number first and only then call the virtual field
 * methods, which GetCommand overrides to compare its item with F# generic comparison. ToString and
 * the debugger display print the value with the F# %A formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.Geolocation;

/// <summary>
/// A step of the location request: submitted, completed or crashed.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers as constants, matching the value each case passes to the base constructor, so
    /// callers can switch on Tag.
    /// </summary>
    public static class Tags
    {
        public const int GetCommand = 0;
    }

    /// <summary>
    /// Written once in the constructor and never changed. Every equality, hash and ordering method
    /// reads it before looking at the payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Factory for the GetCommand case. The case constructors are internal, so code outside this
    /// assembly builds values here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewGetCommand(CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response> item) => new GetCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGetCommand => _tag == 0;

    /// <summary>
    /// Backs the DebuggerDisplay attribute on this class and on its case.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event argument throws InvalidCastException. A null argument passes the cast, and the
    /// private overload then returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults under which payloads tie: compare gives 0, hash gives 0 and equality gives true.
    /// GetCommand overrides each of these to look at its item.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash. For tag 0 the shift term is (0 &lt;&lt; 6) + (0
    /// &gt;&gt; 2) = 0, so the result is -1640531527 plus whatever HashFields returns.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test runs first, so the cast to the case type inside EqualsFields cannot fail.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Uses F# ER equality rather than a passed comparer. Under ER equality a NaN inside the
    /// payload counts as equal to itself.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Event other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class GetCommand : Event
    {
        /// <summary>
        /// The wrapped CommandEvent, read-only and exposed through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response> item;

        [DebuggerNonUserCode]
        internal GetCommand(CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response> Item => item;

        /// <summary>
        /// Reached only after the base has found equal tags, so the cast to GetCommand holds. The
        /// result is the F# generic comparison of the two items under comp.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (GetCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>(comp, item, other.item);
        }

        /// <summary>
        /// hash starts at 0, so the shift term is 0 and this returns -1640531527 plus the item's
        /// hash. The base then adds its own tag mix on top of that.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>(comp, item, ((GetCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CommandEvent<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>(item, ((GetCommand)obj).item);
    }
}
