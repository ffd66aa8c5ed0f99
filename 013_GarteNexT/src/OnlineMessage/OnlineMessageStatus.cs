/*
 * Models a message's delivery state as a closed three-way union. The abstract base stores an
 * integer tag, and each nested subclass, Sent, Delivered or Read, holds its own payload and passes
 * its fixed tag to the base constructor. Callers build values through the NewSent, NewDelivered
 * and NewRead factories, test the case with Tag or the Is properties, and reach the payload by
 * casting to the subclass and reading Item. Equality, hashing and ordering first split on the tag,
 * then compare the payloads of matching cases through F#'s generic LanguagePrimitives helpers.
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
/// How far a sent message has got; each later status keeps the one before it.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class OnlineMessageStatus : IEquatable<OnlineMessageStatus>, IStructuralEquatable, IComparable<OnlineMessageStatus>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers for switching on Tag. Each must equal the value its subclass constructor passes
    /// to base and the literal that the Is properties and the switches below test.
    /// </summary>
    public static class Tags
    {
        public const int Sent = 0;
        public const int Delivered = 1;
        public const int Read = 2;
    }

    /// <summary>
    /// Set once by a subclass constructor and never changed; it alone decides which subclass this
    /// object is, so every cast keyed on it below is exact.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly can only get instances through the New factories and
    /// cannot add cases.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessageStatus))]
    [DebuggerNonUserCode]
    internal OnlineMessageStatus(int _tag)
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
    /// Returns an object whose Tag is 0; its payload is read back through Sent.Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static OnlineMessageStatus NewSent(SentOnlineMessageStatus item) => new Sent(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSent
    {
        [DebuggerNonUserCode] get => Tag == 0;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static OnlineMessageStatus NewDelivered(DeliveredOnlineMessageStatus item) => new Delivered(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDelivered
    {
        [DebuggerNonUserCode] get => Tag == 1;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static OnlineMessageStatus NewRead(ReadOnlineMessageStatus item) => new Read(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRead
    {
        [DebuggerNonUserCode] get => Tag == 2;
    }

    /// <summary>
    /// Holds the payload for tag 0; its constructor is internal, so NewSent is the public way to
    /// create one.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Sent : OnlineMessageStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SentOnlineMessageStatus item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessageStatus))]
        [DebuggerNonUserCode]
        internal Sent(SentOnlineMessageStatus item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public SentOnlineMessageStatus Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Delivered : OnlineMessageStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DeliveredOnlineMessageStatus item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessageStatus))]
        [DebuggerNonUserCode]
        internal Delivered(DeliveredOnlineMessageStatus item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public DeliveredOnlineMessageStatus Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Read : OnlineMessageStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReadOnlineMessageStatus item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessageStatus))]
        [DebuggerNonUserCode]
        internal Read(ReadOnlineMessageStatus item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public ReadOnlineMessageStatus Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute, formatting the value with F#'s %A structured printer so
    /// the debugger shows the case name and payload.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OnlineMessageStatus, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OnlineMessageStatus, string>, Unit, string, string, OnlineMessageStatus>("%+A")).Invoke(this);

    public int CompareTo(OnlineMessageStatus obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts obj, so an object of another type throws InvalidCastException; a null passes through
    /// and compares as the summary below describes.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OnlineMessageStatus)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (OnlineMessageStatus)obj;
        if (other is null) return 1;
        // Different cases order by tag alone, without looking at payloads. The result is the raw
        // difference, e.g. Read against Sent gives 2 - 0 = 2, so callers must test only its sign.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // The tags are equal here, so other is certainly a Sent too and this cast cannot
                // fail.
                var a = (Sent)this;
                var b = (Sent)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (Delivered)this;
                var b = (Delivered)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (Read)this;
                var b = (Read)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Only reached for a tag outside 0 to 2, which none of the constructors here set.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Mixes the tag into the payload hash so that equal payloads in different cases hash apart:
    /// with num seeded by the tag, the result is -1640531527 + h + (num &lt;&lt; 6) + (num &gt;&gt;
    /// 2).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (Sent)this;
                num = 0;
                // With num = 0 the shift terms add nothing, giving h - 1640531527 for payload hash
                // h.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Delivered)this;
                num = 1;
                // With num = 1, (1 << 6) + (1 >> 2) = 64 + 0, so the result is h - 1640531527 +
                // 64.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (Read)this;
                num = 2;
                // With num = 2, (2 << 6) + (2 >> 2) = 128 + 0, so the result is h - 1640531527 +
                // 128.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Not reached for the tags the constructors set; the tag itself would serve as the
                // hash.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so every case hashes through the tag switch above using the F# generic equality
    /// comparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(OnlineMessageStatus obj, IEqualityComparer comp)
    {
        // A null or a different case is unequal before any payload is looked at, which also makes
        // the casts in the switch exact.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Sent)this).item, ((Sent)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Delivered)this).item, ((Delivered)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Read)this).item, ((Read)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns false, not an exception, for null or any object that is not an OnlineMessageStatus.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is OnlineMessageStatus other && Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality on payloads, where NaN equals itself, keeping this
    /// consistent with GetHashCode; the comparer overload above leaves that choice to comp.
    /// </summary>
    public bool Equals(OnlineMessageStatus obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Sent)this).item, ((Sent)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Delivered)this).item, ((Delivered)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Read)this).item, ((Read)obj).item);
            default:
                return true;
        }
    }

    public sealed override bool Equals(object obj) => obj is OnlineMessageStatus other && Equals(other);
}
