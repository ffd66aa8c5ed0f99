/*
 * Holds an immutable record of a failed invite on a session: a session id, a reason string, a
 * numeric code, a message string and a timestamp, all set once by the constructor. Equality,
 * hashing and ordering all use all five fields, so two events are equal only when every field
 * matches. Ordering checks the fields in declaration order (sessionId, reason, code, sipMessage,
 * then time) and returns at the first difference. ToString uses FSharp.Core's %+A format to print
 * the fields by name.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
#nullable enable
namespace GarteNex.T.PortSipSession {
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [Serializable]
  [Struct]
  public readonly struct InviteFailureEvent : IEquatable<InviteFailureEvent>, IStructuralEquatable, IComparable<InviteFailureEvent>, IComparable, IStructuralComparable {
    /// <summary>
    /// Backing fields are internal and hidden from the debugger view, so outside code reads them
    /// only through the read-only properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;
    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    public int SessionId {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.sessionId;
      }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string reason;
    [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
    public string Reason {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.reason;
      }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int code;
    [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
    public int Code {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.code;
      }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string sipMessage;
    [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
    public string SipMessage {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.sipMessage;
      }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;
    [CompilationMapping(SourceConstructFlags.Field, 4, 4)]
    public DateTimeOffset Time {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.time;
      }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InviteFailureEvent))]
    public InviteFailureEvent(int sessionId, string reason, int code, string sipMessage, DateTimeOffset time) {
      this.sessionId = sessionId;
      this.reason = reason;
      this.code = code;
      this.sipMessage = sipMessage;
      this.time = time;
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InviteFailureEvent, string>>(new PrintfFormat<FSharpFunc<InviteFailureEvent, string>, Unit, string, string, InviteFailureEvent>("%+A")).Invoke(this);
    }
    public int CompareTo(InviteFailureEvent obj) {
      ref InviteFailureEvent local = ref obj;
      int num;
      int num2 = this.sessionId;
      int num3 = local.sessionId;
      // Takes the sign of the difference without subtracting the ints, so comparing int.MinValue
      // with int.MaxValue cannot overflow. For example, 3 against 7 gives 0 - 1 = -1.
      num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      int num4 = 0;
      // This is an ordinal comparison, so order follows char codes and not culture, and a null
      // reason sorts before any non-null one. The result may be any negative or positive number,
      // not only -1 or 1.
      num4 = string.CompareOrdinal(this.reason, local.reason);
      if (num4 < 0) {
        return num4;
      }
      if (num4 > 0) {
        return num4;
      }
      int num5;
      int num6 = this.code;
      int num7 = local.code;
      num5 = ((num6 > num7) ? 1 : 0) - ((num6 < num7) ? 1 : 0);
      if (num5 < 0) {
        return num5;
      }
      if (num5 > 0) {
        return num5;
      }
      int num8 = 0;
      num8 = string.CompareOrdinal(this.sipMessage, local.sipMessage);
      if (num8 < 0) {
        return num8;
      }
      if (num8 > 0) {
        return num8;
      }
      // Time decides only when the first four fields tie, and it is compared through FSharp.Core's
      // generic comparer.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, local.time);
    }
    public int CompareTo(object obj) {
      // Unboxing throws when obj is null or of another type.
      return this.CompareTo((InviteFailureEvent)obj);
    }
    /// <summary>
    /// Uses the same field order as CompareTo above, but the caller's comparer is used for time
    /// only. The cast throws on null or on a value of a foreign type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      InviteFailureEvent inviteFailureEvent = (InviteFailureEvent)obj;
      ref InviteFailureEvent local = ref inviteFailureEvent;
      int num;
      int num2 = this.sessionId;
      int num3 = local.sessionId;
      num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      int num4 = 0;
      num4 = string.CompareOrdinal(this.reason, local.reason);
      if (num4 < 0) {
        return num4;
      }
      if (num4 > 0) {
        return num4;
      }
      int num5;
      int num6 = this.code;
      int num7 = local.code;
      num5 = ((num6 > num7) ? 1 : 0) - ((num6 < num7) ? 1 : 0);
      if (num5 < 0) {
        return num5;
      }
      if (num5 > 0) {
        return num5;
      }
      int num8 = 0;
      num8 = string.CompareOrdinal(this.sipMessage, local.sipMessage);
      if (num8 < 0) {
        return num8;
      }
      if (num8 > 0) {
        return num8;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, local.time);
    }
    public int GetHashCode(IEqualityComparer comp) {
      int num = 0;
      // Folds the fields in reverse order, time first and sessionId last. Each step adds the
      // field's hash and a shifted copy of the running value (num << 6 plus num >> 2) to a fixed
      // constant. Starting from 0, the first step's shift term is 0. Only time uses comp, and a
      // null string contributes 0.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
      string text = this.sipMessage;
      num = -1640531527 + (((object)text == null) ? 0 : ((object)text).GetHashCode()) + ((num << 6) + (num >> 2));
      num = -1640531527 + (this.code + ((num << 6) + (num >> 2)));
      string text2 = this.reason;
      num = -1640531527 + (((object)text2 == null) ? 0 : ((object)text2).GetHashCode()) + ((num << 6) + (num >> 2));
      num = -1640531527 + (this.sessionId + ((num << 6) + (num >> 2)));
      return num;
    }
    public override int GetHashCode() {
      // The default hash passes FSharp.Core's generic equality comparer, so it agrees with the
      // field rules of GetHashCode(comp).
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(InviteFailureEvent obj, IEqualityComparer comp) {
      ref InviteFailureEvent local = ref obj;
      // The strings use ordinal string.Equals whatever comp is, and only time goes through comp.
      // The && chain stops at the first mismatch.
      return this.sessionId == local.sessionId && string.Equals(this.reason, local.reason) && this.code == local.code && string.Equals(this.sipMessage, local.sipMessage) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, local.time);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
      object a = obj;
      // Returns false for null or any other type instead of throwing, unlike CompareTo(object).
      return a is InviteFailureEvent && this.Equals((InviteFailureEvent)obj, comp);
    }
    public bool Equals(InviteFailureEvent obj) {
      ref InviteFailureEvent local = ref obj;
      // Matches the comparer overload, except that time uses FSharp.Core's built-in generic
      // equality and not a passed comparer.
      return this.sessionId == local.sessionId && string.Equals(this.reason, local.reason) && this.code == local.code && string.Equals(this.sipMessage, local.sipMessage) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, local.time);
    }
    public override bool Equals(object obj) {
      object a = obj;
      // Returns false for a null or foreign object and otherwise defers to the typed Equals.
      return a is InviteFailureEvent && this.Equals((InviteFailureEvent)obj);
    }
  }
}
#nullable restore
