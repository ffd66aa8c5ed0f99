/*
 * Defines a closed set of eight event cases, and each case wraps one payload struct typed by one
 * of the three type arguments. Callers build values through the NewX factories, test the case with
 * Tag or the IsX properties, and read the payload through the nested case's Item. Each case passes
 * its own number to the base constructor, and that stored number drives all shared behaviour. The
 * equality, hashing and ordering methods switch on it, cast both values to the matching nested
 * class, and hand the two payloads to the F# core generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// What happened to an operator's directions, centres and groups. State.reducer folds each into the
/// State.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<Direction, Centre, Group> : IEquatable<Event<Direction, Centre, Group>>, IStructuralEquatable, IComparable<Event<Direction, Centre, Group>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Names for the numbers stored in _tag. Each value must stay equal to the number its nested
    /// class passes to base, the number its IsX property checks and its case label in the switches
    /// below. CompareTo subtracts tags, so renumbering also changes how events sort: a CentreAdded
    /// (4) now sorts before any GroupAdded (6).
    /// </summary>
    public static class Tags
    {
        public const int DirectionAdded = 0;
        public const int DirectionEnabled = 1;
        public const int DirectionDisabled = 2;
        public const int DirectionRemoved = 3;
        public const int CentreAdded = 4;
        public const int CentreRemoved = 5;
        public const int GroupAdded = 6;
        public const int GroupRemoved = 7;
    }

    /// <summary>
    /// The case number is fixed at construction and is the only field on the base. Every
    /// case-specific method relies on it to pick the nested class to cast to, so _tag must always
    /// match the runtime subclass for Equals, CompareTo and GetHashCode to cast correctly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so code outside this assembly obtains events only through the
    /// NewX factories. DynamicDependency keeps this type's fields, properties and nested case
    /// classes from being trimmed, since the %A formatting in ToString inspects them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Exposes the case number for switch-style dispatch; compare it against the constants in Tags.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Each NewX factory returns the base type, so callers hold an Event and recover the payload by
    /// checking Tag or IsX and then downcasting to the nested class. The CompilationMapping number
    /// on each factory equals the case's tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event<Direction, Centre, Group> NewDirectionAdded(DirectionAddedEvent<Direction> item) => new DirectionAdded(item);

    /// <summary>
    /// Each IsX test compares the stored tag only and does not check the runtime subclass.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDirectionAdded => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event<Direction, Centre, Group> NewDirectionEnabled(DirectionEnabledEvent<Direction> item) => new DirectionEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDirectionEnabled => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event<Direction, Centre, Group> NewDirectionDisabled(DirectionDisabledEvent<Direction> item) => new DirectionDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDirectionDisabled => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event<Direction, Centre, Group> NewDirectionRemoved(DirectionRemovedEvent<Direction> item) => new DirectionRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDirectionRemoved => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event<Direction, Centre, Group> NewCentreAdded(CentreAddedEvent<Centre> item) => new CentreAdded(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCentreAdded => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event<Direction, Centre, Group> NewCentreRemoved(CentreRemovedEvent<Centre> item) => new CentreRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCentreRemoved => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event<Direction, Centre, Group> NewGroupAdded(GroupAddedEvent<Group> item) => new GroupAdded(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGroupAdded => _tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event<Direction, Centre, Group> NewGroupRemoved(GroupRemovedEvent<Group> item) => new GroupRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGroupRemoved => _tag == 7;

    /// <summary>
    /// Each nested case class stores exactly one payload, set once by its internal constructor, and
    /// passes its fixed tag to the base. The eight classes differ only in payload type and tag
    /// number.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DirectionAdded : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DirectionAddedEvent<Direction> item;

        /// <summary>
        /// Passes 0, so IsDirectionAdded, Tags.DirectionAdded and the case 0 branches in the
        /// equality, hash and comparison methods all select this class.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal DirectionAdded(DirectionAddedEvent<Direction> item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public DirectionAddedEvent<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DirectionEnabled : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DirectionEnabledEvent<Direction> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal DirectionEnabled(DirectionEnabledEvent<Direction> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public DirectionEnabledEvent<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DirectionDisabled : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DirectionDisabledEvent<Direction> item;

        /// <summary>
        /// Tag 2 sits between DirectionEnabled (1) and DirectionRemoved (3). In CompareTo, a
        /// disabled event therefore sorts after any enabled one and before any removed one,
        /// whatever the payloads hold.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal DirectionDisabled(DirectionDisabledEvent<Direction> item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public DirectionDisabledEvent<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DirectionRemoved : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DirectionRemovedEvent<Direction> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal DirectionRemoved(DirectionRemovedEvent<Direction> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public DirectionRemovedEvent<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CentreAdded : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CentreAddedEvent<Centre> item;

        /// <summary>
        /// Tag 4 is the first centre case: every direction event (0 to 3) sorts before it and every
        /// group event (6, 7) sorts after it.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal CentreAdded(CentreAddedEvent<Centre> item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public CentreAddedEvent<Centre> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CentreRemoved : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CentreRemovedEvent<Centre> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal CentreRemoved(CentreRemovedEvent<Centre> item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public CentreRemovedEvent<Centre> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class GroupAdded : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GroupAddedEvent<Group> item;

        /// <summary>
        /// Tag 6. GetHashCode mixes it in as (6 &lt;&lt; 6) + (6 &gt;&gt; 2) = 384 + 1 = 385 before
        /// adding the payload hash.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal GroupAdded(GroupAddedEvent<Group> item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public GroupAddedEvent<Group> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class GroupRemoved : Event<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GroupRemovedEvent<Group> item;

        /// <summary>
        /// Tag 7 is the highest, so this case sorts last among all events in CompareTo.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,,>))]
        [DebuggerNonUserCode]
        internal GroupRemoved(GroupRemovedEvent<Group> item)
            : base(7)
        {
            this.item = item;
        }

        /// <summary>
        /// The equality, hash and ordering methods on the base read this class's item field
        /// directly rather than going through Item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public GroupRemovedEvent<Group> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Supplies the debugger text named by the DebuggerDisplay attributes on the base and on each
    /// case. It uses the F# %A printer with a different format string from ToString.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<Direction, Centre, Group>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Renders the case and its payload through the F# structured %A printer, which handles any
    /// Direction, Centre and Group arguments without constraints on them.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<Direction, Centre, Group>, string>, Unit, string, string, Event<Direction, Centre, Group>>("%+A")).Invoke(this);

    /// <summary>
    /// Typed comparison goes through the structural overload with the F# generic comparer, so
    /// payload fields follow F# generic comparison rules. A null argument reaches the null check
    /// there and yields 1.
    /// </summary>
    public int CompareTo(Event<Direction, Centre, Group> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null object casts to a null Event and returns 1 through the typed overload. An object of
    /// any other type makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event<Direction, Centre, Group>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // An argument that is neither null nor an Event throws at this cast instead of being
        // ordered.
        var other = (Event<Direction, Centre, Group>)obj;
        if (other is null) return 1;
        // Different cases never reach their payloads; the result is the plain tag difference, so
        // callers must test only its sign. For example, GroupRemoved (7) against DirectionAdded
        // (0) gives 7. Each case's tag lies between 0 and 7, so the subtraction cannot overflow.
        if (_tag != other._tag) return _tag - other._tag;
        // The tags are equal here, so casting other to this value's case class succeeds. Each
        // branch then compares the two payloads with the supplied comparer.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((DirectionAdded)this).item, ((DirectionAdded)other).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((DirectionEnabled)this).item, ((DirectionEnabled)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((DirectionDisabled)this).item, ((DirectionDisabled)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((DirectionRemoved)this).item, ((DirectionRemoved)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((CentreAdded)this).item, ((CentreAdded)other).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((CentreRemoved)this).item, ((CentreRemoved)other).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((GroupAdded)this).item, ((GroupAdded)other).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((GroupRemoved)this).item, ((GroupRemoved)other).item);
            // No nested case passes a tag outside 0 to 7, so this branch is not reached by any
            // case; it would treat two such values as equal.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Folds the tag in with the payload hash, so different cases whose payloads hash alike still
    /// get different hashes. For tag 3, (3 &lt;&lt; 6) + (3 &gt;&gt; 2) = 192 + 0 = 192, and the
    /// result is -1640531527 + (payload hash + 192). For tag 0 the shift term is 0. Sums can pass
    /// the int range and wrap in C#'s default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = _tag;
        switch (_tag)
        {
            case 0:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((DirectionAdded)this).item) + ((num << 6) + (num >> 2)));
            case 1:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((DirectionEnabled)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((DirectionDisabled)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((DirectionRemoved)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((CentreAdded)this).item) + ((num << 6) + (num >> 2)));
            case 5:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((CentreRemoved)this).item) + ((num << 6) + (num >> 2)));
            case 6:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GroupAdded)this).item) + ((num << 6) + (num >> 2)));
            case 7:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GroupRemoved)this).item) + ((num << 6) + (num >> 2)));
            // For a tag outside 0 to 7, the tag itself is returned as the hash.
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so no case class can redefine hashing apart from equality. It passes the F# generic
    /// equality comparer down as the payload hasher.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a caller-chosen comparer. A null argument or a different case gives false
    /// before any payload is touched; otherwise the payloads of the shared case are compared with
    /// comp.
    /// </summary>
    public bool Equals(Event<Direction, Centre, Group> obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((DirectionAdded)this).item, ((DirectionAdded)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((DirectionEnabled)this).item, ((DirectionEnabled)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((DirectionDisabled)this).item, ((DirectionDisabled)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((DirectionRemoved)this).item, ((DirectionRemoved)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CentreAdded)this).item, ((CentreAdded)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CentreRemoved)this).item, ((CentreRemoved)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GroupAdded)this).item, ((GroupAdded)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GroupRemoved)this).item, ((GroupRemoved)obj).item);
            // For a tag outside 0 to 7, two values with the same tag count as equal.
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns false for null and for objects that are not Events, rather than throwing as the
    /// CompareTo overloads do on a wrong type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event<Direction, Centre, Group> other && Equals(other, comp);

    /// <summary>
    /// Compares payloads with the F# ER equality helper, under which a NaN inside a payload equals
    /// itself, so an event always equals itself. The comparer-based overload leaves that choice to
    /// comp.
    /// </summary>
    public bool Equals(Event<Direction, Centre, Group> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((DirectionAdded)this).item, ((DirectionAdded)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((DirectionEnabled)this).item, ((DirectionEnabled)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((DirectionDisabled)this).item, ((DirectionDisabled)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((DirectionRemoved)this).item, ((DirectionRemoved)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CentreAdded)this).item, ((CentreAdded)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CentreRemoved)this).item, ((CentreRemoved)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GroupAdded)this).item, ((GroupAdded)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GroupRemoved)this).item, ((GroupRemoved)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed override that routes object equality, including dictionary lookups, through the typed
    /// Equals above; null and non-Events give false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event<Direction, Centre, Group> other && Equals(other);
}
