/*
 * Holds a single timestamp as an immutable value with F# record semantics, so equality, hashing
 * and ordering all come down to that one DateTimeOffset. Each overload of Equals, CompareTo and
 * GetHashCode ends in a LanguagePrimitives helper applied to time. The helper gets either the F#
 * generic comparer or one the caller supplies through the structural interfaces. Because
 * DateTimeOffset compares instants, events stamped 10:00+02:00 and 08:00+00:00 are equal, hash
 * alike and compare as 0.
 */
using CultureInfo = System.Globalization.CultureInfo;
using DebuggerBrowsableState = System.Diagnostics.DebuggerBrowsableState;
using DebuggerNonUserCodeAttribute = System.Diagnostics.DebuggerNonUserCodeAttribute;
using FSharpFunc_2 = Microsoft.FSharp.Core.FSharpFunc<GarteNex.P.MobileUser.RemovedEvent, string>;
using IComparable = System.IComparable;
using IComparable_1 = System.IComparable<GarteNex.P.MobileUser.RemovedEvent>;
using IComparer = System.Collections.IComparer;
using IEquatable_1 = System.IEquatable<GarteNex.P.MobileUser.RemovedEvent>;
using IEqualityComparer = System.Collections.IEqualityComparer;
using IStructuralComparable = System.Collections.IStructuralComparable;
using IStructuralEquatable = System.Collections.IStructuralEquatable;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using PrintfFormat_4 = Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<GarteNex.P.MobileUser.RemovedEvent, string>, Microsoft.FSharp.Core.Unit, string, string, GarteNex.P.MobileUser.RemovedEvent>;
using SerializableAttribute = System.SerializableAttribute;
using SourceConstructFlags = Microsoft.FSharp.Core.SourceConstructFlags;
using StructAttribute = Microsoft.FSharp.Core.StructAttribute;

#nullable disable

namespace GarteNex.P.MobileUser
{
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.StructAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public readonly struct RemovedEvent : global::System.IEquatable<global::GarteNex.P.MobileUser.RemovedEvent>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.P.MobileUser.RemovedEvent>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Backing store for Time, hidden from the debugger so only the property shows. It is readonly,
    /// so only the constructor sets it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.DateTimeOffset time;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int)0)]
    public System.DateTimeOffset Time
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.time;
      }
    }

    /// <summary>
    /// The DynamicDependency keeps the struct's fields and properties whenever trimming keeps this
    /// constructor, so reflection over them still works. No check is made on time, and
    /// default(RemovedEvent) carries default(DateTimeOffset).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields) | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields), typeof(global::GarteNex.P.MobileUser.RemovedEvent))]
    public RemovedEvent(System.DateTimeOffset time)
    {
      this.time = time;
    }
    public override string ToString()
    {
      // Formats with F# "%+A" structured printing, which reads the record field through
      // reflection. The exact text comes from the F# printer, not from a format defined here.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.P.MobileUser.RemovedEvent, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.P.MobileUser.RemovedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string>) new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.P.MobileUser.RemovedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.P.MobileUser.RemovedEvent>("%+A")).Invoke(this);
    }
    public int CompareTo(global::GarteNex.P.MobileUser.RemovedEvent obj)
    {
      global::GarteNex.P.MobileUser.RemovedEvent otherVal = obj;
      // Orders solely by time: an earlier instant gives a negative result, a later one a positive
      // result, and the same instant gives 0.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, otherVal.time);
    }
    public int CompareTo(object obj)
    {
      // Unboxing throws InvalidCastException when the argument is not a RemovedEvent and
      // NullReferenceException when it is null, instead of ranking null as smaller.
      return this.CompareTo((global::GarteNex.P.MobileUser.RemovedEvent) obj);
    }
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::GarteNex.P.MobileUser.RemovedEvent otherVal = (global::GarteNex.P.MobileUser.RemovedEvent) obj;
      // Same ordering as the typed CompareTo, but the caller's comparer decides how the two times
      // compare. The same cast failures apply.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time, otherVal.time);
    }
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int num = 0;
      // num is 0, so the shift term adds nothing and the result is the constant plus the time's
      // hash under comp. The sum wraps on overflow unless checked arithmetic is enabled for the
      // build.
      return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
    }
    public override int GetHashCode()
    {
      // The F# generic equality comparer keeps this hash consistent with Equals(RemovedEvent):
      // equal times give equal hashes.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(global::GarteNex.P.MobileUser.RemovedEvent obj, global::System.Collections.IEqualityComparer comp)
    {
      global::GarteNex.P.MobileUser.RemovedEvent otherVal = obj;
      // Equal only when the two times are equal under the caller's comparer; nothing else is
      // compared.
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time, otherVal.time);
    }
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      // The type test turns null, boxed values of other types and an UpdatedEvent into false
      // instead of throwing.
      if ((obj is global::GarteNex.P.MobileUser.RemovedEvent))
      {
        global::GarteNex.P.MobileUser.RemovedEvent tupledArg = (global::GarteNex.P.MobileUser.RemovedEvent) obj;
        return this.Equals(tupledArg, comp);
      }
      return false;
    }
    public bool Equals(global::GarteNex.P.MobileUser.RemovedEvent obj)
    {
      global::GarteNex.P.MobileUser.RemovedEvent otherVal = obj;
      // F# equivalence-relation equality on time; for DateTimeOffset this gives the same answer as
      // the comparer overload.
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this.time, otherVal.time);
    }
    public override bool Equals(object obj)
    {
      if ((obj is global::GarteNex.P.MobileUser.RemovedEvent))
      {
        global::GarteNex.P.MobileUser.RemovedEvent tupledArg = (global::GarteNex.P.MobileUser.RemovedEvent) obj;
        return this.Equals(tupledArg);
      }
      return false;
    }
  }
}
