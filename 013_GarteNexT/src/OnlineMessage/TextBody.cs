/*
 * Wraps a single string as an immutable struct whose ordering, equality and hashing use that
 * string directly instead of the F# generic helpers. Ordering is ordinal, equality uses the static
 * string.Equals, and the comparer arguments of the structural overloads are ignored. A default
 * instance holds a null text, which comparison, equality and hashing all accept.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

[Serializable]
[Microsoft.FSharp.Core.Struct]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public readonly struct TextBody : System.IEquatable<TextBody>, System.Collections.IStructuralEquatable, System.IComparable<TextBody>, System.IComparable, System.Collections.IStructuralComparable
{
	[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly string text;

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string Text
	{
		[DebuggerNonUserCode]
		get
		{
			return this.text;
		}
	}

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextBody))]
	public TextBody(string text)
	{
		this.text = text;
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TextBody, string>>(new PrintfFormat<FSharpFunc<TextBody, string>, Unit, string, string, TextBody>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Compares ordinally by UTF-16 code unit with no culture rules; string.CompareOrdinal ranks a
	/// null text below any non-null text and treats two null texts as equal.
	/// </summary>
	public int CompareTo(TextBody obj)
	{
		ref TextBody reference = ref obj;
		return string.CompareOrdinal(this.text, reference.text);
	}

	public int CompareTo(object obj)
	{
		return this.CompareTo((TextBody)obj);
	}

	/// <summary>
	/// comp is ignored, so the result matches the typed overload; a null obj throws on unboxing.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		TextBody obj2 = (TextBody)obj;
		ref TextBody reference = ref obj2;
		return string.CompareOrdinal(this.text, reference.text);
	}

	/// <summary>
	/// comp is ignored: the text's own GetHashCode is used, or 0 when text is null. num is 0, so
	/// the mixing term adds nothing, and a default TextBody hashes to exactly -1640531527.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		int num = 0;
		int num2 = -1640531527;
		string text = this.text;
		string value = text;
		int hashCode;
		if (value == null)
		{
			hashCode = 0;
		}
		else
		{
			hashCode = value.GetHashCode();
		}

		return num2 + (hashCode + ((num << 6) + (num >> 2)));
	}

	public override int GetHashCode()
	{
		return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Ordinal, case-sensitive test through the static string.Equals, which treats two null texts
	/// as equal; comp is ignored, so this matches the typed overload.
	/// </summary>
	public bool Equals(TextBody obj, IEqualityComparer comp)
	{
		ref TextBody reference = ref obj;
		return string.Equals(this.text, reference.text);
	}

	/// <summary>
	/// Null or an object that is not a boxed TextBody gives false rather than throwing.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp)
	{
		object obj2 = obj;
		if (obj2 is TextBody)
		{
			TextBody obj3 = (TextBody)obj;
			return this.Equals(obj3, comp);
		}
		return false;
	}

	public bool Equals(TextBody obj)
	{
		ref TextBody reference = ref obj;
		return string.Equals(this.text, reference.text);
	}

	public override bool Equals(object obj)
	{
		object obj2 = obj;
		if (obj2 is TextBody)
		{
			TextBody obj3 = (TextBody)obj;
			return this.Equals(obj3);
		}
		return false;
	}
}
