/*
 * Models the two changes to an operator direction as subclasses tagged 0 and 1. One is an update
 * carrying an AsteriskInfoUpdatedEvent, and the other is a removal with no payload, served as one
 * shared instance. Comparison, hashing and equality check the tag first and read the payload only
 * when both sides are updates.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OperatorDirection;

/// <summary>
/// A change to an operator direction's exchange details; StateModule.reducer applies it.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant matches the number its subclass hands to the base constructor.
    /// </summary>
    public static class Tags
    {
        public const int AsteriskInfoUpdated = 0;
        public const int AsteriskInfoRemoved = 1;
    }

    /// <summary>
    /// Set once by a case constructor and read by every switch below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Allocates a fresh case on each call, so results with equal payloads are Equals but not
    /// reference-identical.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewAsteriskInfoUpdated(AsteriskInfoUpdatedEvent item) => new AsteriskInfoUpdated(item);

    /// <summary>
    /// The one removal instance created here, returned by both NewAsteriskInfoRemoved and
    /// get_AsteriskInfoRemoved.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event _unique_AsteriskInfoRemoved = new AsteriskInfoRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewAsteriskInfoRemoved() => _unique_AsteriskInfoRemoved;

    // F# reflection, and so the JSON converter, reads a case without fields through get_<Case>.
    public static Event get_AsteriskInfoRemoved() => _unique_AsteriskInfoRemoved;

    /// <summary>
    /// Case 0: the direction's exchange details were set to the wrapped event's AsteriskInfo.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AsteriskInfoUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AsteriskInfoUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal AsteriskInfoUpdated(AsteriskInfoUpdatedEvent item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public AsteriskInfoUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1 has no payload. Its internal constructor leaves the shared instance as the way for
    /// code outside the assembly to obtain one.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AsteriskInfoRemoved : Event
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal AsteriskInfoRemoved()
            : base(1)
        {
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attributes here and on both cases. The nq flag drops the quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer, which reaches AsteriskInfoUpdatedEvent's own comparison for the
    /// payloads.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event argument throws InvalidCastException. Null passes the cast and sorts first in
    /// the next overload.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Event)obj;
        if (other is null) return 1;
        // With tags 0 and 1 the difference is -1, 0 or 1. An update against a removal gives -1, so
        // updates sort first.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (AsteriskInfoUpdated)this;
                var b = (AsteriskInfoUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            default:
                // Only tag 1 reaches here, and two removals always tie.
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (AsteriskInfoUpdated)this;
                num = 0;
                // Seed 0 cancels the shift term, so the hash is the constant plus the payload's
                // hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // A removal hashes to its tag, 1.
                return _tag;
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event obj, IEqualityComparer comp)
    {
        // Rejects null and mismatched cases before any cast, so the casts below cannot fail.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AsteriskInfoUpdated)this).item, ((AsteriskInfoUpdated)obj).item);
            default:
                // Two removals are equal whatever their instances.
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    public bool Equals(Event obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // Uses F#'s default equality on the payloads instead of a supplied comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AsteriskInfoUpdated)this).item, ((AsteriskInfoUpdated)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed along with GetHashCode, so no case class can override one without the other.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event other && Equals(other);
}
