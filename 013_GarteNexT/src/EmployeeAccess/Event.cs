/*
 * Models an employee access event as one of three cases: access added, access removed and access
 * updated. Each case is a nested subclass holding one payload object, laid out as an F# union
 * type. Callers build values through the static New* factories, test the case with the Is*
 * properties or Tag, and read the payload from Item after a downcast. Equality and ordering
 * compare the case number first and only look at payloads when the cases match, while hashing
 * folds the case number into the payload hash. ToString and the debugger summary use F# structured
 * printf formatting, and small proxy classes give the debugger a readable Item view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.EmployeeAccess;

/// <summary>
/// The Access type parameter flows only into the added and removed payloads, because the updated
/// payload type is not generic. The attributes mark the type as an F# sum type whose cases must be
/// named with the type as qualifier. They also send the debugger's one-line summary through
/// __DebugDisplay.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
public abstract class Event<Access>: global::System.IEquatable<Event<Access>>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Event<Access>>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
  /// <summary>
  /// Internal, so case subclasses can only be created from inside the assembly, and from outside
  /// the New* factories are the way in. DynamicDependency tells the trimmer to keep this generic
  /// type's fields, properties and nested types, so reflection over them still finds them after
  /// trimming.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.T.EmployeeAccess.Event<>))]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal Event()
  {
  }

  /// <summary>
  /// Factory for case 0, the index in the CompilationMapping attribute, which matches Tag 0. The
  /// payload is stored as given; nothing here checks it for null.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
  public static global::GarteNex.T.EmployeeAccess.Event<Access> NewAccessAdded(global::GarteNex.T.EmployeeAccess.AccessAddedEvent<Access> item)
  {
    return new global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded(item);
  }

  /// <summary>
  /// Decided purely by a runtime type test, with no stored flag, so it is true for AccessAdded
  /// instances and anything derived from that class.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsAccessAdded
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded;
    }
  }

  /// <summary>
  /// Factory for case 1, which matches Tag 1. As with the other factories, the payload is passed
  /// straight to the case constructor.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
  public static global::GarteNex.T.EmployeeAccess.Event<Access> NewAccessRemoved(global::GarteNex.T.EmployeeAccess.AccessRemovedEvent<Access> item)
  {
    return new global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved(item);
  }

  /// <summary>
  /// True when the runtime type is AccessRemoved or derives from it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsAccessRemoved
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved;
    }
  }

  /// <summary>
  /// Factory for case 2, which matches Tag 2. Its payload type AccessUpdatedEvent takes no Access
  /// parameter, unlike the other two cases.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
  public static global::GarteNex.T.EmployeeAccess.Event<Access> NewAccessUpdated(global::GarteNex.T.EmployeeAccess.AccessUpdatedEvent item)
  {
    return new global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated(item);
  }

  /// <summary>
  /// True when the runtime type is AccessUpdated or derives from it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsAccessUpdated
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated;
    }
  }

  /// <summary>
  /// The case number is worked out from the runtime type rather than stored: AccessUpdated gives 2,
  /// AccessRemoved gives 1, and anything else gives 0, so the AccessAdded case is the fallback.
  /// CompareTo and Equals repeat the same nested conditional inline instead of calling Tag, so a
  /// change to the numbering here would leave them out of step.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0;
    }
  }

  /// <summary>
  /// Feeds the DebuggerDisplay attributes on this type and its cases; the nq specifier shows the
  /// returned string without quotes. It formats the value with F# %A structured printing, using a
  /// format string that differs from the one ToString uses.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal object __DebugDisplay()
  {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.EmployeeAccess.Event<Access>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.EmployeeAccess.Event<Access>, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// %+A prints the case name followed by the payload structurally; the + flag includes non-public
  /// members in the output.
  /// </summary>
  public override string ToString()
  {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.EmployeeAccess.Event<Access>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.EmployeeAccess.Event<Access>, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.EmployeeAccess.Event<Access>>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders first by case, so AccessAdded &lt; AccessRemoved &lt; AccessUpdated, and returns the
  /// raw difference of the case numbers. For example, an AccessUpdated compared with an AccessAdded
  /// returns 2 - 0 = 2, and the reverse returns -2. Only when the cases match does it delegate to
  /// the payloads' CompareTo, passing F#'s GenericComparer. A null argument sorts before any
  /// instance, so x.CompareTo(null) returns 1.
  /// </summary>
  public int CompareTo(global::GarteNex.T.EmployeeAccess.Event<Access> obj)
  {
    // When the tags match, obj is downcast to the same case class as this, so the downcast relies
    // on the tag test just before it.
    return this is null ? obj is null ? 0 : -1 : obj is null ? 1 : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) == (obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) ? this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) this).item.CompareTo(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) this).item.CompareTo(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) this).item.CompareTo(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) - (obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0);
  }

  /// <summary>
  /// Casts without a type test. A null argument passes through the cast and compares as above,
  /// giving 1, while an object that is not an Event&lt;Access&gt; makes the cast throw
  /// InvalidCastException.
  /// </summary>
  public int CompareTo(object obj)
  {
    return this.CompareTo((global::GarteNex.T.EmployeeAccess.Event<Access>) obj);
  }

  /// <summary>
  /// Same ordering as the typed overload, but the caller's comparer goes down to the payloads. This
  /// lets an outer structural comparison, such as one over a tuple or list holding events, control
  /// how the payloads compare.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp)
  {
    // The cast happens once, before any comparing, so an argument of another type throws here and
    // a null argument yields a null event.
    global::GarteNex.T.EmployeeAccess.Event<Access> @event = (global::GarteNex.T.EmployeeAccess.Event<Access>) obj;
    return this is null ? @event is null ? 0 : -1 : (global::GarteNex.T.EmployeeAccess.Event<Access>) obj is null ? 1 : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) == (@event is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : @event is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) ? this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) this).item.CompareTo(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) @event).item, comp) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) this).item.CompareTo(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) @event).item, comp) : ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) this).item.CompareTo(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) @event).item, comp)) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) - (@event is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : @event is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0);
  }

  /// <summary>
  /// Combines the payload hash h with the case number k as -1640531527 + h + (k &lt;&lt; 6) + ((k
  /// &gt;&gt; 2) &amp; 268435455). For k of 0, 1 and 2 the last term is 0, so AccessAdded hashes to
  /// h - 1640531527, AccessRemoved to h + 64 - 1640531527, and AccessUpdated to h + 128 -
  /// 1640531527. Equal payloads in different cases therefore get different hashes. An instance
  /// matching none of the three case types hashes to 0.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp)
  {
    return this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded ? 0 + (-1640531527 + (((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) this).item.GetHashCode(comp) + (0 << 6) + ((0 >> 2) & 268435455))) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 0 + (-1640531527 + (((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) this).item.GetHashCode(comp) + (1 << 6) + ((1 >> 2) & 268435455))) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 0 + (-1640531527 + (((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) this).item.GetHashCode(comp) + (2 << 6) + ((2 >> 2) & 268435455))) : 0));
  }

  /// <summary>
  /// Sealed, so case subclasses cannot replace it. It hashes the payload through F#'s
  /// GenericEqualityComparer by way of the comparer overload.
  /// </summary>
  public sealed override int GetHashCode()
  {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// True only when both values have the same case number and their payloads are equal under comp.
  /// A null argument fails the type test and gives false. Passing comp down lets structural
  /// equality of a containing value reach the payloads.
  /// </summary>
  public bool Equals(global::GarteNex.T.EmployeeAccess.Event<Access> obj, global::System.Collections.IEqualityComparer comp)
  {
    return this is null ? obj is null : obj is global::GarteNex.T.EmployeeAccess.Event<Access> && (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) == (obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) && (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) this).item.Equals(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) obj).item, comp) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) this).item.Equals(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) obj).item, comp) : ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) this).item.Equals(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) obj).item, comp)));
  }

  /// <summary>
  /// Rejects any obj that is not an Event&lt;Access&gt;, including null, before the typed overload
  /// runs.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
  {
    global::GarteNex.T.EmployeeAccess.Event<Access> @event = this;
    return obj is global::GarteNex.T.EmployeeAccess.Event<Access> && @event.Equals((global::GarteNex.T.EmployeeAccess.Event<Access>) obj, comp);
  }

  /// <summary>
  /// Uses the same case-then-payload test as the comparer overload, but compares the payloads with
  /// their own typed Equals instead of a supplied comparer. This is the IEquatable implementation
  /// that generic collections call.
  /// </summary>
  public bool Equals(global::GarteNex.T.EmployeeAccess.Event<Access> obj)
  {
    return this is null ? obj is null : obj is global::GarteNex.T.EmployeeAccess.Event<Access> && (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) == (obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated ? 2 : obj is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? 1 : 0) && (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) this).item.Equals(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) obj).item) : (this is global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved ? ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) this).item.Equals(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) obj).item) : ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) this).item.Equals(((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) obj).item)));
  }

  /// <summary>
  /// Sealed, like GetHashCode(), so every case shares this one definition of equality. Null and
  /// arguments of other types return false without reaching the typed overload's payload checks.
  /// </summary>
  public sealed override bool Equals(object obj)
  {
    return obj is global::GarteNex.T.EmployeeAccess.Event<Access> && this.Equals((global::GarteNex.T.EmployeeAccess.Event<Access>) obj);
  }

  /// <summary>
  /// Case 0. It holds one AccessAddedEvent&lt;Access&gt; payload, set at construction. The debugger
  /// expands it through AccessAddedDebugTypeProxy and summarizes it with the inherited
  /// __DebugDisplay.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::GarteNex.T.EmployeeAccess.Event<>.AccessAddedDebugTypeProxy))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  public class AccessAdded: global::GarteNex.T.EmployeeAccess.Event<Access>
  {
    /// <summary>
    /// Hidden from the debugger because Item and the proxy expose the same value. The reference is
    /// readonly, so it is assigned only in the constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.T.EmployeeAccess.AccessAddedEvent<Access> item;

    /// <summary>
    /// Internal, so code outside the assembly gets this case through NewAccessAdded.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::GarteNex.T.EmployeeAccess.Event<>))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AccessAdded(global::GarteNex.T.EmployeeAccess.AccessAddedEvent<Access> item):
      base()
    {
      this.item = item;
    }

    /// <summary>
    /// CompilationMapping(Field, 0, 0) marks this as field 0 of case 0, which is how F# reflection
    /// and pattern matching locate the payload.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::GarteNex.T.EmployeeAccess.AccessAddedEvent<Access> Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Case 1. It holds one AccessRemovedEvent&lt;Access&gt; payload and is expanded in the debugger
  /// through AccessRemovedDebugTypeProxy.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::GarteNex.T.EmployeeAccess.Event<>.AccessRemovedDebugTypeProxy))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  public class AccessRemoved: global::GarteNex.T.EmployeeAccess.Event<Access>
  {
    /// <summary>
    /// Readonly payload reference, hidden from the debugger in favour of Item.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.T.EmployeeAccess.AccessRemovedEvent<Access> item;

    /// <summary>
    /// Reached from outside the assembly only through NewAccessRemoved.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::GarteNex.T.EmployeeAccess.Event<>))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AccessRemoved(global::GarteNex.T.EmployeeAccess.AccessRemovedEvent<Access> item):
      base()
    {
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 1, by the CompilationMapping indices.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::GarteNex.T.EmployeeAccess.AccessRemovedEvent<Access> Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Case 2. It holds one non-generic AccessUpdatedEvent payload and is expanded in the debugger
  /// through AccessUpdatedDebugTypeProxy.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::GarteNex.T.EmployeeAccess.Event<>.AccessUpdatedDebugTypeProxy))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  public class AccessUpdated: global::GarteNex.T.EmployeeAccess.Event<Access>
  {
    /// <summary>
    /// Readonly payload reference; unlike the other cases its type does not depend on Access.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.T.EmployeeAccess.AccessUpdatedEvent item;

    /// <summary>
    /// Reached from outside the assembly only through NewAccessUpdated.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::GarteNex.T.EmployeeAccess.Event<>))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AccessUpdated(global::GarteNex.T.EmployeeAccess.AccessUpdatedEvent item):
      base()
    {
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 2, by the CompilationMapping indices.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::GarteNex.T.EmployeeAccess.AccessUpdatedEvent Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Debugger view for AccessAdded. It wraps the inspected instance and shows only its payload as
  /// Item, because the raw item field is hidden from the debugger.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  internal class AccessAddedDebugTypeProxy
  {
    /// <summary>
    /// The inspected case instance, supplied by the debugger through the constructor and hidden so
    /// that only Item is listed.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::GarteNex.T.EmployeeAccess.Event<>))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AccessAddedDebugTypeProxy(global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded obj)
    {
      this._obj = obj;
    }

    /// <summary>
    /// Reads the same item field that the case's own Item property returns, so the debugger shows
    /// exactly what callers see.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::GarteNex.T.EmployeeAccess.AccessAddedEvent<Access> Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessAdded) this._obj).item;
      }
    }
  }

  /// <summary>
  /// Debugger view for AccessRemoved. It works like the AccessAdded proxy and exposes the single
  /// payload as Item.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  internal class AccessRemovedDebugTypeProxy
  {
    /// <summary>
    /// The inspected AccessRemoved instance, hidden from the debugger's member list.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::GarteNex.T.EmployeeAccess.Event<>))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AccessRemovedDebugTypeProxy(global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved obj)
    {
      this._obj = obj;
    }

    /// <summary>
    /// Carries the same CompilationMapping indices as AccessRemoved.Item, so tools see the proxy
    /// member as the same case field.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::GarteNex.T.EmployeeAccess.AccessRemovedEvent<Access> Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessRemoved) this._obj).item;
      }
    }
  }

  /// <summary>
  /// Debugger view for AccessUpdated. It exposes the non-generic AccessUpdatedEvent payload as
  /// Item.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialNameAttribute]
  internal class AccessUpdatedDebugTypeProxy
  {
    /// <summary>
    /// The inspected AccessUpdated instance, hidden from the debugger's member list.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::GarteNex.T.EmployeeAccess.Event<>))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AccessUpdatedDebugTypeProxy(global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated obj)
    {
      this._obj = obj;
    }

    /// <summary>
    /// Returns the wrapped case's item field, the same value that AccessUpdated.Item gives.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::GarteNex.T.EmployeeAccess.AccessUpdatedEvent Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return ((global::GarteNex.T.EmployeeAccess.Event<Access>.AccessUpdated) this._obj).item;
      }
    }
  }
}
