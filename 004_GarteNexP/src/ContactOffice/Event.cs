/*
 * Models the eight changes to a contact office's record as one closed set. An abstract base
 * carries an integer tag, with one nested subclass per change, each holding one event record as
 * Item and built through a static New… factory. Unlike the commands, every case here has a
 * payload, NameRemoved included. Each switch therefore lists all eight tags, and no instance is
 * shared. Equality, hashing and ordering read the tag first and the payload second, and the casts
 * inside those switches rely on each tag belonging to exactly one subclass.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// What happened to a contact office's record. StateModule.reducer folds each into the State, one
/// field at a time.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers for the eight cases; a reducer can switch on Tag against these, and they fix the
    /// order in which cases sort.
    /// </summary>
    public static class Tags
    {
        public const int NameUpdated = 0;
        public const int NameRemoved = 1;
        public const int TagAdded = 2;
        public const int TagRemoved = 3;
        public const int PrivatePhoneNumberAdded = 4;
        public const int PrivatePhoneNumberRemoved = 5;
        public const int PublicPhoneNumberAdded = 6;
        public const int PublicPhoneNumberRemoved = 7;
    }

    /// <summary>
    /// Set once by the case subclass's constructor; the Is… properties and all three switches below
    /// read it instead of testing types.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal so code outside the assembly cannot invent a tag; DynamicDependency keeps the
    /// nested case types and their members for trimmed builds that read them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Exposed for switching; a stored tag outside 0–7 would fall to the default branches of every
    /// switch below.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Allocates a new NameUpdated on every call, so two events with equal payloads are equal by
    /// value but not by reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewNameUpdated(NameUpdatedEvent item) => new NameUpdated(item);

    /// <summary>
    /// Compares the stored tag, so it holds for a NameUpdated even when seen through the base type.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameUpdated => _tag == 0;

    /// <summary>
    /// NameRemoved carries a payload, unlike RemoveName among the commands, so its factory takes an
    /// item and builds a new object each time.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewNameRemoved(NameRemovedEvent item) => new NameRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameRemoved => _tag == 1;

    /// <summary>
    /// Case 2; the UnionCase index must equal the tag TagAdded's constructor passes.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewTagAdded(TagAddedEvent item) => new TagAdded(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTagAdded => _tag == 2;

    /// <summary>
    /// Case 3; a TagRemoved never equals a TagAdded, even for the same payload, because the tags
    /// differ.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewTagRemoved(TagRemovedEvent item) => new TagRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTagRemoved => _tag == 3;

    /// <summary>
    /// Case 4, the first of the four phone-number cases, which sort after all name and tag events.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event NewPrivatePhoneNumberAdded(PrivatePhoneNumberAddedEvent item) => new PrivatePhoneNumberAdded(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPrivatePhoneNumberAdded => _tag == 4;

    /// <summary>
    /// Tag 5; pairs with PrivatePhoneNumberRemoved's base(5).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event NewPrivatePhoneNumberRemoved(PrivatePhoneNumberRemovedEvent item) => new PrivatePhoneNumberRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPrivatePhoneNumberRemoved => _tag == 5;

    /// <summary>
    /// Tag 6; the public counterpart of PrivatePhoneNumberAdded, kept apart by its tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event NewPublicPhoneNumberAdded(PublicPhoneNumberAddedEvent item) => new PublicPhoneNumberAdded(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPublicPhoneNumberAdded => _tag == 6;

    /// <summary>
    /// Tag 7, the highest, so these events sort last.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event NewPublicPhoneNumberRemoved(PublicPhoneNumberRemovedEvent item) => new PublicPhoneNumberRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPublicPhoneNumberRemoved => _tag == 7;

    /// <summary>
    /// Case 0; the base class's switches cast this to NameUpdated whenever the tag is 0 and read
    /// item directly.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameUpdated : Event
    {
        /// <summary>
        /// Read by the base class's comparison, hashing and equality; Item only exposes it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly NameUpdatedEvent item;

        /// <summary>
        /// Fixes tag 0; the UnionCase index on NewNameUpdated must match it.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal NameUpdated(NameUpdatedEvent item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 0 of case 0 for F# reflection and any serializer built on it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public NameUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1 holds a NameRemovedEvent, so two removals are compared and hashed by that payload
    /// rather than counted as equal.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly NameRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal NameRemoved(NameRemovedEvent item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public NameRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 2, cast to from the base switches when the tag is 2.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TagAdded : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TagAddedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal TagAdded(TagAddedEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public TagAddedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3; same shape as TagAdded with its own tag.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TagRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TagRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal TagRemoved(TagRemovedEvent item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public TagRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 4; its item joins the tag in the hash and decides order among events of this case.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PrivatePhoneNumberAdded : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PrivatePhoneNumberAddedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal PrivatePhoneNumberAdded(PrivatePhoneNumberAddedEvent item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public PrivatePhoneNumberAddedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 5; holds the private number that was taken away.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PrivatePhoneNumberRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PrivatePhoneNumberRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal PrivatePhoneNumberRemoved(PrivatePhoneNumberRemovedEvent item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public PrivatePhoneNumberRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 6; holds the public number that was added.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PublicPhoneNumberAdded : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PublicPhoneNumberAddedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal PublicPhoneNumberAdded(PublicPhoneNumberAddedEvent item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public PublicPhoneNumberAddedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 7; holds the public number that was taken away.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PublicPhoneNumberRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PublicPhoneNumberRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal PublicPhoneNumberRemoved(PublicPhoneNumberRemovedEvent item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public PublicPhoneNumberRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and every case class, giving F# %A text in
    /// the debugger.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints the case name and payload with F# %+A; the text is for display only.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// Supplies F#'s generic comparer for the payloads before deferring to the three-argument
    /// overload.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Null passes the cast and gets 1 from the null check; an object of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Throws for a non-Event object; null goes on to the next line.
        var other = (Event)obj;
        if (other is null) return 1;
        // Tags span 0–7, so the difference cannot overflow: TagRemoved (3) against NameUpdated (0)
        // gives 3.
        if (_tag != other._tag) return _tag - other._tag;
        // Both sides now share a tag and therefore a subclass, so none of the casts below can
        // fail.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((NameUpdated)this).item, ((NameUpdated)other).item);
            case 1:
                // Two NameRemoved events are ordered by their payloads, not treated as equal.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((NameRemoved)this).item, ((NameRemoved)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((TagAdded)this).item, ((TagAdded)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((TagRemoved)this).item, ((TagRemoved)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((PrivatePhoneNumberAdded)this).item, ((PrivatePhoneNumberAdded)other).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((PrivatePhoneNumberRemoved)this).item, ((PrivatePhoneNumberRemoved)other).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((PublicPhoneNumberAdded)this).item, ((PublicPhoneNumberAdded)other).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((PublicPhoneNumberRemoved)this).item, ((PublicPhoneNumberRemoved)other).item);
            default:
                // Every tag set by the constructors above is listed, so only a tag outside 0–7
                // lands here.
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Seeds the mix with the tag: the term (t << 6) + (t >> 2) is 0 for NameUpdated, 64 for
        // NameRemoved and 449 for PublicPhoneNumberRemoved.
        int num = _tag;
        switch (_tag)
        {
            case 0:
                // A payload hashing to 0 gives -1640531527 here; the same payload hash under
                // PublicPhoneNumberRemoved gives -1640531527 + 449 = -1640531078.
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((NameUpdated)this).item) + ((num << 6) + (num >> 2)));
            case 1:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((NameRemoved)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((TagAdded)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((TagRemoved)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((PrivatePhoneNumberAdded)this).item) + ((num << 6) + (num >> 2)));
            case 5:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((PrivatePhoneNumberRemoved)this).item) + ((num << 6) + (num >> 2)));
            case 6:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((PublicPhoneNumberAdded)this).item) + ((num << 6) + (num >> 2)));
            case 7:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((PublicPhoneNumberRemoved)this).item) + ((num << 6) + (num >> 2)));
            default:
                // Not reached for any tag the constructors set; returns the tag itself.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed so no case subclass can override the hash away from the tag-and-payload rule.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event obj, IEqualityComparer comp)
    {
        // A null or a different case is unequal at once, before any payload is looked at.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((NameUpdated)this).item, ((NameUpdated)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((NameRemoved)this).item, ((NameRemoved)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TagAdded)this).item, ((TagAdded)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TagRemoved)this).item, ((TagRemoved)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PrivatePhoneNumberAdded)this).item, ((PrivatePhoneNumberAdded)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PrivatePhoneNumberRemoved)this).item, ((PrivatePhoneNumberRemoved)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PublicPhoneNumberAdded)this).item, ((PublicPhoneNumberAdded)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PublicPhoneNumberRemoved)this).item, ((PublicPhoneNumberRemoved)obj).item);
            default:
                // Only a tag outside 0–7 lands here, since all eight cases are matched above.
                return true;
        }
    }

    /// <summary>
    /// False for null or a non-Event object, without throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    public bool Equals(Event obj)
    {
        // Same early exit as the comparer overload; payloads below use F#'s equivalence-relation
        // equality instead of a supplied comparer.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((NameUpdated)this).item, ((NameUpdated)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((NameRemoved)this).item, ((NameRemoved)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TagAdded)this).item, ((TagAdded)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TagRemoved)this).item, ((TagRemoved)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PrivatePhoneNumberAdded)this).item, ((PrivatePhoneNumberAdded)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PrivatePhoneNumberRemoved)this).item, ((PrivatePhoneNumberRemoved)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PublicPhoneNumberAdded)this).item, ((PublicPhoneNumberAdded)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PublicPhoneNumberRemoved)this).item, ((PublicPhoneNumberRemoved)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed so object equality stays tied to the tag-then-payload rule for every case.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event other && Equals(other);
}
