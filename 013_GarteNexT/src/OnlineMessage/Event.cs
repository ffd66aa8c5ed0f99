/*
 * Models a four-case union of message events. Each case is a nested subclass that holds one
 * payload and passes its fixed tag to the base constructor, and the NewX factories are the public
 * way to build them. Equality, hashing and ordering all switch on the tag, so values of different
 * cases never compare equal and sort by tag before any payload is looked at. The Tags constants,
 * the base(n) arguments and the switch cases must stay in step; adding a case means updating all
 * of them and every switch below.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// What happened to a chat message: received from the user, sent to the user, delivered to the
/// phone, read there. State.reducer folds them.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<Recipient, Address, Sender> : IEquatable<Event<Recipient, Address, Sender>>, IStructuralEquatable, IComparable<Event<Recipient, Address, Sender>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Mirrors the number each case passes to the base constructor, so callers can switch on Tag
    /// without type tests.
    /// </summary>
    public static class Tags
    {
        public const int Received = 0;
        public const int Sent = 1;
        public const int Delivered = 2;
        public const int Read = 3;
    }

    /// <summary>
    /// Set once by the case constructor; every switch below reads it instead of testing the runtime
    /// type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly can only get instances through the NewX factories.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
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
    /// Wraps the payload in the Received case, whose tag is 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event<Recipient, Address, Sender> NewReceived(ReceivedEvent<Recipient, Address> item) => new Received(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event<Recipient, Address, Sender> NewSent(SentEvent<Recipient, Sender> item) => new Sent(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event<Recipient, Address, Sender> NewDelivered(DeliveredEvent item) => new Delivered(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event<Recipient, Address, Sender> NewRead(ReadEvent item) => new Read(item);

    /// <summary>
    /// Case 0; its base(0) must equal Tags.Received, or the switches below would read it as another
    /// case.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Received : Event<Recipient, Address, Sender>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReceivedEvent<Recipient, Address> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal Received(ReceivedEvent<Recipient, Address> item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public ReceivedEvent<Recipient, Address> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Sent : Event<Recipient, Address, Sender>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SentEvent<Recipient, Sender> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal Sent(SentEvent<Recipient, Sender> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public SentEvent<Recipient, Sender> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 2, carrying the DeliveredEvent struct by value.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Delivered : Event<Recipient, Address, Sender>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DeliveredEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal Delivered(DeliveredEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public DeliveredEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Read : Event<Recipient, Address, Sender>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReadEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal Read(ReadEvent item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public ReadEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class and on each case, formatting the value with
    /// F#'s %A printer.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<Recipient, Address, Sender>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// F# %+A formatting prints the case name followed by its payload.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<Recipient, Address, Sender>, string>, Unit, string, string, Event<Recipient, Address, Sender>>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer; a null argument reaches the null check below and yields 1.
    /// </summary>
    public int CompareTo(Event<Recipient, Address, Sender> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for an object of another type; a null passes the cast and
    /// reaches the null check.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event<Recipient, Address, Sender>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Event<Recipient, Address, Sender>)obj;
        if (other is null) return 1;
        // Tags run from 0 to 3, so the difference stays between -3 and 3; comparing Sent (1) with
        // Read (3) returns -2 without looking at either payload.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // Both sides share tag 0 here, so both are cast to Received before their payloads
                // are compared.
                var a = (Received)this;
                var b = (Received)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (Sent)this;
                var b = (Sent)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (Delivered)this;
                var b = (Delivered)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 3:
            {
                var a = (Read)this;
                var b = (Read)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Reached only by a tag outside 0 to 3, which none of the four cases sets; such values
            // would all tie.
            default:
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
                var a = (Received)this;
                // The seed is the tag, so tag 0 adds nothing through the shifts.
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Sent)this;
                // Seeding with the tag keeps cases apart: for Sent, (1 << 6) + (1 >> 2) = 64 is
                // added, so a payload hash h gives -1640531463 + h here against -1640531527 + h
                // for Received.
                num = 1;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (Delivered)this;
                num = 2;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 3:
            {
                var a = (Read)this;
                // Read adds (3 << 6) + (3 >> 2) = 192 on top of the constant and the payload hash.
                num = 3;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Only for a tag outside 0 to 3, whose hash is then the tag itself.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so every case hashes through the tag switch above.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event<Recipient, Address, Sender> obj, IEqualityComparer comp)
    {
        // Rejecting null and a tag mismatch first means the casts in each branch see the same case
        // on both sides.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Received)this).item, ((Received)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Sent)this).item, ((Sent)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Delivered)this).item, ((Delivered)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Read)this).item, ((Read)obj).item);
            default:
                // An unknown tag counts as equal once the tags match.
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event<Recipient, Address, Sender> other && Equals(other, comp);

    /// <summary>
    /// Same structure as the comparer overload, using F# equivalence-relation equality for the
    /// payload.
    /// </summary>
    public bool Equals(Event<Recipient, Address, Sender> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Received)this).item, ((Received)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Sent)this).item, ((Sent)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Delivered)this).item, ((Delivered)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Read)this).item, ((Read)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// False for null or another type; sealed, so all four cases share this equality.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event<Recipient, Address, Sender> other && Equals(other);
}
