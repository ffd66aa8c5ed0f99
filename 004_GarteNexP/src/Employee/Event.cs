/*
 * Models six changes to an employee record as an abstract generic class. Three cases carry one
 * payload each (name, pin, picture updates) and are nested subclasses built fresh by their New*
 * factory. The other three carry nothing and return one shared instance per closed type. Equality,
 * hashing and comparison first check the integer tag, then cast both sides to the matching nested
 * class to reach the payload. TPicture appears only in the picture-update payload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee;

/// <summary>
/// What happened to an employee's record. State.reducer folds each into the State: an Updated case
/// sets its part, a Removed case clears it.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<TPicture> : IEquatable<Event<TPicture>>, IStructuralEquatable, IComparable<Event<TPicture>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers must match the base(n) call in each nested class and the matching Is* test.
    /// </summary>
    public static class Tags
    {
        public const int NameUpdated = 0;
        public const int NameRemoved = 1;
        public const int PinUpdated = 2;
        public const int PinRemoved = 3;
        public const int PictureUpdated = 4;
        public const int PictureRemoved = 5;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The base constructor is internal and the class is abstract, so only the nested case classes
    /// derive from it, each passing its own case number.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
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
    /// Allocates a new object on every call, unlike the payload-less cases, which share one
    /// instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event<TPicture> NewNameUpdated(NameUpdatedEvent item) => new NameUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameUpdated => _tag == 0;

    /// <summary>
    /// A static field in a generic class exists once per type argument, so Event&lt;A&gt; and
    /// Event&lt;B&gt; each get their own NameRemoved instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event<TPicture> _unique_NameRemoved = new NameRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event<TPicture> NewNameRemoved() => _unique_NameRemoved;

    // F# reflection, and so the JSON converter, reads a case without fields through get_<Case>.
    public static Event<TPicture> get_NameRemoved() => _unique_NameRemoved;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameRemoved => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event<TPicture> NewPinUpdated(PinUpdatedEvent item) => new PinUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPinUpdated => _tag == 2;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event<TPicture> _unique_PinRemoved = new PinRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event<TPicture> NewPinRemoved() => _unique_PinRemoved;

    public static Event<TPicture> get_PinRemoved() => _unique_PinRemoved;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPinRemoved => _tag == 3;

    /// <summary>
    /// This is the only case whose payload depends on TPicture.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event<TPicture> NewPictureUpdated(PictureUpdatedEvent<TPicture> item) => new PictureUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPictureUpdated => _tag == 4;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event<TPicture> _unique_PictureRemoved = new PictureRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event<TPicture> NewPictureRemoved() => _unique_PictureRemoved;

    public static Event<TPicture> get_PictureRemoved() => _unique_PictureRemoved;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPictureRemoved => _tag == 5;

    /// <summary>
    /// Public so F# reflection and pattern tests can see it, but its constructor is internal, so
    /// values come only from NewNameUpdated.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameUpdated : Event<TPicture>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly NameUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal NameUpdated(NameUpdatedEvent item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// The two numbers are the case index and the field position within the case; F# reflection
        /// reads them to map Item to case 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public NameUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Has no fields, so all NameRemoved values of one TPicture compare and hash alike.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameRemoved : Event<TPicture>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal NameRemoved()
            : base(1)
        {
        }
    }

    /// <summary>
    /// Built only by NewPinUpdated; its Item is read through the tag-2 casts below.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PinUpdated : Event<TPicture>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PinUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal PinUpdated(PinUpdatedEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public PinUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Payload-less like NameRemoved, shared through _unique_PinRemoved.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PinRemoved : Event<TPicture>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal PinRemoved()
            : base(3)
        {
        }
    }

    /// <summary>
    /// Holds the only payload that uses TPicture, so equality of two PictureUpdated values depends
    /// on how PictureUpdatedEvent&lt;TPicture&gt; compares.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PictureUpdated : Event<TPicture>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PictureUpdatedEvent<TPicture> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal PictureUpdated(PictureUpdatedEvent<TPicture> item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public PictureUpdatedEvent<TPicture> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Payload-less; the shared instance sits in _unique_PictureRemoved.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PictureRemoved : Event<TPicture>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal PictureRemoved()
            : base(5)
        {
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<TPicture>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<TPicture>, string>, Unit, string, string, Event<TPicture>>("%+A")).Invoke(this);

    /// <summary>
    /// Routes through the comparer overload using F#'s generic comparer, so both paths order values
    /// identically.
    /// </summary>
    public int CompareTo(Event<TPicture> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An object of another type throws InvalidCastException in the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event<TPicture>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast runs before the null test, so a non-Event argument throws rather than returning
        // 1.
        var other = (Event<TPicture>)obj;
        if (other is null) return 1;
        // With different cases the payloads are never looked at; PinUpdated (2) against
        // NameRemoved (1) gives 1.
        if (_tag != other._tag) return _tag - other._tag;
        // Both tags are equal at this point, so casting this and other to the same nested class
        // cannot fail.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((NameUpdated)this).item, ((NameUpdated)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((PinUpdated)this).item, ((PinUpdated)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((PictureUpdated)this).item, ((PictureUpdated)other).item);
            // Payload-less cases with equal tags are always equal.
            default:
                return 0;
        }
    }

    /// <summary>
    /// For a payload case, the hash mixes the payload's hash with the tag shifted both ways, plus a
    /// fixed constant.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = _tag;
        switch (_tag)
        {
            case 0:
                // With tag 0 the shift term is (0<<6)+(0>>2) = 0, so only the payload hash and the
                // constant count.
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((NameUpdated)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                // With tag 2 the shift term is (2<<6)+(2>>2) = 128+0 = 128, which separates a pin
                // update from a name update whose payloads happen to hash alike.
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((PinUpdated)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((PictureUpdated)this).item) + ((num << 6) + (num >> 2)));
            // Payload-less cases hash to their tag: NameRemoved 1, PinRemoved 3, PictureRemoved 5.
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Sealed so no nested case can replace hashing that Equals relies on.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event<TPicture> obj, IEqualityComparer comp)
    {
        // Values of different cases are never equal, whatever their payloads.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // Payloads are compared with the supplied comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((NameUpdated)this).item, ((NameUpdated)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PinUpdated)this).item, ((PinUpdated)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PictureUpdated)this).item, ((PictureUpdated)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// A null or an object of another type fails the pattern and gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event<TPicture> other && Equals(other, comp);

    public bool Equals(Event<TPicture> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // The plain overload uses F#'s equivalence-relation equality instead of a supplied
                // comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((NameUpdated)this).item, ((NameUpdated)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PinUpdated)this).item, ((PinUpdated)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PictureUpdated)this).item, ((PictureUpdated)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed like GetHashCode, so all cases share the same tag-then-payload test.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event<TPicture> other && Equals(other);
}
