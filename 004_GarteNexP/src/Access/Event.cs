/*
 * Models the events of an access level as an F# union with three cases: a name set, the name
 * removed, and visibility set. Each case is a nested subclass whose constructor passes its fixed
 * tag to the base, and that tag drives every switch in comparison, hashing and equality. The two
 * cases with a payload compare that payload, while NameRemoved carries none and is shared as one
 * instance. Values come from the New... factories, since all constructors are internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Access;

/// <summary>
/// What happened to an access level. StateModule.reducer folds each into the State.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These are the tag numbers each case passes to the base constructor; the Is... properties and
    /// the switches below test the same literals.
    /// </summary>
    public static class Tags
    {
        public const int NameUpdated = 0;
        public const int NameRemoved = 1;
        public const int VisibleUpdated = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so outside this assembly a case can come only from the
    /// factories. The DynamicDependency keeps the members that F# reflection reads from being
    /// trimmed away.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        // The tag is fixed at construction, so a value never changes case.
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Wraps the payload without checks; the item is stored as given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewNameUpdated(NameUpdatedEvent item) => new NameUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameUpdated => _tag == 0;

    /// <summary>
    /// This instance is built once: every NameRemoved from NewNameRemoved or get_NameRemoved is
    /// this same instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event _unique_NameRemoved = new NameRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewNameRemoved() => _unique_NameRemoved;

    // F# reflection, and so the JSON converter, reads a case without fields through get_<Case>.
    public static Event get_NameRemoved() => _unique_NameRemoved;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameRemoved => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewVisibleUpdated(VisibleUpdatedEvent item) => new VisibleUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVisibleUpdated => _tag == 2;

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly NameUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal NameUpdated(NameUpdatedEvent item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of union case 0, just as VisibleUpdated's Item is field 0 of case
        /// 2.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public NameUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameRemoved : Event
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal NameRemoved()
            : base(1)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class VisibleUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VisibleUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal VisibleUpdated(VisibleUpdatedEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public VisibleUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute, so the debugger shows the value in F#'s structured
    /// print format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    public int CompareTo(Event obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event argument fails this cast with InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Event)obj;
        if (other is null) return 1;
        // NameUpdated against VisibleUpdated returns 0 - 2 = -2, so NameUpdated sorts first.
        if (_tag != other._tag) return _tag - other._tag;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((NameUpdated)this).item, ((NameUpdated)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((VisibleUpdated)this).item, ((VisibleUpdated)other).item);
            // Only NameRemoved reaches here, and with no payload, two of them tie.
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The tag seeds the mix. For NameUpdated (tag 0) the shift term is 0, giving -1640531527 +
        // h(item). For VisibleUpdated (tag 2) it is (2 << 6) + (2 >> 2) = 128, giving -1640531527
        // + h(item) + 128.
        int num = _tag;
        switch (_tag)
        {
            case 0:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((NameUpdated)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((VisibleUpdated)this).item) + ((num << 6) + (num >> 2)));
            default:
                // NameRemoved hashes to its tag, 1.
                return _tag;
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event obj, IEqualityComparer comp)
    {
        // Different cases are never equal, whatever their payloads.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((NameUpdated)this).item, ((NameUpdated)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((VisibleUpdated)this).item, ((VisibleUpdated)obj).item);
            default:
                // Both are NameRemoved, which carries nothing to compare.
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Unlike the overload above, payloads compare with F#'s equivalence-relation equality, under
    /// which NaN equals NaN, and not through a caller's comparer.
    /// </summary>
    public bool Equals(Event obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((NameUpdated)this).item, ((NameUpdated)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((VisibleUpdated)this).item, ((VisibleUpdated)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// A null or an object of another type is unequal; a match goes on to Equals(Event).
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event other && Equals(other);
}
