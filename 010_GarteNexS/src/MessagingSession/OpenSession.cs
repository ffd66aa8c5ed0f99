/*
 * Holds an immutable record of a session's direction, operator status and timestamp, with
 * structural equality, ordering and hashing over those three fields. Comparison and equality walk
 * the fields in the order direction, operatorsStatus, time and stop at the first one that differs.
 * The hash folds the same fields in the reverse order. Overloads taking an IComparer or
 * IEqualityComparer pass that comparer down to each field; the others use the FSharp.Core generic
 * comparer or each field's own Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Core;

using Microsoft.FSharp.Collections;

using Microsoft.FSharp.Quotations;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using GarteNex.Shared;




namespace GarteNex.S.MessagingSession
{
  /// <summary>
  /// A readonly struct: the three fields are set once in the constructor and cannot change
  /// afterwards.
  /// </summary>
  [Serializable]
  [Struct]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public readonly struct OpenSession<T0, Operator> :
    IEquatable<OpenSession<T0, Operator>>, IStructuralEquatable, IComparable<OpenSession<T0, Operator>>, IComparable,
    IStructuralComparable
  {

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Direction direction;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SessionOperatorsStatus<T0, Operator> operatorsStatus;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties from being trimmed, so the
    /// reflection-based %+A printing in ToString can still read them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OpenSession<,>))]
    public OpenSession(Direction direction, SessionOperatorsStatus<T0, Operator> operatorsStatus, DateTimeOffset time)
    {
      this.direction = direction;
      this.operatorsStatus = operatorsStatus;
      this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Direction Direction => direction;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public SessionOperatorsStatus<T0, Operator> OperatorsStatus => operatorsStatus;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset Time => time;

    /// <summary>
    /// Formats the whole value with the FSharp.Core %+A structured printer rather than a
    /// hand-written string.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OpenSession<T0, Operator>, string>, Unit, string, string, OpenSession<T0, Operator>>("%+A")).Invoke(this);

    /// <summary>
    /// Orders lexicographically: direction first, then operatorsStatus, then time. For example, two
    /// sessions with equal direction and status but times 10:00 and 11:00 are ordered by time
    /// alone, and the earlier one gives a negative result.
    /// </summary>
    public int CompareTo(OpenSession<T0, Operator> obj)
    {
      int num = direction.CompareTo((object)obj.direction, LanguagePrimitives.GenericComparer);
      if (num is not 0)
      {
        return num;
      }

      int num2 = operatorsStatus.CompareTo((object)obj.operatorsStatus, LanguagePrimitives.GenericComparer);
      if (num2 is not 0)
      {
        return num2;
      }

      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj.time);
    }

    /// <summary>
    /// Unboxes obj, so a null argument throws NullReferenceException and a value of another type
    /// throws InvalidCastException instead of returning a number.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((OpenSession<T0, Operator>)obj);

    /// <summary>
    /// Same field order as the typed overload, but comp is handed to every field, so the caller's
    /// comparer also governs the nested comparisons.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      OpenSession<T0, Operator> openSession = (OpenSession<T0, Operator>)obj;
      int num = direction.CompareTo((object)openSession.direction, comp);
      if (num is not 0)
      {
        return num;
      }

      int num2 = operatorsStatus.CompareTo((object)openSession.operatorsStatus, comp);
      if (num2 is not 0)
      {
        return num2;
      }

      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, openSession.time);
    }

    /// <summary>
    /// Starts at 0 and folds in time, then operatorsStatus, then direction. Each step adds the
    /// field hash to the constant and to (num &lt;&lt; 6) + (num &gt;&gt; 2) of the running value.
    /// After the first step num is just the constant plus the time hash, since both shifts of 0 are
    /// 0; later fields see shifted earlier results, so swapping two field values usually changes
    /// the hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int num = 0;
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (operatorsStatus.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (direction.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Delegates to the comparer overload, using FSharp.Core's generic equality comparer.
    /// </summary>
    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits: later fields are compared only when the earlier ones are equal, with comp
    /// used at every level.
    /// </summary>
    public bool Equals(OpenSession<T0, Operator> obj, IEqualityComparer comp)
    {
      if (direction.Equals((object)obj.direction, comp))
      {
        if (operatorsStatus.Equals(obj.operatorsStatus, comp))
        {
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);
        }
        return false;
      }
      return false;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      object obj2 = obj;
      // A value that is not an OpenSession, null included, yields false rather than throwing.
      if (!(obj2 is OpenSession<T0, Operator>))
      {
        return false;
      }

      OpenSession<T0, Operator> openSession = (OpenSession<T0, Operator>)obj;
      return this.Equals(openSession, comp);
    }

    /// <summary>
    /// Typed equality behind IEquatable; it reads through the public properties and uses each
    /// field's parameterless Equals instead of a supplied comparer.
    /// </summary>
    public bool Equals(OpenSession<T0, Operator> obj)
    {
      if (Direction.Equals(obj.Direction))
      {
        if (OperatorsStatus.Equals(obj.OperatorsStatus))
        {
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);
        }
        return false;
      }
      return false;
    }

    public override bool Equals(object obj)
    {
      object obj2 = obj;
      if (!(obj2 is OpenSession<T0, Operator>))
      {
        return false;
      }
      OpenSession<T0, Operator> openSession = (OpenSession<T0, Operator>)obj;
      return Equals(openSession);
    }
  }
}
