/*
 * Models the four changes that can be made to an operator as a closed set of subclasses, each
 * marked by an integer tag from 0 to 3. Cases 0 and 2 carry a SipAccountInfo or ErcInfo payload.
 * Cases 1 and 3 carry nothing, and each is served as one shared instance. Comparison, hashing and
 * equality switch on the tag first and read payloads only when both sides share a case that has a
 * payload, leaving the rest to the payload types' own members.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Operator;

/// <summary>
/// A change to an operator's SIP account or response centre; StateModule.reducer applies it.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant equals the number the matching subclass passes to the base constructor, and
    /// code that switches on Tag relies on the two staying in step.
    /// </summary>
    public static class Tags
    {
        public const int SipAccountInfoUpdated = 0;
        public const int SipAccountInfoRemoved = 1;
        public const int ErcInfoUpdated = 2;
        public const int ErcInfoRemoved = 3;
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
    /// Allocates a new case on each call, so two results with equal payloads are Equals but not the
    /// same reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewSipAccountInfoUpdated(SipAccountInfo item) => new SipAccountInfoUpdated(item);

    /// <summary>
    /// Created once when the type initialises. NewSipAccountInfoRemoved and
    /// get_SipAccountInfoRemoved both hand out this one instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event _unique_SipAccountInfoRemoved = new SipAccountInfoRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewSipAccountInfoRemoved() => _unique_SipAccountInfoRemoved;

    // F# reflection, and so the JSON converter, reads a case without fields through get_<Case>.
    public static Event get_SipAccountInfoRemoved() => _unique_SipAccountInfoRemoved;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewErcInfoUpdated(ErcInfo item) => new ErcInfoUpdated(item);

    /// <summary>
    /// The shared instance for tag 3, returned by both NewErcInfoRemoved and get_ErcInfoRemoved.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Event _unique_ErcInfoRemoved = new ErcInfoRemoved();

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewErcInfoRemoved() => _unique_ErcInfoRemoved;

    public static Event get_ErcInfoRemoved() => _unique_ErcInfoRemoved;

    /// <summary>
    /// Case 0: the operator's SIP account was set to Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SipAccountInfoUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SipAccountInfo item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal SipAccountInfoUpdated(SipAccountInfo item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public SipAccountInfo Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1 has no payload. Its constructor is internal, so code outside the assembly obtains the
    /// shared instance through NewSipAccountInfoRemoved.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SipAccountInfoRemoved : Event
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal SipAccountInfoRemoved()
            : base(1)
        {
        }
    }

    /// <summary>
    /// Case 2: the operator's response centre was set to Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ErcInfoUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ErcInfo item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ErcInfoUpdated(ErcInfo item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public ErcInfo Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3 has no payload. StateModule.reducer reaches it through its fallback arm, which clears
    /// the response centre and keeps the SIP account.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ErcInfoRemoved : Event
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ErcInfoRemoved()
            : base(3)
        {
        }
    }

    /// <summary>
    /// Feeds the DebuggerDisplay attributes on this type and its cases. The nq flag shows the
    /// string without surrounding quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    public int CompareTo(Event obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event argument throws InvalidCastException. Null passes the cast and is handled in the
    /// next overload.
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
        // Tags span 0 to 3, so the difference lies in -3..3 and cannot overflow. For example,
        // ErcInfoUpdated (2) against SipAccountInfoRemoved (1) gives 1.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // Both sides share tag 0 here, so both casts succeed.
                var a = (SipAccountInfoUpdated)this;
                var b = (SipAccountInfoUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (ErcInfoUpdated)this;
                var b = (ErcInfoUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Tags 1 and 3 have no fields, so two values of the same such case always tie.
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
                var a = (SipAccountInfoUpdated)this;
                // Seed 0 makes the shift term 0, so the hash is the constant plus the
                // SipAccountInfo hash.
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (ErcInfoUpdated)this;
                // Seeding with the tag adds (2 << 6) + (2 >> 2) = 128 before the payload hash and
                // the constant, which offsets this case's values from case 0's.
                num = 2;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Cases without fields hash to their tag, so SipAccountInfoRemoved gives 1 and
                // ErcInfoRemoved gives 3.
                return _tag;
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event obj, IEqualityComparer comp)
    {
        // A null or a different case is unequal before any payload is read, and this check also
        // guards the casts below.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((SipAccountInfoUpdated)this).item, ((SipAccountInfoUpdated)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((ErcInfoUpdated)this).item, ((ErcInfoUpdated)obj).item);
            default:
                // The same payload-free case is on both sides, so the two are equal whatever their
                // instances.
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
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((SipAccountInfoUpdated)this).item, ((SipAccountInfoUpdated)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((ErcInfoUpdated)this).item, ((ErcInfoUpdated)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed, as GetHashCode is, so no case class can override one without the other and the two
    /// keep matching.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event other && Equals(other);
}
