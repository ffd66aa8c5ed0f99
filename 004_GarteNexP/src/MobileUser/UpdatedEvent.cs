/*
 * Pairs a value of any type T0 with a DateTimeOffset as an immutable F# record struct, so updates
 * can be tested for equality, hashed and sorted. Comparison checks value first and looks at time
 * only on a tie, while equality needs both fields to match. The hash mixes in time first, then
 * value. The typed members use F# generic comparison, while the IStructuralEquatable and
 * IStructuralComparable overloads pass the caller's comparer down to each field, which matters
 * when T0 is itself a tuple, record or collection.
 */
using CultureInfo = System.Globalization.CultureInfo;
using DebuggerBrowsableState = System.Diagnostics.DebuggerBrowsableState;
using DebuggerNonUserCodeAttribute = System.Diagnostics.DebuggerNonUserCodeAttribute;
using IComparable = System.IComparable;
using IComparer = System.Collections.IComparer;
using IEqualityComparer = System.Collections.IEqualityComparer;
using IStructuralComparable = System.Collections.IStructuralComparable;
using IStructuralEquatable = System.Collections.IStructuralEquatable;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using SerializableAttribute = System.SerializableAttribute;
using SourceConstructFlags = Microsoft.FSharp.Core.SourceConstructFlags;
using StructAttribute = Microsoft.FSharp.Core.StructAttribute;

namespace GarteNex.P.MobileUser
{
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.StructAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public readonly struct UpdatedEvent<T0> : global::System.IEquatable<global::GarteNex.P.MobileUser.UpdatedEvent<T0>>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.P.MobileUser.UpdatedEvent<T0>>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Payload, which may be null when T0 is a reference type; the F# helpers used below accept
    /// null fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly T0 value;
    /// <summary>
    /// Timestamp, second in field order and only a tiebreaker when ordering.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.DateTimeOffset time;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int)0)]
    public T0 Value
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.value;
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int)1)]
    public System.DateTimeOffset Time
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.time;
      }
    }

    /// <summary>
    /// Stores both fields as given, without validation. The DynamicDependency names the open
    /// generic type, so every instantiation keeps its fields and properties through trimming.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields) | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields), typeof(global::GarteNex.P.MobileUser.UpdatedEvent<>))]
    public UpdatedEvent(T0 value, System.DateTimeOffset time)
    {
      this.value = value;
      this.time = time;
    }
    public override string ToString()
    {
      // F# "%+A" printing lists Value, then Time; how Value appears depends on the F# printer for
      // T0.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.P.MobileUser.UpdatedEvent<T0>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.P.MobileUser.UpdatedEvent<T0>, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.P.MobileUser.UpdatedEvent<T0>>("%+A")).Invoke(this);
    }
    public int CompareTo(global::GarteNex.P.MobileUser.UpdatedEvent<T0> obj)
    {
      global::GarteNex.P.MobileUser.UpdatedEvent<T0> otherVal = obj;
      // Value decides first: with ints, Value 1 against Value 2 returns a negative number whatever
      // the times are.
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T0>(LanguagePrimitives.GenericComparer, this.value, otherVal.value);
      // Both branches return num unchanged, so any nonzero result ends the comparison and only 0
      // reaches the time check.
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }
      // Values are equal, so the earlier time sorts first and updates with the same value line up
      // chronologically.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, otherVal.time);
    }
    public int CompareTo(object obj)
    {
      // Unboxing throws for null, and for an UpdatedEvent with a different T0, since that is a
      // distinct type.
      return this.CompareTo((global::GarteNex.P.MobileUser.UpdatedEvent<T0>)obj);
    }
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::GarteNex.P.MobileUser.UpdatedEvent<T0> otherVal = (global::GarteNex.P.MobileUser.UpdatedEvent<T0>)obj;
      // Same order as the typed overload, with comp applied to both fields in turn.
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, this.value, otherVal.value);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time, otherVal.time);
    }
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int num = 0;
      // First round: num starts at 0, so it becomes the constant plus the time's hash.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
      // Second round folds in the value. num << 6 multiplies the first result by 64, and num >> 2
      // is an arithmetic shift that divides by 4, rounding toward negative infinity. For example,
      // num 8 gives 512 + 2 = 514, which is added to the value's hash and the constant. Overflow
      // wraps unless checked arithmetic is enabled.
      return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, this.value) + ((num << 6) + (num >> 2)));
    }
    public override int GetHashCode()
    {
      // Uses the default comparer, consistent with Equals(UpdatedEvent<T0>).
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(global::GarteNex.P.MobileUser.UpdatedEvent<T0> obj, global::System.Collections.IEqualityComparer comp)
    {
      global::GarteNex.P.MobileUser.UpdatedEvent<T0> otherVal = obj;
      // Short-circuits: time is compared only when the values already match under comp.
      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, this.value, otherVal.value))
      {
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time, otherVal.time);
      }
      return false;
    }
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      // The type test yields false for null, for other types and for other T0 instantiations.
      if ((obj is global::GarteNex.P.MobileUser.UpdatedEvent<T0>))
      {
        global::GarteNex.P.MobileUser.UpdatedEvent<T0> tupledArg = (global::GarteNex.P.MobileUser.UpdatedEvent<T0>)obj;
        return this.Equals(tupledArg, comp);
      }
      return false;
    }
    public bool Equals(global::GarteNex.P.MobileUser.UpdatedEvent<T0> obj)
    {
      global::GarteNex.P.MobileUser.UpdatedEvent<T0> otherVal = obj;
      // F# equivalence-relation equality treats a float NaN Value as equal to itself. An event
      // holding NaN therefore equals its own copy and can be found again in hashed collections.
      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T0>(this.value, otherVal.value))
      {
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this.time, otherVal.time);
      }
      return false;
    }
    public override bool Equals(object obj)
    {
      if ((obj is global::GarteNex.P.MobileUser.UpdatedEvent<T0>))
      {
        global::GarteNex.P.MobileUser.UpdatedEvent<T0> tupledArg = (global::GarteNex.P.MobileUser.UpdatedEvent<T0>)obj;
        return this.Equals(tupledArg);
      }
      return false;
    }
  }
}
