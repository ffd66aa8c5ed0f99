/*
 * Defines five immutable event values for conversation-status access and search access. Each is a
 * readonly struct that holds a DateTimeOffset, and the updated-access event also holds a Range.
 * Every struct gets value semantics from the F# core library: equality, ordering and hashing go
 * field by field through LanguagePrimitives, and ToString prints the fields with the %+A format.
 * The overloads that take a comparer let outer F# structural collections push their own comparer
 * down to each field, while the plain overloads use the default generic comparer. The structs
 * share no state and need no call order, since a value is fixed once its constructor runs.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform;
using GarteNex.Shared;

namespace GarteNex.T.Access {
  /// <summary>
  /// Holds only the moment of the event, so two instances are equal, ordered and hashed purely by
  /// that time.
  /// </summary>
  [System.Serializable]
  public readonly struct MineConversationStatusesAccessRemovedEvent: System.IEquatable<MineConversationStatusesAccessRemovedEvent>, System.Collections.IStructuralEquatable, System.IComparable<MineConversationStatusesAccessRemovedEvent>, System.IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// An internal readonly field behind a get-only property, so code outside the assembly can read
    /// the time, and only the constructor ever sets it.
    /// </summary>
    internal readonly System.DateTimeOffset time;
    public System.DateTimeOffset Time => time;
    /// <summary>
    /// Tells the trimmer to keep this type's fields and properties whenever the constructor is
    /// kept, because the %+A printer in ToString reads them through reflection.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(MineConversationStatusesAccessRemovedEvent))]
    public MineConversationStatusesAccessRemovedEvent(System.DateTimeOffset time) {
      this.time = time;
    }
    /// <summary>
    /// Builds a fresh F# printf formatter for %+A on every call and applies it to this value, which
    /// prints the struct with its field names.
    /// </summary>
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MineConversationStatusesAccessRemovedEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<MineConversationStatusesAccessRemovedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, MineConversationStatusesAccessRemovedEvent>("%+A")).Invoke(this);
    public int CompareTo(MineConversationStatusesAccessRemovedEvent obj) {
      // Returns negative, zero or positive as this time is earlier than, equal to or later than
      // the other's; for example, 09:00 against 10:00 with the same offset gives a negative
      // result.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.time, obj.time);
    }
    /// <summary>
    /// Unboxes with no type check, so a null argument throws NullReferenceException and a value of
    /// another type throws InvalidCastException, whereas Equals(object) returns false in those
    /// cases.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MineConversationStatusesAccessRemovedEvent)obj);
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      // Called when an enclosing F# structure compares its elements with a custom comparer; the
      // cast fails the same way as in CompareTo(object).
      var other = (MineConversationStatusesAccessRemovedEvent)obj;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        int hash = 0;
        // Mixes the field hash into a running value that starts at 0, where both shift terms are
        // 0, so the result is -1640531527 plus the time's hash; a time hash of 100 gives
        // -1640531427, and any overflow wraps silently inside the unchecked block.
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
    }
    /// <summary>
    /// Routes through the generic equality comparer, so the parameterless hash matches
    /// GetHashCode(comp) for that comparer and stays consistent with Equals.
    /// </summary>
    public override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(MineConversationStatusesAccessRemovedEvent obj, System.Collections.IEqualityComparer comp) {
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, obj.time);
    }
    /// <summary>
    /// Returns false for null or for any other type, including the other time-only events here that
    /// hold the same time.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (obj is MineConversationStatusesAccessRemovedEvent item) {
        return Equals(item, comp);
      }
      else
        return false;
    }
    public bool Equals(MineConversationStatusesAccessRemovedEvent obj) {
      // Uses the equivalence-relation form of F# generic equality, the form IEquatable<T> expects,
      // so a value always equals itself when used as a dictionary key or set element.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, obj.time);
    }
    public override bool Equals(object obj) {
      if (obj is MineConversationStatusesAccessRemovedEvent item) {
        return Equals(item);
      }
      else
        return false;
    }
  }

  /// <summary>
  /// Holds a Range beside the time; both fields take part in equality, hashing and ordering, and
  /// the range is always checked before the time.
  /// </summary>
  [System.Serializable]
  public readonly struct AnyConversationStatusesAccessUpdatedEvent: System.IEquatable<AnyConversationStatusesAccessUpdatedEvent>, System.Collections.IStructuralEquatable, System.IComparable<AnyConversationStatusesAccessUpdatedEvent>, System.IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// Range's own CompareTo, Equals and GetHashCode overloads are called directly, so its behavior
    /// decides how events with different ranges order, match and hash.
    /// </summary>
    internal readonly Range range;
    public Range Range => range;
    internal readonly System.DateTimeOffset time;
    public System.DateTimeOffset Time => time;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(AnyConversationStatusesAccessUpdatedEvent))]
    public AnyConversationStatusesAccessUpdatedEvent(Range range,System.DateTimeOffset time) {
      this.range = range;
      this.time = time;
    }
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnyConversationStatusesAccessUpdatedEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<AnyConversationStatusesAccessUpdatedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, AnyConversationStatusesAccessUpdatedEvent>("%+A")).Invoke(this);
    public int CompareTo(AnyConversationStatusesAccessUpdatedEvent obj) {
      // Orders by range first and looks at the time only on a tie: equal ranges with times 09:00
      // and 10:00 give a negative result, while differing ranges decide the result whatever the
      // times are.
      int result = this.range.CompareTo((object)obj.range, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
      if (result != 0)
        return result;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.time, obj.time);
    }
    /// <summary>
    /// Throws on null or on a foreign type, like the other untyped CompareTo overloads in this
    /// namespace.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AnyConversationStatusesAccessUpdatedEvent)obj);
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      var other = (AnyConversationStatusesAccessUpdatedEvent)obj;
      // Passes the caller's comparer to both the range and the time, so a custom comparer affects
      // each field in the same way.
      int result = this.range.CompareTo((object)other.range, comp);
      if (result != 0)
        return result;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        int hash = 0;
        // Hashes the time first: with a time hash of t, this step yields -1640531527 + t.
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) + ((hash << 6) + (hash >> 2)));
        // Shifts the running value left by 6 and right by 2 before adding the range's hash, so the
        // two fields are not combined symmetrically; equal values still hash alike because both
        // fields are always covered.
        hash = -1640531527 + (this.range.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
    }
    /// <summary>
    /// Uses the same default comparer path as the single-time structs, so this hash agrees with
    /// Equals for both fields.
    /// </summary>
    public override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(AnyConversationStatusesAccessUpdatedEvent obj, System.Collections.IEqualityComparer comp) {
      // Returns false as soon as the ranges differ, without comparing the times.
      if (this.range.Equals(obj.range, comp))
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, obj.time);
      return false;
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      // Only another AnyConversationStatusesAccessUpdatedEvent can match; any other object,
      // including null, gives false.
      if (obj is AnyConversationStatusesAccessUpdatedEvent item) {
        return Equals(item, comp);
      }
      else
        return false;
    }
    public bool Equals(AnyConversationStatusesAccessUpdatedEvent obj) {
      // Both conditions must hold: Range's own Equals for the first field, then
      // equivalence-relation generic equality for the time.
      if (this.range.Equals(obj.range))
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, obj.time);
      return false;
    }
    public override bool Equals(object obj) {
      if (obj is AnyConversationStatusesAccessUpdatedEvent item) {
        return Equals(item);
      }
      else
        return false;
    }
  }

  /// <summary>
  /// Same single-time layout as MineConversationStatusesAccessRemovedEvent, but a distinct type, so
  /// Equals(object) between the two returns false even when the times match.
  /// </summary>
  [System.Serializable]
  public readonly struct AnyConversationStatusesAccessRemovedEvent: System.IEquatable<AnyConversationStatusesAccessRemovedEvent>, System.Collections.IStructuralEquatable, System.IComparable<AnyConversationStatusesAccessRemovedEvent>, System.IComparable, System.Collections.IStructuralComparable {
    internal readonly System.DateTimeOffset time;
    public System.DateTimeOffset Time => time;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(AnyConversationStatusesAccessRemovedEvent))]
    public AnyConversationStatusesAccessRemovedEvent(System.DateTimeOffset time) {
      this.time = time;
    }
    /// <summary>
    /// Prints this event with %+A, so the output shows the Time field by name.
    /// </summary>
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnyConversationStatusesAccessRemovedEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<AnyConversationStatusesAccessRemovedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, AnyConversationStatusesAccessRemovedEvent>("%+A")).Invoke(this);
    public int CompareTo(AnyConversationStatusesAccessRemovedEvent obj) {
      // Ordering depends on the time alone; two events at the same instant compare as 0.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.time, obj.time);
    }
    /// <summary>
    /// The unchecked unbox throws instead of returning a result when it is given null or another
    /// event type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AnyConversationStatusesAccessRemovedEvent)obj);
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      // The caller's comparer, not the default generic comparer, decides how the two times
      // compare.
      var other = (AnyConversationStatusesAccessRemovedEvent)obj;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        int hash = 0;
        // With one field the combining step runs once from 0, so the result is -1640531527 plus
        // the time's hash; for example, a time hash of -5 gives -1640531532.
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
    }
    public override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(AnyConversationStatusesAccessRemovedEvent obj, System.Collections.IEqualityComparer comp) {
      // Compares only the time, with the comparer the caller supplies.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, obj.time);
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      // The type test keeps a null argument or a foreign type from reaching the typed overload;
      // such input returns false.
      if (obj is AnyConversationStatusesAccessRemovedEvent item) {
        return Equals(item, comp);
      }
      else
        return false;
    }
    public bool Equals(AnyConversationStatusesAccessRemovedEvent obj) {
      // Equivalence-relation equality on the single time field, matching the GetHashCode override
      // above.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, obj.time);
    }
    public override bool Equals(object obj) {
      if (obj is AnyConversationStatusesAccessRemovedEvent item) {
        return Equals(item);
      }
      else
        return false;
    }
  }

  /// <summary>
  /// A time-only event whose members follow the same rules as the other single-time structs in this
  /// namespace.
  /// </summary>
  [System.Serializable]
  public readonly struct SearchAccessEnabledEvent: System.IEquatable<SearchAccessEnabledEvent>, System.Collections.IStructuralEquatable, System.IComparable<SearchAccessEnabledEvent>, System.IComparable, System.Collections.IStructuralComparable {
    internal readonly System.DateTimeOffset time;
    public System.DateTimeOffset Time => time;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(SearchAccessEnabledEvent))]
    public SearchAccessEnabledEvent(System.DateTimeOffset time) {
      this.time = time;
    }
    /// <summary>
    /// Formats the value with %+A through a formatter built on each call, so frequent logging
    /// allocates each time.
    /// </summary>
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SearchAccessEnabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<SearchAccessEnabledEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, SearchAccessEnabledEvent>("%+A")).Invoke(this);
    public int CompareTo(SearchAccessEnabledEvent obj) {
      // Orders search-enabled events by time; sorting a list of them puts the earliest first.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.time, obj.time);
    }
    /// <summary>
    /// Unboxes directly, so a mixed collection holding a SearchAccessDisabledEvent makes this throw
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SearchAccessEnabledEvent)obj);
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      // Used by structural comparison in F# collections; the comparer supplied is applied to the
      // time.
      var other = (SearchAccessEnabledEvent)obj;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        int hash = 0;
        // Starts from 0 and adds -1640531527 to the time's hash, the same formula as the other
        // single-field events, so equal times give equal hashes across these types.
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
    }
    public override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(SearchAccessEnabledEvent obj, System.Collections.IEqualityComparer comp) {
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, obj.time);
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      // Returns false for null or any non-SearchAccessEnabledEvent value instead of throwing.
      if (obj is SearchAccessEnabledEvent item) {
        return Equals(item, comp);
      }
      else
        return false;
    }
    public bool Equals(SearchAccessEnabledEvent obj) {
      // Two enabled events are equal exactly when their times are equal under generic equality.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, obj.time);
    }
    public override bool Equals(object obj) {
      if (obj is SearchAccessEnabledEvent item) {
        return Equals(item);
      }
      else
        return false;
    }
  }

  /// <summary>
  /// Counterpart of SearchAccessEnabledEvent with the same layout. Because the types differ,
  /// Equals(object) between an enabled event and a disabled event returns false even for the same
  /// time, and CompareTo(object) throws.
  /// </summary>
  [System.Serializable]
  public readonly struct SearchAccessDisabledEvent: System.IEquatable<SearchAccessDisabledEvent>, System.Collections.IStructuralEquatable, System.IComparable<SearchAccessDisabledEvent>, System.IComparable, System.Collections.IStructuralComparable {
    internal readonly System.DateTimeOffset time;
    public System.DateTimeOffset Time => time;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(SearchAccessDisabledEvent))]
    public SearchAccessDisabledEvent(System.DateTimeOffset time) {
      this.time = time;
    }
    /// <summary>
    /// Prints the disabled event and its Time with %+A.
    /// </summary>
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SearchAccessDisabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<SearchAccessDisabledEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, SearchAccessDisabledEvent>("%+A")).Invoke(this);
    public int CompareTo(SearchAccessDisabledEvent obj) {
      // A result of 0 means both events carry the same time; otherwise the sign follows which time
      // comes first.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.time, obj.time);
    }
    /// <summary>
    /// No type test happens before the unbox, so a null argument or another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SearchAccessDisabledEvent)obj);
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      var other = (SearchAccessDisabledEvent)obj;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        int hash = 0;
        // Gives -1640531527 plus the time's hash; a time hash of 0 gives exactly -1640531527.
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
    }
    public override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(SearchAccessDisabledEvent obj, System.Collections.IEqualityComparer comp) {
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, obj.time);
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      // Matches only another SearchAccessDisabledEvent; everything else returns false.
      if (obj is SearchAccessDisabledEvent item) {
        return Equals(item, comp);
      }
      else
        return false;
    }
    public bool Equals(SearchAccessDisabledEvent obj) {
      // Equality rests on the time alone, which keeps it consistent with GetHashCode and
      // CompareTo.
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, obj.time);
    }
    public override bool Equals(object obj) {
      if (obj is SearchAccessDisabledEvent item) {
        return Equals(item);
      }
      else
        return false;
    }
  }
}
