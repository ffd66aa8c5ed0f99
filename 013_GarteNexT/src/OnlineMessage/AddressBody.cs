/*
 * Wraps one value of any type T0 as an immutable struct whose ordering, equality, hashing and text
 * form all defer to that value through the F# LanguagePrimitives generic helpers. Each interface
 * overload reads the address field from both sides and passes the two values to the matching
 * helper, so an AddressBody behaves as its wrapped value does under those helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AddressBody<T0> : IEquatable<AddressBody<T0>>, System.Collections.IStructuralEquatable, IComparable<AddressBody<T0>>, IComparable, System.Collections.IStructuralComparable
{
	[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly T0 address;

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public T0 Address
	{
		[DebuggerNonUserCode]
		get
		{
			return address;
		}
	}

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AddressBody<>))]
	public AddressBody(T0 address)
	{
		this.address = address;
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AddressBody<T0>, string>>(new PrintfFormat<FSharpFunc<AddressBody<T0>, string>, Unit, string, string, AddressBody<T0>>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders two bodies only by their wrapped addresses, using the default F# generic comparer;
	/// obj arrives by value, so the ref local aliases that copy.
	/// </summary>
	public int CompareTo(AddressBody<T0> obj)
	{
		ref AddressBody<T0> reference = ref obj;
		IComparer genericComparer = LanguagePrimitives.GenericComparer;
		T0 val = address;
		T0 val2 = reference.address;
		return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, val, val2);
	}

	/// <summary>
	/// Unboxes obj, so null throws NullReferenceException and a boxed value of another type throws
	/// InvalidCastException, unlike Equals(object), which returns false.
	/// </summary>
	public int CompareTo(object obj)
	{
		return CompareTo((AddressBody<T0>)obj);
	}

	/// <summary>
	/// Same ordering as the typed overload, but the caller's comparer is applied to the two
	/// addresses.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		AddressBody<T0> obj2 = (AddressBody<T0>)obj;
		ref AddressBody<T0> reference = ref obj2;
		IComparer comp2 = comp;
		T0 val = address;
		T0 val2 = reference.address;
		return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp2, val, val2);
	}

	/// <summary>
	/// num is fixed at 0, so the mixing term (num &lt;&lt; 6) + (num &gt;&gt; 2) adds 0 and the
	/// hash is the fixed constant plus the address hash from comp; an address hash of 10 gives
	/// -1640531517.
	/// </summary>
	public int GetHashCode(System.Collections.IEqualityComparer comp)
	{
		int num = 0;
		int num2 = -1640531527;
		System.Collections.IEqualityComparer comp2 = comp;
		T0 val = address;
		return num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp2, val) + ((num << 6) + (num >> 2)));
	}

	public override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(AddressBody<T0> obj, System.Collections.IEqualityComparer comp)
	{
		ref AddressBody<T0> reference = ref obj;
		System.Collections.IEqualityComparer comp2 = comp;
		T0 val = address;
		T0 val2 = reference.address;
		return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp2, val, val2);
	}

	public bool Equals(object obj, System.Collections.IEqualityComparer comp)
	{
		object obj2 = obj;
		if (obj2 is AddressBody<T0>)
		{
			AddressBody<T0> obj3 = (AddressBody<T0>)obj;
			return Equals(obj3, comp);
		}
		return false;
	}

	/// <summary>
	/// Uses the ER form of generic equality, under which a floating-point NaN equals itself, while
	/// the comparer overload leaves that decision to comp.
	/// </summary>
	public bool Equals(AddressBody<T0> obj)
	{
		ref AddressBody<T0> reference = ref obj;
		T0 val = address;
		T0 val2 = reference.address;
		return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(val, val2);
	}

	/// <summary>
	/// Null or any object that is not a boxed AddressBody&lt;T0&gt; yields false rather than an
	/// exception.
	/// </summary>
	public override bool Equals(object obj)
	{
		object obj2 = obj;
		if (obj2 is AddressBody<T0>)
		{
			AddressBody<T0> obj3 = (AddressBody<T0>)obj;
			return Equals(obj3);
		}
		return false;
	}
}
