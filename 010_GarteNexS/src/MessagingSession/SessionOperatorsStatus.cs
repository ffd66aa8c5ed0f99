/*
 * Represents a session's operator status as a closed choice between two cases. Assignable carries
 * an AssignableSessionOperatorsStatus<Direction>, and Assigned carries an
 * AssignedSessionOperatorsStatus<Operator>. Callers build values through NewAssignable or
 * NewAssigned, test the case with IsAssignable, IsAssigned or Tag, and read the payload through
 * the nested case class's Item. Equality, hashing and ordering first compare the case tag and only
 * then hand off to the carried item, so every Assignable value sorts before every Assigned one.
 * The Assignable payload is a readonly struct wrapping one FSharpValueOption<T0>, and it passes
 * its own comparisons straight to that option.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;


/// <summary>
/// The base constructor is internal, so code outside this assembly gets instances only through the
/// two New factory methods. Tag and every comparison method treat an Assigned instance as case 1
/// and any other instance as case 0.
/// </summary>
[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class SessionOperatorsStatus<Direction, Operator> : IEquatable<SessionOperatorsStatus<Direction, Operator>>, System.Collections.IStructuralEquatable, IComparable<SessionOperatorsStatus<Direction, Operator>>, IComparable, System.Collections.IStructuralComparable{

	 /// <summary>
	 /// Holds no state of its own. Each case class keeps its payload in a readonly field set once
	 /// in its constructor, so a status value never changes after it is created.
	 /// </summary>
	 [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SessionOperatorsStatus<,>))]
	[System.Diagnostics.DebuggerNonUserCode()]
	internal SessionOperatorsStatus()
	{
	
	}
	/// <summary>
	/// Builds case 0 by storing the struct as given. Because the payload is a value type,
	/// default(AssignableSessionOperatorsStatus&lt;Direction&gt;) is accepted and carries ValueNone
	/// as its direction.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
	public static SessionOperatorsStatus<Direction,Operator> NewAssignable(AssignableSessionOperatorsStatus<Direction> item)
	{
		return new SessionOperatorsStatus<Direction,Operator>.Assignable(item);
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Diagnostics.DebuggerNonUserCode()]
	public bool IsAssignable
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return (this is SessionOperatorsStatus<Direction,Operator>.Assignable);
		}
	}
	/// <summary>
	/// Builds case 1. The item is stored as given, and later equality, hashing and ordering all
	/// reach it through its own methods.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
	public static SessionOperatorsStatus<Direction,Operator> NewAssigned(AssignedSessionOperatorsStatus<Operator> item)
	{
		return new SessionOperatorsStatus<Direction,Operator>.Assigned(item);
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Diagnostics.DebuggerNonUserCode()]
	public bool IsAssigned
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return (this is SessionOperatorsStatus<Direction,Operator>.Assigned);
		}
	}

	/// <summary>
	/// Returns 0 for Assignable and 1 for Assigned. The same numbers decide sort order and feed the
	/// hash, so changing them changes both.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Diagnostics.DebuggerNonUserCode()]
	public int Tag
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return this is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
		}
	}
	/// <summary>
	/// Gives the debugger its display text through FSharpCore's structured %A printing of the whole
	/// union value, including the case name and payload.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerNonUserCode()]
	internal object __DebugDisplay()
	{
		return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<SessionOperatorsStatus<Direction, Operator>, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SessionOperatorsStatus<Direction, Operator>, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
	}
	/// <summary>
	/// Uses the same structured %A formatting as the debugger display, so the output shows the case
	/// name followed by its item.
	/// </summary>
	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SessionOperatorsStatus<Direction, Operator>, string>, Microsoft.FSharp.Core.Unit, string, string, SessionOperatorsStatus<Direction, Operator>>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders by case tag first and compares payloads only when the tags match. For example,
	/// Assignable against Assigned gives tags 0 and 1, and the method returns -1 without looking at
	/// either item. Any non-null value compared with null returns 1.
	/// </summary>
	public int CompareTo(SessionOperatorsStatus<Direction, Operator> obj)
	{
		if (this == null)
		{
			return obj == null ? 0 : -1;
		}
		else
		{
			if (obj == null)
			{
				return 1;
			}
			else
			{
				int objTag = this is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				int objTag2 = obj is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				if (objTag == objTag2)
				{
					if (this is SessionOperatorsStatus<Direction,Operator>.Assignable)
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assignable)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assignable)obj;

						// Compares both payloads through the struct's comparer-taking overload
						// using FSharpCore's GenericComparer. That overload unboxes the other item
						// and compares the two direction options.
						return x.item.CompareTo((object)y.item, LanguagePrimitives.GenericComparer);
					}
					else
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assigned)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assigned)obj;

						// The payloads are compared with GenericComparer here, while the
						// three-argument overload below passes along whatever comparer the caller
						// supplies.
						return x.item.CompareTo((object)y.item, LanguagePrimitives.GenericComparer);
					}
				}
				else
				{
					return (objTag < objTag2) ? -1 : 1;
				}
			}
		}
	}

	/// <summary>
	/// The cast throws InvalidCastException when obj is some other type. A null obj passes through
	/// the cast and reaches the typed overload, which returns 1.
	/// </summary>
	public int CompareTo(object obj)
	{
		return this.CompareTo((SessionOperatorsStatus<Direction, Operator>) obj);
	}

	/// <summary>
	/// The argument is cast once up front, so an object of another type throws before any null or
	/// tag check runs. The caller's comparer is then handed down to the item comparison, which lets
	/// structural comparers reach the Direction and Operator values.
	/// </summary>
	public int CompareTo(object obj, System.Collections.IComparer comp)
	{
		var objTemp = (SessionOperatorsStatus<Direction,Operator>) obj;
		if (this == null)
		{
			return ((SessionOperatorsStatus<Direction,Operator>) obj) == null ? 0 : -1;
		}
		else
		{
			if (((SessionOperatorsStatus<Direction,Operator>) obj) == null)
			{
				return 1;
			}
			else
			{
				int objTag = this is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				int objTag2 = objTemp is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				if (objTag == objTag2)
				{
					if (this is SessionOperatorsStatus<Direction,Operator>.Assignable)
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assignable)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assignable)objTemp;

						// The item is boxed because the struct's structural CompareTo takes an
						// object and casts it back to the same struct type.
						return x.item.CompareTo((object)y.item, comp);
					}
					else
					{
					   var x =  (SessionOperatorsStatus<Direction,Operator>.Assigned)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assigned)objTemp;

						return x.item.CompareTo((object)y.item, comp);
					}
				}
				else
				{
					return (objTag < objTag2) ? -1 : 1;
				}
			}
		}
	}

	/// <summary>
	/// Mixes the case tag into the item's hash so that the two cases with equal-hashing payloads
	/// still produce different results. The sum may overflow the int range, in which case it wraps
	/// when compiled unchecked.
	/// </summary>
	public int GetHashCode(System.Collections.IEqualityComparer comp) {
		if (this != null)
		{
			int hashcode = 0;
			if (this is SessionOperatorsStatus<Direction,Operator>.Assignable)
			{
				var x = (SessionOperatorsStatus<Direction,Operator>.Assignable) this;
				hashcode = 0;

				// With tag 0, the shift term is (0<<6)+(0>>2)=0, so the result is -1640531527 plus
				// the item hash.
				return -1640531527 + (x.item.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2)));
			}
			else
			{
				var x = (SessionOperatorsStatus<Direction,Operator>.Assigned) this;
				hashcode = 1;
				// With tag 1, the shift term is (1<<6)+(1>>2)=64+0=64, so an Assigned hash is 64
				// more than an Assignable hash whose item hash matches.
				return -1640531527 + (x.item.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2)));
			}
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Sealed so that no case class can change hashing. It routes through the structural overload
	/// with FSharpCore's GenericEqualityComparer.
	/// </summary>
	public override sealed int GetHashCode()
	{
		return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}
	/// <summary>
	/// Returns false at once when the tags differ. Otherwise it compares the two payloads with the
	/// caller's comparer, the same comparer-aware path that GetHashCode(comp) uses.
	/// </summary>
	public bool Equals(SessionOperatorsStatus<Direction, Operator> obj, System.Collections.IEqualityComparer comp) {
		if (this == null)
		{
			return obj == null;
		}
		else
		{
			if (obj == null)
			{
				return false;
			}
			else
			{
				var objTemp = obj;
				int objTag = this is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				int objTag2 = objTemp is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				if (objTag == objTag2)
				{
					if (this is SessionOperatorsStatus<Direction,Operator>.Assignable)
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assignable)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assignable)objTemp;

						return x.item.Equals(y.item, comp);
					}
					else
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assigned)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assigned)objTemp;

						return x.item.Equals(y.item, comp);
					}
				}
				else
				{
					return false;
				}
			}
		}
	}

	/// <summary>
	/// The as-cast turns null and every non-matching type into a plain false instead of throwing,
	/// unlike the CompareTo overloads, which cast directly.
	/// </summary>
	public bool Equals(object obj, System.Collections.IEqualityComparer comp)
	{
		var origin = this;
		var source = (obj as SessionOperatorsStatus<Direction, Operator>);
		if (source != null)
		{
			var x = origin;
			return x.Equals(source, comp);
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Follows the same tag-then-payload order as the comparer overload, but calls the item's own
	/// Equals without a comparer. For Assignable, that is the struct's equivalence-relation
	/// equality on its direction.
	/// </summary>
	public bool Equals(SessionOperatorsStatus<Direction, Operator> obj)
	{
		if (this == null)
		{
			return obj == null;
		}
		else
		{
			if (obj == null)
			{
				return false;
			}
			else
			{
				int objTag = this is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				int objTag2 = obj is SessionOperatorsStatus<Direction,Operator>.Assigned ? 1 : 0;
				if (objTag == objTag2)
				{
					if (this is SessionOperatorsStatus<Direction,Operator>.Assignable)
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assignable)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assignable)obj;
	
						return x.item.Equals(y.item);
					}
					else
					{
					   var x = (SessionOperatorsStatus<Direction,Operator>.Assigned)this;
					   var y = (SessionOperatorsStatus<Direction,Operator>.Assigned)obj;
	
						return x.item.Equals(y.item);
					}
				}
				else
				{
					return false;
				}
			}
		}
	}

	/// <summary>
	/// Sealed so that both cases share one equality rule. An argument that is not a status of the
	/// same type arguments yields false.
	/// </summary>
	public override sealed bool Equals(Object obj)
	{
		var origin = this;
		var source = obj as SessionOperatorsStatus<Direction, Operator>;
		if (source != null)
		{
			var x = origin;
			return x.Equals(source);
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Case 0. The internal constructor means only NewAssignable, or other code in this assembly,
	/// can create it.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(SessionOperatorsStatus<,>.AssignableDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Assignable : SessionOperatorsStatus<Direction, Operator>
	{
		/// <summary>
		/// The payload that every equality, hash and comparison method of the base class reads
		/// directly for this case.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		 internal readonly AssignableSessionOperatorsStatus<Direction> item;
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SessionOperatorsStatus<,>))]
		[System.Diagnostics.DebuggerNonUserCode()]
		internal Assignable(AssignableSessionOperatorsStatus<Direction> item) : base()
		{
			this.item = item;
		}
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public AssignableSessionOperatorsStatus<Direction> Item
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this.item;
			}
		}
	}
	/// <summary>
	/// Case 1. It holds the Operator-typed payload and, like Assignable, can only be created from
	/// inside this assembly.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(SessionOperatorsStatus<,>.AssignedDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Assigned : SessionOperatorsStatus<Direction, Operator>
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		 internal readonly AssignedSessionOperatorsStatus<Operator> item;
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SessionOperatorsStatus<,>))]
		[System.Diagnostics.DebuggerNonUserCode()]
		internal Assigned(AssignedSessionOperatorsStatus<Operator> item) : base()
		{
			this.item = item;
		}
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public AssignedSessionOperatorsStatus<Operator> Item
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return this.item;
			}
		}
	}
	/// <summary>
	/// Debugger proxy for Assignable. It shows only the Item property in place of the hidden field.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName()]
	internal class AssignableDebugView
	{
	 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 internal SessionOperatorsStatus<Direction,Operator>.Assignable _obj;
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SessionOperatorsStatus<,>))]
		[System.Diagnostics.DebuggerNonUserCode()]
		public AssignableDebugView(SessionOperatorsStatus<Direction,Operator>.Assignable obj) {_obj = obj;}
		[System.Diagnostics.DebuggerNonUserCode()]
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
		public AssignableSessionOperatorsStatus<Direction> Item
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _obj.item;
			}
		}
	}
	/// <summary>
	/// Debugger proxy for Assigned. It exposes the payload as Item, matching the public property of
	/// the case class.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName()]
	internal class AssignedDebugView
	{
	 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 internal SessionOperatorsStatus<Direction,Operator>.Assigned _obj;
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SessionOperatorsStatus<,>))]
		[System.Diagnostics.DebuggerNonUserCode()]
		public AssignedDebugView(SessionOperatorsStatus<Direction,Operator>.Assigned obj) {_obj = obj;}
		[System.Diagnostics.DebuggerNonUserCode()]
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
		public AssignedSessionOperatorsStatus<Operator> Item
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _obj.item;
			}
		}
	}


}

/// <summary>
/// A readonly struct with one field, an optional direction. All equality, hashing and ordering pass
/// straight to that FSharpValueOption, so two instances are equal exactly when their options are
/// equal. The default value holds ValueNone.
/// </summary>
[System.Serializable]
[Microsoft.FSharp.Core.Struct]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public readonly struct AssignableSessionOperatorsStatus<T0> : IEquatable<AssignableSessionOperatorsStatus<T0>>, System.Collections.IStructuralEquatable, IComparable<AssignableSessionOperatorsStatus<T0>>, IComparable, System.Collections.IStructuralComparable{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 internal readonly FSharpValueOption<T0> directionValue;
	[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AssignableSessionOperatorsStatus<>))]
	public AssignableSessionOperatorsStatus(FSharpValueOption<T0> direction)
	{
		this.directionValue = direction;
	}

	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
	public FSharpValueOption<T0> Direction
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return directionValue;
		}
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc< AssignableSessionOperatorsStatus<T0>, string>, Microsoft.FSharp.Core.Unit, string, string, AssignableSessionOperatorsStatus<T0>>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Boxes the argument and routes it through the comparer-taking overload with GenericComparer,
	/// so both typed and structural comparison share one code path.
	/// </summary>
	public int CompareTo(AssignableSessionOperatorsStatus<T0> obj)
	{
		return this.CompareTo((object) obj, LanguagePrimitives.GenericComparer);
	}

	/// <summary>
	/// Casting null to this struct type throws NullReferenceException, and any other type throws
	/// InvalidCastException.
	/// </summary>
	public int CompareTo(object obj)
	{
		return this.CompareTo((AssignableSessionOperatorsStatus<T0>) obj);
	}

	/// <summary>
	/// The ref readonly local reads the field without copying the struct. The result is
	/// FSharpValueOption's own comparison of the two options under the given comparer.
	/// </summary>
	public int CompareTo(object obj, System.Collections.IComparer comp)
	{
		var typedObj = (AssignableSessionOperatorsStatus<T0>) obj;
		ref readonly var pstruct = ref this;
		ref var othis = ref typedObj;
		var comp2 = comp;
		var this2 = pstruct.directionValue;
		var other = othis.directionValue;
		return this2.CompareTo(other, comp2);
	}

	/// <summary>
	/// The hash starts at 0, so the shift term adds nothing, and the result is -1640531527 plus the
	/// option's hash under the given comparer.
	/// </summary>
	public int GetHashCode(System.Collections.IEqualityComparer comp2) {
		ref readonly var pstruct = ref this;
		int hashcode = 0;
		var comp = comp2;
		var this2 = pstruct.directionValue;
		hashcode = -1640531527 + (this2.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2)));
		return hashcode;

	}

	public override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// The other option is boxed to fit FSharpValueOption's structural Equals(object,
	/// IEqualityComparer). That lets the caller's comparer decide how the wrapped T0 values are
	/// matched.
	/// </summary>
	public bool Equals(AssignableSessionOperatorsStatus<T0> obj, System.Collections.IEqualityComparer comp) {
		ref readonly var pstruct = ref this;
		ref var othis = ref obj;
		var comp2 = comp;
		var this2 = pstruct.directionValue;
		var other = othis.directionValue;
		return this2.Equals((object)other, comp2);
	}

	public bool Equals(object obj, System.Collections.IEqualityComparer comp)
	{
		var origin = this;
		var source = obj;
		if (source is AssignableSessionOperatorsStatus<T0>)
		{
			AssignableSessionOperatorsStatus<T0> t = (AssignableSessionOperatorsStatus<T0>) source;
			return origin.Equals(t, comp);
		}
		return false;
	}
	
	/// <summary>
	/// Uses FSharpCore's equivalence-relation generic equality rather than a caller-supplied
	/// comparer. Under that relation a floating NaN direction equals itself.
	/// </summary>
	public bool Equals(AssignableSessionOperatorsStatus<T0> obj)
	{
		ref var othis = ref obj;
		
		return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<T0>>(this.directionValue, othis.directionValue);
	}

	/// <summary>
	/// Returns false for null and for boxed values of any other type, and otherwise falls through
	/// to the typed equivalence-relation Equals.
	/// </summary>
	public override bool Equals(object obj)
	{
		var origin = this;
		var source = obj;
		if (source is AssignableSessionOperatorsStatus<T0>)
		{
			AssignableSessionOperatorsStatus<T0> t = (AssignableSessionOperatorsStatus<T0>) source;
			return origin.Equals(t);
		}
		else
		{
			return false;
		}
	}
}
