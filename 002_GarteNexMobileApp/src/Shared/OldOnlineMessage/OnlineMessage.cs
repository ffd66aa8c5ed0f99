/*
 * Represents an online message as one of two cases, a received message or a sent one. It gives
 * both the case wrapper and the received-message record structural equality, ordering and hashing
 * through FSharp.Core's generic comparers. Callers build cases only through NewReceived and
 * NewSent, then test them with IsReceived, IsSent or Tag and read the payload from the case's
 * Item. Comparison and equality first match the case tag and then hand off to the payload's own
 * members, so ReceivedOnlineMessage's field-by-field rules decide ties among received messages.
 * ToString and the debugger view format values with FSharp.Core's %A printer.
 */
namespace GarteNex.Mobile.App.Shared.OldOnlineMessage;

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using GarteNex.T.OnlineMessage;

/// <summary>
/// Abstract base whose only subclasses here are Received and Sent; the internal constructor keeps
/// other assemblies from adding further cases.
/// </summary>
[Serializable, RequireQualifiedAccess, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
public abstract class OnlineMessage<Recipient, Address> : IEquatable<OnlineMessage<Recipient, Address>>, IStructuralEquatable, IComparable<OnlineMessage<Recipient, Address>>, IComparable, IStructuralComparable {
  [DebuggerNonUserCode]
  internal OnlineMessage() {
  }
  /// <summary>
  /// Builds the Received case, tag 0; the struct payload is copied into the case's field without
  /// any check.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static OnlineMessage<Recipient, Address> NewReceived(ReceivedOnlineMessage<Recipient, Address> item) {
    return new Received(item);
  }
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Received : OnlineMessage<Recipient, Address> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ReceivedOnlineMessage<Recipient, Address> item;
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public ReceivedOnlineMessage<Recipient, Address> Item {
      [DebuggerNonUserCode] get {
        return item;
      }
    }
    [DebuggerNonUserCode]
    internal Received(ReceivedOnlineMessage<Recipient, Address> item) {
      this.item = item;
    }
  }
  /// <summary>
  /// Builds the Sent case, tag 1; its payload is typed only by Recipient, so Address plays no part
  /// in this case's data.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static OnlineMessage<Recipient, Address> NewSent(SentOnlineMessage<Recipient> item) {
    return new Sent(item);
  }
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Sent : OnlineMessage<Recipient, Address> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SentOnlineMessage<Recipient> item;
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public SentOnlineMessage<Recipient> Item {
      [DebuggerNonUserCode] get {
        return item;
      }
    }
    [DebuggerNonUserCode]
    internal Sent(SentOnlineMessage<Recipient> item) {
      this.item = item;
    }
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsReceived {
    [DebuggerNonUserCode] get {
      return this is Received;
    }
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsSent {
    [DebuggerNonUserCode] get {
      return this is Sent;
    }
  }
  /// <summary>
  /// Derived from the runtime type rather than stored: Sent is 1 and anything else, here Received,
  /// is 0. CompareTo, Equals and GetHashCode all use this same numbering.
  /// </summary>
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    [DebuggerNonUserCode] get {
      return this is Sent ? 1 : 0;
    }
  }
  /// <summary>
  /// Feeds the DebuggerDisplay attribute and uses a different %A format spec from ToString.
  /// </summary>
  [SpecialName, DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OnlineMessage<Recipient, Address>, string>>(new PrintfFormat<FSharpFunc<OnlineMessage<Recipient, Address>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }
  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OnlineMessage<Recipient, Address>, string>>(new PrintfFormat<FSharpFunc<OnlineMessage<Recipient, Address>, string>, Unit, string, string, OnlineMessage<Recipient, Address>>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Orders by case first: a Received against a Sent gives 0 - 1 = -1, so received messages sort
  /// before sent ones, and a null argument gives 1. Same-case pairs hand off to the payload's
  /// comparer-taking CompareTo with FSharp.Core's GenericComparer.
  /// </summary>
  public int CompareTo(OnlineMessage<Recipient, Address> obj)
  {
    if (obj == null)
      return 1;
    int thisTag = this is Sent ? 1 : 0;
    int objTag = obj is Sent ? 1 : 0;
    if (thisTag != objTag)
      return thisTag - objTag;
    IComparer comp = LanguagePrimitives.GenericComparer;
    if (this is Received)
    {
      ReceivedOnlineMessage<Recipient, Address> item = ((Received)this).item;
      ReceivedOnlineMessage<Recipient, Address> item2 = ((Received)obj).item;
      return item.CompareTo((object)item2, comp);
    }
    SentOnlineMessage<Recipient> item3 = ((Sent)this).item;
    SentOnlineMessage<Recipient> item4 = ((Sent)obj).item;
    return item3.CompareTo((object)item4, comp);
  }
  /// <summary>
  /// A null argument casts to null and yields 1; an argument of another type throws
  /// InvalidCastException from the cast.
  /// </summary>
  public int CompareTo(object obj)
  {
    return CompareTo((OnlineMessage<Recipient, Address>)obj);
  }
  /// <summary>
  /// Same ordering as the typed overload, but passes the caller's comparer down to the payload
  /// instead of GenericComparer, so nested comparisons follow it.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    OnlineMessage<Recipient, Address> other = (OnlineMessage<Recipient, Address>)obj;
    if (other == null)
      return 1;
    int thisTag = this is Sent ? 1 : 0;
    int otherTag = other is Sent ? 1 : 0;
    if (thisTag != otherTag)
      return thisTag - otherTag;
    if (this is Received)
    {
      ReceivedOnlineMessage<Recipient, Address> item = ((Received)this).item;
      ReceivedOnlineMessage<Recipient, Address> item2 = ((Received)other).item;
      return item.CompareTo((object)item2, comp);
    }
    SentOnlineMessage<Recipient> item3 = ((Sent)this).item;
    SentOnlineMessage<Recipient> item4 = ((Sent)other).item;
    return item3.CompareTo((object)item4, comp);
  }
  /// <summary>
  /// Seeds with the case tag and adds the payload's hash, a fixed constant and shifted copies of
  /// the seed. For Sent the seed 1 adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64; for Received the seed
  /// 0 adds nothing, so the two cases do not share a seed term.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    int hash;
    if (this is Received)
    {
      hash = 0;
      hash = -1640531527 + (((Received)this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    hash = 1;
    hash = -1640531527 + (((Sent)this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    return hash;
  }
  /// <summary>
  /// Uses FSharp.Core's GenericEqualityComparer, the same default the comparer-taking members
  /// receive from the other GetHashCode paths.
  /// </summary>
  public sealed override int GetHashCode()
  {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Returns false for null or for differing tags before casting, so the casts to Received or Sent
  /// below cannot fail.
  /// </summary>
  public bool Equals(OnlineMessage<Recipient, Address> obj, IEqualityComparer comp)
  {
    if (obj == null)
      return false;
    int thisTag = this is Sent ? 1 : 0;
    int objTag = obj is Sent ? 1 : 0;
    if (thisTag != objTag)
      return false;
    if (this is Received)
    {
      ReceivedOnlineMessage<Recipient, Address> item = ((Received)this).item;
      ReceivedOnlineMessage<Recipient, Address> item2 = ((Received)obj).item;
      return item.Equals(item2, comp);
    }
    SentOnlineMessage<Recipient> item3 = ((Sent)this).item;
    SentOnlineMessage<Recipient> item4 = ((Sent)obj).item;
    return item3.Equals(item4, comp);
  }
  /// <summary>
  /// A null or non-OnlineMessage argument gives false rather than throwing.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    OnlineMessage<Recipient, Address> other = obj as OnlineMessage<Recipient, Address>;
    if (other != null)
      return Equals(other, comp);
    return false;
  }
  /// <summary>
  /// Unlike the comparer overload, this calls the payload's own Equals(T); for
  /// ReceivedOnlineMessage that uses FSharp.Core's ER equality, under which a floating-point NaN
  /// equals itself.
  /// </summary>
  public bool Equals(OnlineMessage<Recipient, Address> obj)
  {
    if (obj == null)
      return false;
    int thisTag = this is Sent ? 1 : 0;
    int objTag = obj is Sent ? 1 : 0;
    if (thisTag != objTag)
      return false;
    if (this is Received)
    {
      ReceivedOnlineMessage<Recipient, Address> item = ((Received)this).item;
      return item.Equals(((Received)obj).item);
    }
    SentOnlineMessage<Recipient> item3 = ((Sent)this).item;
    return item3.Equals(((Sent)obj).item);
  }
  public sealed override bool Equals(object obj)
  {
    OnlineMessage<Recipient, Address> other = obj as OnlineMessage<Recipient, Address>;
    if (other != null)
      return Equals(other);
    return false;
  }
}
/// <summary>
/// Immutable value record of sender, body and receipt time; being a struct it is copied on
/// assignment and is never null, so its Equals and CompareTo have no null branch.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ReceivedOnlineMessage<Recipient, Address> : IEquatable<ReceivedOnlineMessage<Recipient, Address>>, IStructuralEquatable, IComparable<ReceivedOnlineMessage<Recipient, Address>>, IComparable, IStructuralComparable {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly Recipient from;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly ReceivedBody<Address> body;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly DateTimeOffset timeReceived;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public Recipient From {
    [DebuggerNonUserCode] get {
      return from;
    }
  }
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public ReceivedBody<Address> Body {
    [DebuggerNonUserCode] get {
      return body;
    }
  }
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public DateTimeOffset TimeReceived {
    [DebuggerNonUserCode] get {
      return timeReceived;
    }
  }
  /// <summary>
  /// Stores the arguments as given, without validation.
  /// </summary>
  public ReceivedOnlineMessage(Recipient from, ReceivedBody<Address> body, DateTimeOffset timeReceived) {
    this.from = from;
    this.body = body;
    this.timeReceived = timeReceived;
  }
  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReceivedOnlineMessage<Recipient, Address>, string>>(new PrintfFormat<FSharpFunc<ReceivedOnlineMessage<Recipient, Address>, string>, Unit, string, string, ReceivedOnlineMessage<Recipient, Address>>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Lexicographic order: sender first, then body, then receipt time, with each later field
  /// consulted only on a tie. For example, two messages from the same sender with equal bodies
  /// order by the earlier TimeReceived. This overload always uses GenericComparer.
  /// </summary>
  public int CompareTo(ReceivedOnlineMessage<Recipient, Address> obj)
  {
    IComparer comp = LanguagePrimitives.GenericComparer;
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Recipient>(comp, from, obj.from);
    if (result != 0)
      return result;
    result = body.CompareTo((object)obj.body, LanguagePrimitives.GenericComparer);
    if (result != 0)
      return result;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, timeReceived, obj.timeReceived);
  }
  /// <summary>
  /// Unboxes the argument, so null throws NullReferenceException and a value of another type throws
  /// InvalidCastException.
  /// </summary>
  public int CompareTo(object obj)
  {
    return CompareTo((ReceivedOnlineMessage<Recipient, Address>)obj);
  }
  /// <summary>
  /// Same field order as the typed overload, but the caller's comparer is applied to every field,
  /// the body included.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    ReceivedOnlineMessage<Recipient, Address> other = (ReceivedOnlineMessage<Recipient, Address>)obj;
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Recipient>(comp, from, other.from);
    if (result != 0)
      return result;
    result = body.CompareTo((object)other.body, comp);
    if (result != 0)
      return result;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, timeReceived, other.timeReceived);
  }
  /// <summary>
  /// Hashes fields in the reverse of the comparison order: time, then body, then sender. Each step
  /// folds the previous hash in via (hash &lt;&lt; 6) + (hash &gt;&gt; 2), so with hash 0 at the
  /// start the first step adds only the constant and the time hash. Swapping two steps changes the
  /// resulting hash values.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    int hash = 0;
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, timeReceived) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (body.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Recipient>(comp, from) + ((hash << 6) + (hash >> 2)));
    return hash;
  }
  public override int GetHashCode()
  {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Stops at the first unequal field in the order sender, body, time, so the body is never
  /// compared when the senders differ.
  /// </summary>
  public bool Equals(ReceivedOnlineMessage<Recipient, Address> obj, IEqualityComparer comp)
  {
    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Recipient>(comp, from, obj.from))
    {
      if (body.Equals(obj.body, comp))
      {
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, timeReceived, obj.timeReceived);
      }
      return false;
    }
    return false;
  }
  /// <summary>
  /// Null or a boxed value of any other type gives false.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is ReceivedOnlineMessage<Recipient, Address>)
    {
      ReceivedOnlineMessage<Recipient, Address> other = (ReceivedOnlineMessage<Recipient, Address>)obj;
      return Equals(other, comp);
    }
    return false;
  }
  /// <summary>
  /// Uses ER equality on sender and time and the body's comparer-free Equals. This can disagree
  /// with the comparer overload when fields hold NaN values.
  /// </summary>
  public bool Equals(ReceivedOnlineMessage<Recipient, Address> obj)
  {
    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Recipient>(from, obj.from))
    {
      if (body.Equals(obj.body))
      {
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(timeReceived, obj.timeReceived);
      }
      return false;
    }
    return false;
  }
  public override bool Equals(object obj)
  {
    if (obj is ReceivedOnlineMessage<Recipient, Address>)
    {
      ReceivedOnlineMessage<Recipient, Address> other = (ReceivedOnlineMessage<Recipient, Address>)obj;
      return Equals(other);
    }
    return false;
  }
}
