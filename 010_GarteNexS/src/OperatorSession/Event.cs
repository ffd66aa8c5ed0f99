/*
 * Models a session event as an abstract base whose _tag picks one of eight cases, each a nested
 * class carrying one payload in item. Values are built with the NewX factories and told apart by
 * Tag, the IsX properties or a type test, after which Item returns the payload. Equality, hashing
 * and ordering check the tag first and only then hand both payloads to FSharp.Core's generic
 * helpers, casting this to the class the tag names. Only Started uses the Episode type argument
 * and only cases 3 and 4 use Approver; the remaining five payload types take no type argument.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// What happened in an operator's session: it started or ended, and status requests and proposals
/// were made, withdrawn, refused or accepted. State.reducer folds each into the State.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<Episode, Approver> : IEquatable<Event<Episode, Approver>>, IStructuralEquatable, IComparable<Event<Episode, Approver>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers shared by the base constructor calls, the UnionCase attributes and every switch
    /// in this class; they must stay in step, and they also decide sort order, since CompareTo
    /// subtracts them.
    /// </summary>
    public static class Tags
    {
        public const int Started = 0;
        public const int StatusRequested = 1;
        public const int StatusRequestCancelled = 2;
        public const int StatusRequestRefused = 3;
        public const int StatusProposed = 4;
        public const int StatusProposalCancelled = 5;
        public const int StatusProposalAccepted = 6;
        /// <summary>
        /// The largest number, so the difference of any two tags lies between -7 and 7 and cannot
        /// overflow.
        /// </summary>
        public const int Ended = 7;
    }

    /// <summary>
    /// Written only by the base constructor; every cast in the equality, hashing and comparison
    /// switches trusts it to name the runtime case class.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly creates events only through the NewX factories.
    /// DynamicDependency keeps the fields, properties and nested case types of Event&lt;,&gt; alive
    /// under trimming whenever this constructor survives, which the reflection-based %A printing
    /// needs.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Returns _tag for matching against the Tags constants; an Ended event gives 7.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Started is the only case whose payload type takes Episode, so this is where an event carries
    /// the episode value.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event<Episode, Approver> NewStarted(StartedEvent<Episode> item) => new Started(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStarted => _tag == 0;

    /// <summary>
    /// StatusRequestedEvent takes no type argument, so a StatusRequested value carries nothing
    /// typed by Episode or Approver.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event<Episode, Approver> NewStatusRequested(StatusRequestedEvent item) => new StatusRequested(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusRequested => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event<Episode, Approver> NewStatusRequestCancelled(StatusRequestCancelledEvent item) => new StatusRequestCancelled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusRequestCancelled => _tag == 2;

    /// <summary>
    /// One of the two cases whose payload uses Approver; StatusProposed, number 4, is the other.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event<Episode, Approver> NewStatusRequestRefused(StatusRequestRefusedEvent<Approver> item) => new StatusRequestRefused(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusRequestRefused => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event<Episode, Approver> NewStatusProposed(StatusProposedEvent<Approver> item) => new StatusProposed(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusProposed => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event<Episode, Approver> NewStatusProposalCancelled(StatusProposalCancelledEvent item) => new StatusProposalCancelled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusProposalCancelled => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event<Episode, Approver> NewStatusProposalAccepted(StatusProposalAcceptedEvent item) => new StatusProposalAccepted(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusProposalAccepted => _tag == 6;

    /// <summary>
    /// Number 7 puts every Ended after all other events when sorted.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event<Episode, Approver> NewEnded(EndedEvent item) => new Ended(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnded => _tag == 7;

    /// <summary>
    /// Case class for number 0. Every case class here has the same shape: one readonly payload
    /// field, an internal constructor that fixes the tag, and an Item getter.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Started : Event<Episode, Approver>
    {
        /// <summary>
        /// The whole content of a Started event; equality, hashing and ordering between two Started
        /// values look only at this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StartedEvent<Episode> item;

        /// <summary>
        /// Passes 0 to the base so that the tag and the runtime type agree, which every cast in the
        /// switches below relies on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal Started(StartedEvent<Episode> item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// The Field attribute marks this as field 0 of case 0, the case's only field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public StartedEvent<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1; StatusRequestCancelled, StatusProposalCancelled, StatusProposalAccepted and Ended
    /// below have the same shape with other non-generic payloads.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusRequested : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusRequestedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal StatusRequested(StatusRequestedEvent item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public StatusRequestedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusRequestCancelled : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusRequestCancelledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal StatusRequestCancelled(StatusRequestCancelledEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public StatusRequestCancelledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3; its item is typed by Approver.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusRequestRefused : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusRequestRefusedEvent<Approver> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal StatusRequestRefused(StatusRequestRefusedEvent<Approver> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public StatusRequestRefusedEvent<Approver> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 4, the other case whose payload is typed by Approver.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusProposed : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusProposedEvent<Approver> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal StatusProposed(StatusProposedEvent<Approver> item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public StatusProposedEvent<Approver> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusProposalCancelled : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusProposalCancelledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal StatusProposalCancelled(StatusProposalCancelledEvent item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public StatusProposalCancelledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusProposalAccepted : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusProposalAcceptedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal StatusProposalAccepted(StatusProposalAcceptedEvent item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public StatusProposalAcceptedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 7; it holds an EndedEvent, and two Ended values compare by that payload alone.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Ended : Event<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EndedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal Ended(EndedEvent item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public EndedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Supplies the text for the DebuggerDisplay attributes, which nq shows unquoted; it formats
    /// with FSharp.Core's %A printing and the 0.8 width and precision, where ToString uses plain
    /// %+A.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<Episode, Approver>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Invokes the formatter on this value, so the text shows the case name followed by the payload
    /// as that payload prints itself.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<Episode, Approver>, string>, Unit, string, string, Event<Episode, Approver>>("%+A")).Invoke(this);

    /// <summary>
    /// Typed ordering uses FSharp.Core's GenericComparer for the payloads; a null argument flows on
    /// to the three-argument overload and gives 1.
    /// </summary>
    public int CompareTo(Event<Episode, Approver> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for a non-null obj that is not an Event with the same type
    /// arguments; a null obj casts fine and compares as smaller.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event<Episode, Approver>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for any non-null object of another type instead of returning a result.
        var other = (Event<Episode, Approver>)obj;
        if (other is null) return 1;
        // Different cases order by tag difference without touching payloads: Ended (7) against
        // Started (0) gives 7, and StatusRequestRefused (3) against StatusProposed (4) gives -1.
        if (_tag != other._tag) return _tag - other._tag;
        // From here both values share a case, so casting other to this case's class always
        // succeeds, and payloads are ordered by the comparer the caller passed.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((Started)this).item, ((Started)other).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((StatusRequested)this).item, ((StatusRequested)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((StatusRequestCancelled)this).item, ((StatusRequestCancelled)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((StatusRequestRefused)this).item, ((StatusRequestRefused)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((StatusProposed)this).item, ((StatusProposed)other).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((StatusProposalCancelled)this).item, ((StatusProposalCancelled)other).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((StatusProposalAccepted)this).item, ((StatusProposalAccepted)other).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((Ended)this).item, ((Ended)other).item);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Folds the tag into the payload's hash so that equal payloads under different cases tend to
    /// differ. The tag term is (t &lt;&lt; 6) + (t &gt;&gt; 2): StatusRequested (1) adds 64 + 0 =
    /// 64, StatusProposed (4) adds 256 + 1 = 257, Ended (7) adds 448 + 1 = 449. The total with the
    /// fixed constant and the payload hash may pass int range and wraps in an unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        // The tag seeds the hash; no other field is added, since each case holds exactly one
        // payload.
        int num = _tag;
        switch (_tag)
        {
            case 0:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Started)this).item) + ((num << 6) + (num >> 2)));
            case 1:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((StatusRequested)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((StatusRequestCancelled)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((StatusRequestRefused)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((StatusProposed)this).item) + ((num << 6) + (num >> 2)));
            case 5:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((StatusProposalCancelled)this).item) + ((num << 6) + (num >> 2)));
            case 6:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((StatusProposalAccepted)this).item) + ((num << 6) + (num >> 2)));
            case 7:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Ended)this).item) + ((num << 6) + (num >> 2)));
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Hashes through FSharp.Core's GenericEqualityComparer so the plain hash matches Equals(obj,
    /// comp) with that comparer; sealed so case classes cannot change it.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument or a different case gives false at once; payloads are compared with the
    /// supplied comparer only when the tags agree.
    /// </summary>
    public bool Equals(Event<Episode, Approver> obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // The tags match, so both casts name the same case class.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Started)this).item, ((Started)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusRequested)this).item, ((StatusRequested)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusRequestCancelled)this).item, ((StatusRequestCancelled)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusRequestRefused)this).item, ((StatusRequestRefused)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusProposed)this).item, ((StatusProposed)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusProposalCancelled)this).item, ((StatusProposalCancelled)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusProposalAccepted)this).item, ((StatusProposalAccepted)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Ended)this).item, ((Ended)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Non-Event arguments and null fail the pattern and give false rather than throwing, unlike
    /// CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event<Episode, Approver> other && Equals(other, comp);

    /// <summary>
    /// Compares payloads with FSharp.Core's equivalence-relation equality and no comparer;
    /// Equals(object) and IEquatable-based collections use this overload.
    /// </summary>
    public bool Equals(Event<Episode, Approver> obj)
    {
        // Same early exit as the comparer overload: null or a different case is never equal.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Started)this).item, ((Started)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusRequested)this).item, ((StatusRequested)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusRequestCancelled)this).item, ((StatusRequestCancelled)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusRequestRefused)this).item, ((StatusRequestRefused)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusProposed)this).item, ((StatusProposed)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusProposalCancelled)this).item, ((StatusProposalCancelled)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusProposalAccepted)this).item, ((StatusProposalAccepted)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Ended)this).item, ((Ended)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed with GetHashCode() so every case class shares one equality and hash rule; anything
    /// that is not an Event, including null, gives false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event<Episode, Approver> other && Equals(other);
}
