/*
 * Two-case union of an old-format message. Received carries a ReceivedOnlineMessage using both
 * type parameters; Sent carries a SentOnlineMessage using only TInformation. Each nested case
 * fixes _tag at 0 or 1 through the base constructor and is built through NewReceived or NewSent.
 * Equality, hashing and ordering check _tag first, then cast both sides to the matching case and
 * compare or hash its single item with FSharp.Core's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessageOld;

/// <summary>
/// An old-format chat message, received or sent.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class OnlineMessage<TInformation, TBody> : IEquatable<OnlineMessage<TInformation, TBody>>, IStructuralEquatable, IComparable<OnlineMessage<TInformation, TBody>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// CompareTo checks tags first, so every Received (0) sorts before every Sent (1).
    /// </summary>
    public static class Tags
    {
        public const int Received = 0;
        public const int Sent = 1;
    }

    /// <summary>
    /// Set once by the case constructor; the switches below use it to decide which subclass cast is
    /// valid, so tag and class must agree.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,>))]
    [DebuggerNonUserCode]
    internal OnlineMessage(int _tag)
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
    /// Both factories return the base type; callers read Tag or type-test against Received and Sent
    /// to reach Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static OnlineMessage<TInformation, TBody> NewReceived(ReceivedOnlineMessage<TInformation, TBody> item) => new Received(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static OnlineMessage<TInformation, TBody> NewSent(SentOnlineMessage<TInformation> item) => new Sent(item);

    /// <summary>
    /// Tag 0 case; its payload uses both type parameters and is exposed read-only through Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Received : OnlineMessage<TInformation, TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReceivedOnlineMessage<TInformation, TBody> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,>))]
        [DebuggerNonUserCode]
        internal Received(ReceivedOnlineMessage<TInformation, TBody> item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public ReceivedOnlineMessage<TInformation, TBody> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Tag 1 case; its payload depends only on TInformation.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Sent : OnlineMessage<TInformation, TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SentOnlineMessage<TInformation> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,>))]
        [DebuggerNonUserCode]
        internal Sent(SentOnlineMessage<TInformation> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public SentOnlineMessage<TInformation> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class and its cases, rendering with F# structured
    /// formatting.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OnlineMessage<TInformation, TBody>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OnlineMessage<TInformation, TBody>, string>, Unit, string, string, OnlineMessage<TInformation, TBody>>("%+A")).Invoke(this);

    public int CompareTo(OnlineMessage<TInformation, TBody> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts obj: another type throws InvalidCastException, while null passes and gets 1 from the
    /// null check below.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OnlineMessage<TInformation, TBody>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (OnlineMessage<TInformation, TBody>)obj;
        if (other is null) return 1;
        // Received against Sent gives 0 - 1 = -1, so the case decides the order before any payload
        // is compared.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // The equal-tag check above guarantees both sides are Received here, so these
                // casts cannot fail.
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
            default:
                // Reached only for a tag other than 0 or 1, which neither case constructor
                // produces; such values compare as 0.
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
                // For tag 0 the shift term (0 << 6) + (0 >> 2) is 0, so the hash is -1640531527
                // plus the payload's hash under comp.
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Sent)this;
                // For tag 1 the shift term is 64 + 0 = 64, so a Sent hash is 64 above a Received
                // hash whose payload hashes the same.
                num = 1;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Any other tag hashes to itself, in line with the default branches of Equals and
                // CompareTo.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed so the cases cannot redefine hashing apart from Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(OnlineMessage<TInformation, TBody> obj, IEqualityComparer comp)
    {
        // Null or a different case is unequal before any cast, so the switch only ever casts
        // matching subclasses.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Received)this).item, ((Received)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Sent)this).item, ((Sent)obj).item);
            default:
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is OnlineMessage<TInformation, TBody> other && Equals(other, comp);

    /// <summary>
    /// Takes no comparer; each payload goes through FSharp.Core's default generic equality.
    /// </summary>
    public bool Equals(OnlineMessage<TInformation, TBody> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Received)this).item, ((Received)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Sent)this).item, ((Sent)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Null or another type gives false; otherwise this defers to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is OnlineMessage<TInformation, TBody> other && Equals(other);
}
