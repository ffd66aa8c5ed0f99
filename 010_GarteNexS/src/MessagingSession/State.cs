/*
 * Models a session state as a two-case union: Open carries an OpenSession and Closed carries a
 * ClosedSession. Code outside the assembly builds the cases through NewOpen and NewClosed, because
 * the constructors are internal. Tag numbers the cases 0 for Open and 1 for Closed. Every
 * comparison, equality test and hash checks Tag first and only then the wrapped item. Nested proxy
 * classes give the debugger an Item view for each case, and DebuggerDisplay and ToString both go
 * through the FSharp.Core structured printer.
 */
using GarteNex.S.MessagingSession;

using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GarteNex.S.MessagingSession
{
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class State<Direction, Operator> :
      IEquatable<State<Direction, Operator>>,
      IStructuralEquatable, IComparable<State<Direction, Operator>>,
      IComparable, IStructuralComparable
  {

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,>))]
    [DebuggerNonUserCode]
    internal State()
    { }
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State<Direction, Operator> NewOpen(OpenSession<Direction, Operator> item) => new Open(item);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpen => this is Open;
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static State<Direction, Operator> NewClosed(ClosedSession<Direction, Operator> item) => new Closed(item);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClosed => this is Closed;
    /// <summary>
    /// Any instance that is not Closed gets 0, so Open is 0 and Closed is 1; CompareCases and
    /// GetHashCode both use these numbers.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag =>
        this is Closed ?
            1
        : 0;

    /// <summary>
    /// Produces the debugger's one-line display through the FSharp.Core printer; the
    /// DebuggerDisplay attributes on the base and both cases call it.
    /// </summary>
    [SpecialName, DebuggerNonUserCode]
    internal object __DebugDisplay() =>
           ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<Direction, Operator>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<Direction, Operator>, string>, Unit, string, string, State<Direction, Operator>>("%+A")).Invoke(this);
    /// <summary>
    /// Case 0 wraps one OpenSession, readable through Item; in the debugger it is shown through
    /// OpenProxy.
    /// </summary>
    [SpecialName, Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(State<,>.OpenProxy))]
    public class Open : State<Direction, Operator>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly OpenSession<Direction, Operator> item;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,>))]
      [DebuggerNonUserCode]
      internal Open(OpenSession<Direction, Operator> item) => this.item = item;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
      public OpenSession<Direction, Operator> Item => item;

    }
    /// <summary>
    /// Case 1 wraps one ClosedSession, readable through Item; in the debugger it is shown through
    /// ClosedProxy.
    /// </summary>
    [SpecialName, Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(State<,>.ClosedProxy))]
    public class Closed : State<Direction, Operator>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ClosedSession<Direction, Operator> item;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,>))]
      [DebuggerNonUserCode]
      internal Closed(ClosedSession<Direction, Operator> item) => this.item = item;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public ClosedSession<Direction, Operator> Item => item;

    }
    /// <summary>
    /// Debugger view for Open that exposes only Item and hides the internal field.
    /// </summary>
    [SpecialName]
    internal class OpenProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Open _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,>))]
      [DebuggerNonUserCode]
      public OpenProxy(Open obj) => this._obj = obj;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
      public OpenSession<Direction, Operator> Item => _obj.item;
    }
    /// <summary>
    /// Debugger view for Closed that exposes only Item and hides the internal field.
    /// </summary>
    [SpecialName]
    internal class ClosedProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Closed _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,>))]
      [DebuggerNonUserCode]
      public ClosedProxy(Closed obj) => this._obj = obj;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public ClosedSession<Direction, Operator> Item => _obj.item;
    }

    /// <summary>
    /// Different cases are ordered by the tag difference, so an Open sorts before a Closed (0 - 1 =
    /// -1) whatever their items hold. When the tags match, casting other to the same case cannot
    /// fail, and the wrapped items are compared with comp.
    /// </summary>
    private int CompareCases(State<Direction, Operator> other, IComparer comp) =>
        Tag != other.Tag ?
            Tag - other.Tag
        : this is Open open ?
            open.item.CompareTo((object)((Open)other).item, comp)
        : ((Closed)this).item.CompareTo((object)((Closed)other).item, comp);

    /// <summary>
    /// When obj is null this instance compares greater (1); otherwise the result comes from
    /// CompareCases with the generic comparer.
    /// </summary>
    public int CompareTo(State<Direction, Operator> obj) =>
        this is null ?
            obj is null ?
                0
            : -1
        : obj is null ?
            1
        : CompareCases(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A cast to the union type: null passes through as a null reference and compares as 1, while a
    /// non-State object throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((State<Direction, Operator>)obj);

    /// <summary>
    /// Same as the typed overload, except comp is passed down to the item comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      State<Direction, Operator> objTyped = (State<Direction, Operator>)obj;
      return this is null ?
          objTyped is null ?
              0
          : -1
      : objTyped is null ?
          1
      : CompareCases(objTyped, comp);
    }

    /// <summary>
    /// Mixes Tag with the item hash once. For Open, num is 0, so the result is the constant plus
    /// itemHash. For Closed, num is 1, and (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the result is
    /// the constant plus itemHash plus 64; an Open and a Closed whose items hash alike still get
    /// different hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this is null)
      {
        return 0;
      }
      int num = Tag;
      int itemHash = this is Open open ?
          open.item.GetHashCode(comp)
      : ((Closed)this).item.GetHashCode(comp);
      return -1640531527 + (itemHash + ((num << 6) + (num >> 2)));
    }

    /// <summary>
    /// Sealed, so both cases hash through the comparer overload with FSharp.Core's generic equality
    /// comparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal only when both values are the same case and their items are equal under comp. The tag
    /// test comes first, so the cast of obj to this case cannot throw.
    /// </summary>
    public bool Equals(State<Direction, Operator> obj, IEqualityComparer comp) =>
        this is null ?
            obj is null
        : obj is null ?
            false
        : Tag == obj.Tag && (this is Open open ?
            open.item.Equals(((Open)obj).item, comp)
        : ((Closed)this).item.Equals(((Closed)obj).item, comp));

    /// <summary>
    /// Anything that is not a State, null included, is unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        (!(obj is State<Direction, Operator> other)) ?
            false
        : Equals(other, comp);

    /// <summary>
    /// Same case-then-item test, using the items' own typed Equals instead of a comparer.
    /// </summary>
    public bool Equals(State<Direction, Operator> obj) =>
        this is null ?
            obj is null
        : obj is null ?
            false
        : Tag == obj.Tag && (this is Open open ?
            open.item.Equals(((Open)obj).item)
        : ((Closed)this).item.Equals(((Closed)obj).item));

    /// <summary>
    /// The as cast turns a null or foreign object into null, which gives false; sealed so every
    /// case shares this equality.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      State<Direction, Operator> that = obj as State<Direction, Operator>;
      return that is not null && Equals(that);
    }
  }
}
