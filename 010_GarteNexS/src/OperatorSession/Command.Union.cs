/*
 * Models a command as an abstract base whose _tag field selects one of eight cases, each a nested
 * subclass holding a single payload in item. Callers build values through the NewX factories, then
 * tell cases apart by Tag, the IsX properties or a type test, and read the payload through the
 * case class's Item. Equality, hashing and ordering look at _tag first and then pass the two
 * payloads to FSharp.Core's generic helpers, so two commands match only when both case and payload
 * match. Every switch casts this to the class named by _tag, which holds because each case
 * constructor passes its own fixed number to the base.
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
/// What may be asked of an operator's session. Command.execute checks each against the State and
/// answers with the events it causes or an ExecutionError.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command<Episode, Approver> : IEquatable<Command<Episode, Approver>>, IStructuralEquatable, IComparable<Command<Episode, Approver>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Numbers each case. The same values are passed by the case constructors to the base, written
    /// in the UnionCase attributes and matched in every switch below, so renumbering a case means
    /// changing all of these together. They also set the sort order, because CompareTo ranks
    /// different cases by subtracting these numbers.
    /// </summary>
    public static class Tags
    {
        public const int Ensure = 0;
        public const int RequestStatus = 1;
        public const int CancelStatusRequest = 2;
        public const int RefuseStatusRequest = 3;
        public const int ProposeStatus = 4;
        public const int CancelStatusProposal = 5;
        public const int AcceptStatusProposal = 6;
        /// <summary>
        /// Highest number; with the lowest at 0, any difference of two tags lies between -7 and 7.
        /// </summary>
        public const int End = 7;
    }

    /// <summary>
    /// Set once by the base constructor and never changed afterwards; it alone decides which case
    /// class every cast in the equality, hashing and comparison methods assumes.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly gets a value only from the NewX factories.
    /// DynamicDependency asks the trimmer to keep the fields, properties and nested case types of
    /// Command&lt;,&gt; whenever this constructor is kept, so printing by reflection still finds
    /// them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Exposes _tag for matching against the Tags constants; a RefuseStatusRequest value, for
    /// instance, gives 3.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Wraps the payload in the Ensure case. EnsureCommand is a readonly struct, so it is stored by
    /// value and later changes to the caller's variable cannot reach it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command<Episode, Approver> NewEnsure(EnsureCommand<Episode> item) => new Ensure(item);

    /// <summary>
    /// True exactly when the value was built as Ensure, since only the Ensure constructor passes 0;
    /// this gives the same answer as a type test against the Ensure case class.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnsure => _tag == 0;

    /// <summary>
    /// Each factory stores its argument unchanged; no factory checks the payload, so whatever is
    /// passed in is what equality and ordering later see.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command<Episode, Approver> NewRequestStatus(RequestStatusCommand<Episode> item) => new RequestStatus(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRequestStatus => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command<Episode, Approver> NewCancelStatusRequest(CancelStatusRequestCommand<Episode> item) => new CancelStatusRequest(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCancelStatusRequest => _tag == 2;

    /// <summary>
    /// Refusing a request and proposing a status (number 4) take the only payload types that also
    /// use Approver; every case payload uses Episode.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command<Episode, Approver> NewRefuseStatusRequest(RefuseStatusRequestCommand<Episode, Approver> item) => new RefuseStatusRequest(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRefuseStatusRequest => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command<Episode, Approver> NewProposeStatus(ProposeStatusCommand<Episode, Approver> item) => new ProposeStatus(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProposeStatus => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command<Episode, Approver> NewCancelStatusProposal(CancelStatusProposalCommand<Episode> item) => new CancelStatusProposal(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCancelStatusProposal => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Command<Episode, Approver> NewAcceptStatusProposal(AcceptStatusProposalCommand<Episode> item) => new AcceptStatusProposal(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAcceptStatusProposal => _tag == 6;

    /// <summary>
    /// Last case; its number 7 places every End after all other commands under CompareTo.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Command<Episode, Approver> NewEnd(EndCommand<Episode> item) => new End(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnd => _tag == 7;

    /// <summary>
    /// Case class for number 0. Every case class below follows the same pattern: a single readonly
    /// payload field, set by an internal constructor and read through Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Ensure : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EnsureCommand<Episode> item;

        /// <summary>
        /// Passes 0 to the base so that _tag and the runtime type agree, which the casts in the
        /// switch statements depend on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal Ensure(EnsureCommand<Episode> item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// The Field attribute records case 0, field 0: the payload is this case's first and only
        /// field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public EnsureCommand<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1; apart from its number and payload type it matches Ensure member for member.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RequestStatus : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RequestStatusCommand<Episode> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal RequestStatus(RequestStatusCommand<Episode> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public RequestStatusCommand<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CancelStatusRequest : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CancelStatusRequestCommand<Episode> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal CancelStatusRequest(CancelStatusRequestCommand<Episode> item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public CancelStatusRequestCommand<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3 holds the two-parameter payload, so the Approver type argument of Command reaches its
    /// item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RefuseStatusRequest : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RefuseStatusRequestCommand<Episode, Approver> item;

        /// <summary>
        /// Fixes the tag at 3, the value in Tags.RefuseStatusRequest.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal RefuseStatusRequest(RefuseStatusRequestCommand<Episode, Approver> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public RefuseStatusRequestCommand<Episode, Approver> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ProposeStatus : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ProposeStatusCommand<Episode, Approver> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal ProposeStatus(ProposeStatusCommand<Episode, Approver> item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public ProposeStatusCommand<Episode, Approver> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CancelStatusProposal : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CancelStatusProposalCommand<Episode> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal CancelStatusProposal(CancelStatusProposalCommand<Episode> item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public CancelStatusProposalCommand<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 6; its payload type takes Episode only, even though the proposal it accepts came from a
    /// case that also takes Approver.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AcceptStatusProposal : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AcceptStatusProposalCommand<Episode> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal AcceptStatusProposal(AcceptStatusProposalCommand<Episode> item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public AcceptStatusProposalCommand<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 7; like the others it adds nothing beyond its payload, so comparing two End values
    /// reduces to comparing their EndCommand payloads.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class End : Command<Episode, Approver>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EndCommand<Episode> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal End(EndCommand<Episode> item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public EndCommand<Episode> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on each case class; the nq flag shows
    /// the returned string without quotes. It formats through FSharp.Core's structured %A printing
    /// and differs from ToString only in the 0.8 width and precision.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Episode, Approver>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Builds the text by invoking the formatter with this value, so the output names the case and
    /// shows its payload through that payload's own printing.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Episode, Approver>, string>, Unit, string, string, Command<Episode, Approver>>("%+A")).Invoke(this);

    /// <summary>
    /// Orders payloads with FSharp.Core's GenericComparer; a null argument is upcast, reaches the
    /// null check in the three-argument overload and yields 1.
    /// </summary>
    public int CompareTo(Command<Episode, Approver> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException when obj is neither null nor a Command with the same
    /// type arguments; a null obj passes the cast and ends up as the smaller value.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command<Episode, Approver>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Same cast: a non-null object of any other type throws here rather than producing a
        // result.
        var other = (Command<Episode, Approver>)obj;
        if (other is null) return 1;
        // Different cases compare by tag difference alone, without looking at payloads;
        // ProposeStatus (4) against CancelStatusRequest (2) gives 2, so the proposal sorts later.
        // Tags stay within 0–7, so the subtraction cannot overflow.
        if (_tag != other._tag) return _tag - other._tag;
        // Both sides now share a case, so casting other to this case's class cannot fail. Payloads
        // are compared with the comparer passed in, so the caller decides how nested values order.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((Ensure)this).item, ((Ensure)other).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RequestStatus)this).item, ((RequestStatus)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((CancelStatusRequest)this).item, ((CancelStatusRequest)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RefuseStatusRequest)this).item, ((RefuseStatusRequest)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((ProposeStatus)this).item, ((ProposeStatus)other).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((CancelStatusProposal)this).item, ((CancelStatusProposal)other).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AcceptStatusProposal)this).item, ((AcceptStatusProposal)other).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((End)this).item, ((End)other).item);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Mixes the case number into the payload's hash so that equal payloads under different cases
    /// usually hash apart. For tag t the added term is (t &lt;&lt; 6) + (t &gt;&gt; 2):
    /// RefuseStatusRequest (3) adds 192 + 0 = 192, AcceptStatusProposal (6) adds 384 + 1 = 385,
    /// Ensure (0) adds 0. Adding the fixed constant and the payload hash can pass int range; in an
    /// unchecked context it wraps.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        // The tag is the only seed; nothing else is folded in, because each case has exactly one
        // field.
        int num = _tag;
        switch (_tag)
        {
            case 0:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Ensure)this).item) + ((num << 6) + (num >> 2)));
            case 1:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RequestStatus)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((CancelStatusRequest)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RefuseStatusRequest)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((ProposeStatus)this).item) + ((num << 6) + (num >> 2)));
            case 5:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((CancelStatusProposal)this).item) + ((num << 6) + (num >> 2)));
            case 6:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AcceptStatusProposal)this).item) + ((num << 6) + (num >> 2)));
            case 7:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((End)this).item) + ((num << 6) + (num >> 2)));
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Uses FSharp.Core's GenericEqualityComparer, so the plain hash agrees with Equals(obj, comp)
    /// given that comparer; being sealed, no case class can break that pairing.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null or a different case is never equal; payloads are compared with the given comparer only
    /// after the tags match.
    /// </summary>
    public bool Equals(Command<Episode, Approver> obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // The tags already match, so both casts target the same case class.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Ensure)this).item, ((Ensure)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RequestStatus)this).item, ((RequestStatus)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CancelStatusRequest)this).item, ((CancelStatusRequest)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RefuseStatusRequest)this).item, ((RefuseStatusRequest)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((ProposeStatus)this).item, ((ProposeStatus)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CancelStatusProposal)this).item, ((CancelStatusProposal)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AcceptStatusProposal)this).item, ((AcceptStatusProposal)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((End)this).item, ((End)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// A null obj or one of another type fails the pattern and gives false instead of throwing,
    /// unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command<Episode, Approver> other && Equals(other, comp);

    /// <summary>
    /// Takes no comparer and compares payloads with FSharp.Core's equivalence-relation equality;
    /// Equals(object) and collections that use IEquatable go through this overload.
    /// </summary>
    public bool Equals(Command<Episode, Approver> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Ensure)this).item, ((Ensure)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RequestStatus)this).item, ((RequestStatus)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CancelStatusRequest)this).item, ((CancelStatusRequest)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RefuseStatusRequest)this).item, ((RefuseStatusRequest)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((ProposeStatus)this).item, ((ProposeStatus)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CancelStatusProposal)this).item, ((CancelStatusProposal)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AcceptStatusProposal)this).item, ((AcceptStatusProposal)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((End)this).item, ((End)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed together with GetHashCode() so every case class shares one equality and hash rule;
    /// any argument that is not a Command, null included, gives false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Command<Episode, Approver> other && Equals(other);
}
