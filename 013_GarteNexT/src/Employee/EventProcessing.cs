/*
 * Defines a two-case password event, either an update or a removal, along with the record struct
 * that holds an update's data: an expirable hash plus a timestamp. Callers build events through
 * the static New... factories and branch on IsPasswordUpdated, IsPasswordRemoved, Tag or a type
 * test. They read each case's payload through Item. Equality, hashing and ordering are structural:
 * the case is compared first, then the payload's own members, so two events built from equal data
 * are equal and sort together. The string and debugger views format values with the F# core
 * library's %A printer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Employee;

/// <summary>
/// Abstract base of the union, with each case as a nested subclass. The internal constructor stops
/// code outside this assembly from adding cases, which lets the Equals, CompareTo and GetHashCode
/// methods below treat any instance that is not PasswordRemoved as PasswordUpdated.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<PasswordHash> : IEquatable<Event<PasswordHash>>, IStructuralEquatable, IComparable<Event<PasswordHash>>, IComparable, IStructuralComparable
{
	/// <summary>
	/// Case with tag 0, wrapping the update payload; instances come from NewPasswordUpdated.
	/// </summary>
	[Serializable]
	[SpecialName]
	[DebuggerTypeProxy(typeof(Event<>.PasswordUpdatedDebugView))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class PasswordUpdated : Event<PasswordHash>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly PasswordUpdatedEvent<PasswordHash> item;

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		[DebuggerNonUserCode]
		public PasswordUpdatedEvent<PasswordHash> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return item;
			}
		}

		/// <summary>
		/// DynamicDependency keeps the listed fields and properties of Event&lt;&gt; through
		/// trimming, so reflection over them, as the %A printer does, still finds them.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
		[DebuggerNonUserCode]
		internal PasswordUpdated(PasswordUpdatedEvent<PasswordHash> item)
		{
			this.item = item;
		}
	}

	/// <summary>
	/// Case with tag 1; its payload is compared, hashed and tested for equality through that
	/// payload's own methods.
	/// </summary>
	[Serializable]
	[SpecialName]
	[DebuggerTypeProxy(typeof(Event<>.PasswordRemovedDebugView))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class PasswordRemoved : Event<PasswordHash>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly PasswordRemovedEvent item;

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[DebuggerNonUserCode]
		public PasswordRemovedEvent Item
		{
			[DebuggerNonUserCode]
			get
			{
				return item;
			}
		}

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
		[DebuggerNonUserCode]
		internal PasswordRemoved(PasswordRemovedEvent item)
		{
			this.item = item;
		}
	}

	/// <summary>
	/// Debugger proxy named by PasswordUpdated's DebuggerTypeProxy, so the debugger shows the Item
	/// property instead of the hidden item field.
	/// </summary>
	[SpecialName]
	internal class PasswordUpdatedDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PasswordUpdated _obj;

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
		[DebuggerNonUserCode]
		public PasswordUpdatedDebugView(PasswordUpdated obj)
		{
			_obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		[DebuggerNonUserCode]
		public PasswordUpdatedEvent<PasswordHash> Item
		{
			[DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}
	}

	/// <summary>
	/// Proxy for PasswordRemoved, exposing its item the same way.
	/// </summary>
	[SpecialName]
	internal class PasswordRemovedDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PasswordRemoved _obj;

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
		[DebuggerNonUserCode]
		public PasswordRemovedDebugView(PasswordRemoved obj)
		{
			_obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[DebuggerNonUserCode]
		public PasswordRemovedEvent Item
		{
			[DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}
	}

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
	[DebuggerNonUserCode]
	internal Event()
	{
	}

	/// <summary>
	/// Factory for the update case; the result is typed as the base, so callers handle only
	/// Event&lt;PasswordHash&gt;.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	public static Event<PasswordHash> NewPasswordUpdated(PasswordUpdatedEvent<PasswordHash> item)
	{
		return new PasswordUpdated(item);
	}

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsPasswordUpdated
	{
		[DebuggerNonUserCode]
		get
		{
			return this is PasswordUpdated;
		}
	}

	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	public static Event<PasswordHash> NewPasswordRemoved(PasswordRemovedEvent item)
	{
		return new PasswordRemoved(item);
	}

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsPasswordRemoved
	{
		[DebuggerNonUserCode]
		get
		{
			return this is PasswordRemoved;
		}
	}

	/// <summary>
	/// Tag is 0 for PasswordUpdated and 1 for PasswordRemoved; any instance that is not
	/// PasswordRemoved reports 0. CompareTo uses this same order.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public int Tag
	{
		[DebuggerNonUserCode]
		get
		{
			int result;
			if (this is PasswordRemoved)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}
	}

	/// <summary>
	/// Called by the DebuggerDisplay attributes on the type and its cases; it uses the "%+0.8A"
	/// format, unlike ToString's "%+A".
	/// </summary>
	[DebuggerNonUserCode]
	[SpecialName]
	internal object __DebugDisplay()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<PasswordHash>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<PasswordHash>, string>, Unit, string, string, Event<PasswordHash>>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders first by case: num and num2 are the tags, so comparing PasswordUpdated (0) with
	/// PasswordRemoved (1) returns 0 - 1 = -1, and every update sorts before every removal. Only
	/// when the cases match are the payloads compared, with the library's generic comparer; the
	/// casts of obj succeed there because the tags agree. A null argument returns 1, sorting below
	/// any instance.
	/// </summary>
	public int CompareTo(Event<PasswordHash> obj)
	{
		if (this == null)
		{
			if (obj == null)
			{
				return 0;
			}
			return -1;
		}
		if (obj == null)
		{
			return 1;
		}
		int num = ((this is PasswordRemoved) ? 1 : 0);
		int num2 = ((obj is PasswordRemoved) ? 1 : 0);
		return (num != num2) ? (num - num2) : ((this is PasswordUpdated passwordUpdated) ? passwordUpdated.item.CompareTo(((PasswordUpdated)obj).item, LanguagePrimitives.GenericComparer) : ((PasswordRemoved)this).item.CompareTo(((PasswordRemoved)obj).item, LanguagePrimitives.GenericComparer));
	}

	/// <summary>
	/// A non-Event argument makes the cast throw InvalidCastException, while null passes through
	/// and yields 1.
	/// </summary>
	public int CompareTo(object obj)
	{
		return CompareTo((Event<PasswordHash>)obj);
	}

	/// <summary>
	/// Same ordering as CompareTo(Event), but comp is passed down to the payload comparison, so a
	/// caller-supplied comparer reaches the nested Password and Time values.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		Event<PasswordHash> @event = (Event<PasswordHash>)obj;
		if (this == null)
		{
			if ((Event<PasswordHash>)obj == null)
			{
				return 0;
			}
			return -1;
		}
		if ((Event<PasswordHash>)obj == null)
		{
			return 1;
		}
		int num = ((this is PasswordRemoved) ? 1 : 0);
		int num2 = ((@event is PasswordRemoved) ? 1 : 0);
		return (num != num2) ? (num - num2) : ((this is PasswordUpdated passwordUpdated) ? passwordUpdated.item.CompareTo(((PasswordUpdated)@event).item, comp) : ((PasswordRemoved)this).item.CompareTo(((PasswordRemoved)@event).item, comp));
	}

	/// <summary>
	/// Mixes the payload hash with the case index. For PasswordUpdated num is 0, so
	/// (0&lt;&lt;6)+(0&gt;&gt;2) adds nothing and the result is -1640531527 + payloadHash. For
	/// PasswordRemoved num is 1, which adds (1&lt;&lt;6)+(1&gt;&gt;2) = 64, so equal payload hashes
	/// in different cases differ by 64. The additions wrap on overflow under C#'s default unchecked
	/// arithmetic.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		if (this != null)
		{
			int num = 0;
			if (this is PasswordUpdated passwordUpdated)
			{
				num = 0;
				return -1640531527 + (passwordUpdated.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			}
			PasswordRemoved passwordRemoved = (PasswordRemoved)this;
			num = 1;
			return -1640531527 + (passwordRemoved.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
		}
		return 0;
	}

	/// <summary>
	/// Sealed so no case can change hashing; it uses the library's generic equality comparer, in
	/// step with the Equals overloads.
	/// </summary>
	public sealed override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Here num and num2 are 1 for PasswordUpdated and 0 for PasswordRemoved, the reverse of Tag.
	/// They are only tested for equality, so what matters is whether the two cases match, and only
	/// then are the payloads compared with comp.
	/// </summary>
	public bool Equals(Event<PasswordHash> obj, IEqualityComparer comp)
	{
		if (this == null)
		{
			return obj == null;
		}
		if (obj == null)
		{
			return false;
		}
		Event<PasswordHash> obj2 = obj;
		int num = ((!(this is PasswordRemoved)) ? 1 : 0);
		int num2 = ((!(obj2 is PasswordRemoved)) ? 1 : 0);
		return num == num2 && ((this is PasswordUpdated passwordUpdated) ? passwordUpdated.item.Equals(((PasswordUpdated)obj2).item, comp) : ((PasswordRemoved)this).item.Equals(((PasswordRemoved)obj2).item, comp));
	}

	/// <summary>
	/// Returns false for null or any non-Event object instead of throwing, unlike
	/// CompareTo(object).
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp)
	{
		Event<PasswordHash> @event = obj as Event<PasswordHash>;
		if (@event != null)
		{
			return Equals(@event, comp);
		}
		return false;
	}

	/// <summary>
	/// Same case check as the comparer overload, but each payload uses its own default Equals
	/// rather than a passed comparer.
	/// </summary>
	public bool Equals(Event<PasswordHash> obj)
	{
		if (this != null)
		{
			if (obj == null)
			{
				return false;
			}
			int num = ((!(this is PasswordRemoved)) ? 1 : 0);
			int num2 = ((!(obj is PasswordRemoved)) ? 1 : 0);
			if (num == num2)
			{
				Event<PasswordHash> obj2 = obj;
				if (this is PasswordUpdated passwordUpdated)
				{
					return passwordUpdated.item.Equals(((PasswordUpdated)obj2).item);
				}
				PasswordRemoved passwordRemoved = (PasswordRemoved)this;
				return passwordRemoved.item.Equals(((PasswordRemoved)obj2).item);
			}
			return false;
		}
		return obj == null;
	}

	/// <summary>
	/// Routes to the typed Equals; sealed together with GetHashCode so a case cannot make equality
	/// and hashing disagree.
	/// </summary>
	public sealed override bool Equals(object obj)
	{
		Event<PasswordHash> @event = obj as Event<PasswordHash>;
		if (@event != null)
		{
			return Equals(@event);
		}
		return false;
	}
}

/// <summary>
/// Readonly record struct holding an update's data: Password, an Expirable wrapper around the hash,
/// and Time, a DateTimeOffset. Being a struct, it is copied by value wherever it is passed or
/// stored.
/// </summary>
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public readonly struct PasswordUpdatedEvent<PasswordHash> : IEquatable<PasswordUpdatedEvent<PasswordHash>>, IStructuralEquatable, IComparable<PasswordUpdatedEvent<PasswordHash>>, IComparable, IStructuralComparable
{
	/// <summary>
	/// aks backs Password and akt backs Time; the comparison, equality and hash methods below read
	/// these fields directly.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly Expirable<PasswordHash> aks;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly DateTimeOffset akt;

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public Expirable<PasswordHash> Password
	{
		[DebuggerNonUserCode]
		get
		{
			return aks;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public DateTimeOffset Time
	{
		[DebuggerNonUserCode]
		get
		{
			return akt;
		}
	}

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PasswordUpdatedEvent<>))]
	public PasswordUpdatedEvent(Expirable<PasswordHash> password, DateTimeOffset time)
	{
		aks = password;
		akt = time;
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PasswordUpdatedEvent<PasswordHash>, string>, Unit, string, string, PasswordUpdatedEvent<PasswordHash>>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Lexicographic order: Password decides unless it compares equal (num is 0), and then Time
	/// breaks the tie. For example, two updates with equal passwords are ordered by time, with the
	/// earlier Time comparing lower.
	/// </summary>
	public int CompareTo(PasswordUpdatedEvent<PasswordHash> obj)
	{
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent = obj;
		int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, aks, passwordUpdatedEvent.aks);
		if (num < 0)
		{
			return num;
		}
		if (num > 0)
		{
			return num;
		}
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent2 = obj;
		return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, akt, passwordUpdatedEvent2.akt);
	}

	/// <summary>
	/// Unboxing here throws NullReferenceException for null and InvalidCastException for any other
	/// type.
	/// </summary>
	public int CompareTo(object obj)
	{
		return CompareTo((PasswordUpdatedEvent<PasswordHash>)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent = (PasswordUpdatedEvent<PasswordHash>)obj;
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent2 = passwordUpdatedEvent;
		int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aks, passwordUpdatedEvent2.aks);
		if (num < 0)
		{
			return num;
		}
		if (num > 0)
		{
			return num;
		}
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent3 = passwordUpdatedEvent;
		return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, akt, passwordUpdatedEvent3.akt);
	}

	/// <summary>
	/// Hashes Time first, then Password. num starts at 0, so the first step gives -1640531527 +
	/// hash(akt), and that value is shifted and added into the second step with hash(aks). The
	/// order is the reverse of CompareTo and Equals; swapping it would change every hash value.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		int num = 0;
		int num2 = -1640531527;
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent2 = this;
		num = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, passwordUpdatedEvent2.akt) + ((num << 6) + (num >> 2)));
		int num3 = -1640531527;
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent3 = this;
		return num3 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, passwordUpdatedEvent3.aks) + ((num << 6) + (num >> 2)));
	}

	public override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Both fields must be equal under comp, and Time is checked only when Password matches.
	/// </summary>
	public bool Equals(PasswordUpdatedEvent<PasswordHash> obj, IEqualityComparer comp)
	{
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent = obj;
		if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aks, passwordUpdatedEvent.aks))
		{
			PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent2 = obj;
			return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, akt, passwordUpdatedEvent2.akt);
		}
		return false;
	}

	/// <summary>
	/// Accepts only a boxed PasswordUpdatedEvent&lt;PasswordHash&gt;; null or any other type
	/// returns false.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp)
	{
		object obj2 = obj;
		if (obj2 is PasswordUpdatedEvent<PasswordHash>)
		{
			PasswordUpdatedEvent<PasswordHash> obj3 = (PasswordUpdatedEvent<PasswordHash>)obj;
			return Equals(obj3, comp);
		}
		return false;
	}

	/// <summary>
	/// Uses the library's default equality on each field rather than a supplied comparer, checking
	/// Password before Time.
	/// </summary>
	public bool Equals(PasswordUpdatedEvent<PasswordHash> obj)
	{
		PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent = obj;
		if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aks, passwordUpdatedEvent.aks))
		{
			PasswordUpdatedEvent<PasswordHash> passwordUpdatedEvent2 = obj;
			return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(akt, passwordUpdatedEvent2.akt);
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		object obj2 = obj;
		if (obj2 is PasswordUpdatedEvent<PasswordHash>)
		{
			PasswordUpdatedEvent<PasswordHash> obj3 = (PasswordUpdatedEvent<PasswordHash>)obj;
			return Equals(obj3);
		}
		return false;
	}
}
