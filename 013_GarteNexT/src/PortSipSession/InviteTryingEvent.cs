/*
 * InviteTryingEvent is an immutable value pairing a session id with a timestamp. Ordering,
 * equality and hashing all use both fields, with SessionId checked first and Time used only when
 * the ids match. The typed and untyped overloads share the same comparison logic, and the two
 * GetHashCode overloads produce the same result, so instances can be used in sorted collections
 * and as keys in hashed ones.
 */
using System.Diagnostics.CodeAnalysis;
namespace GarteNex.T.PortSipSession
{
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.StructAttribute()]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)2)]
  public readonly struct InviteTryingEvent : global::System.IEquatable<global::GarteNex.T.PortSipSession.InviteTryingEvent>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.T.PortSipSession.InviteTryingEvent>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute((global::System.Diagnostics.DebuggerBrowsableState)0)]
    internal readonly int _sessionId;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)4, 0)]
    public int SessionId
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        int _this = _sessionId;
        return _this;
      }
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute((global::System.Diagnostics.DebuggerBrowsableState)0)]
    internal readonly global::System.DateTimeOffset _time;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)4, 1)]
    public global::System.DateTimeOffset Time
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        global::System.DateTimeOffset _this = _time;
        return _this;
      }
    }
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes)1632, typeof(global::GarteNex.T.PortSipSession.InviteTryingEvent))]
    public InviteTryingEvent(int sessionId, global::System.DateTimeOffset time)
    {
      _sessionId = sessionId;
      _time = time;
    }
    public override string ToString()
    {
      // Formats the whole struct with the F# "%+A" pattern, so the text includes the field names
      // and values.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteTryingEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteTryingEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.PortSipSession.InviteTryingEvent>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by SessionId first; for example, id 3 against id 5 returns a negative number without
    /// looking at Time.
    /// </summary>
    public int CompareTo(global::GarteNex.T.PortSipSession.InviteTryingEvent obj)
    {
      global::GarteNex.T.PortSipSession.InviteTryingEvent _this = this;
      global::GarteNex.T.PortSipSession.InviteTryingEvent obj2 = obj;
      {
        int num = global::System.Collections.Generic.Comparer<int>.Default.Compare(_this.SessionId, obj2.SessionId);
        if (num < 0)
        {
          return num;
        }
        else
        {
          if (num > 0)
          {
            return num;
          }
          else
          {
            // Reached only when the ids are equal; the result then depends only on the two Time
            // values, compared with F#'s generic comparer.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, _this.Time, obj2.Time);
          }
        }
      }
    }
    public int CompareTo(object obj)
    {
      global::GarteNex.T.PortSipSession.InviteTryingEvent _this = this;
      // The direct cast throws if obj is null or is not an InviteTryingEvent, so callers must pass
      // only this type.
      global::GarteNex.T.PortSipSession.InviteTryingEvent obj2 = (global::GarteNex.T.PortSipSession.InviteTryingEvent)obj;
      {
        int num = global::System.Collections.Generic.Comparer<int>.Default.Compare(_this.SessionId, obj2.SessionId);
        if (num < 0)
        {
          return num;
        }
        else
        {
          if (num > 0)
          {
            return num;
          }
          else
          {
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, _this.Time, obj2.Time);
          }
        }
      }
    }
    /// <summary>
    /// The supplied comparer affects only the Time comparison; SessionId always uses the default
    /// int comparer.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::GarteNex.T.PortSipSession.InviteTryingEvent _this = this;
      global::GarteNex.T.PortSipSession.InviteTryingEvent obj2 = (global::GarteNex.T.PortSipSession.InviteTryingEvent)obj;
      {
        int num = global::System.Collections.Generic.Comparer<int>.Default.Compare(_this.SessionId, obj2.SessionId);
        if (num < 0)
        {
          return num;
        }
        else
        {
          if (num > 0)
          {
            return num;
          }
          else
          {
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, _this.Time, obj2.Time);
          }
        }
      }
    }
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      global::GarteNex.T.PortSipSession.InviteTryingEvent _this = this;
      // The hash starts at zero and mixes in Time first and SessionId second, so swapping the
      // order of these steps would change every hash.
      int a = 0;
      // With a at zero the shift terms add nothing, so after this step a is -1640531527 plus the
      // hash of Time.
      a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, _this.Time) + ((a << 6) + (a >> 2)));
      // Adds SessionId and the shifted previous value to the constant; int arithmetic wraps on
      // overflow here instead of throwing.
      a = -1640531527 + (_this.SessionId + ((a << 6) + (a >> 2)));
      return a;
    }
    public override int GetHashCode()
    {
      // Delegates with F#'s generic equality comparer, so this matches Equals(object) for any two
      // values that compare equal.
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Checks SessionId first and only then Time through comp, so a difference in the id returns
    /// false immediately.
    /// </summary>
    public bool Equals(global::GarteNex.T.PortSipSession.InviteTryingEvent obj, global::System.Collections.IEqualityComparer comp)
    {
      global::GarteNex.T.PortSipSession.InviteTryingEvent _this = this;
      global::GarteNex.T.PortSipSession.InviteTryingEvent obj2 = obj;
      {
        if (global::System.Collections.Generic.EqualityComparer<int>.Default.Equals(_this.SessionId, obj2.SessionId))
        {
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, _this.Time, obj2.Time);
        }
        else
        {
          return false;
        }
      }
    }
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      // Null or any other type gives false here, and no exception is thrown.
      if (obj is global::GarteNex.T.PortSipSession.InviteTryingEvent i2)
      {
        return Equals(i2, comp);
      }
      else
      {
        return false;
      }
    }
    public bool Equals(global::GarteNex.T.PortSipSession.InviteTryingEvent obj)
    {
      global::GarteNex.T.PortSipSession.InviteTryingEvent _this = this;
      global::GarteNex.T.PortSipSession.InviteTryingEvent obj2 = obj;
      {
        if (global::System.Collections.Generic.EqualityComparer<int>.Default.Equals(_this.SessionId, obj2.SessionId))
        {
          // Unlike the comparer overload, Time is compared with F#'s equivalence-relation equality
          // rather than a caller-supplied comparer.
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(_this.Time, obj2.Time);
        }
        else
        {
          return false;
        }
      }
    }
    public override bool Equals(object obj)
    {
      // A boxed InviteTryingEvent is unboxed and checked field by field; null or any other type
      // returns false.
      if (obj is global::GarteNex.T.PortSipSession.InviteTryingEvent i3)
      {
        return Equals(i3);
      }
      else
      {
        return false;
      }
    }
  }
}
