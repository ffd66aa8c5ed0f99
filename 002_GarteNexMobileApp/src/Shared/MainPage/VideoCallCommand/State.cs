/*
 * Wraps an optional StartedState in a single-case value union, so a video call command is either
 * not started (ValueNone) or holds its started data. Equality, ordering and hashing all go to the
 * wrapped value option, using the F# generic comparers when none is passed in, and text output
 * comes from F# structured printing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

[Serializable]
[Struct]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable {
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly FSharpValueOption<StartedState> item;

	private State(FSharpValueOption<StartedState> item) {
		this.item = item;
	}

	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	public static State NewState(FSharpValueOption<StartedState> item) => new(item);

	[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
	public FSharpValueOption<StartedState> Item => item;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag => 0;

	internal object __DebugDisplay() {
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString() {
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string>("%+A")).Invoke(this);
	}

	public int CompareTo(State obj) {
		return item.CompareTo((object)obj.item, LanguagePrimitives.GenericComparer);
	}

	public int CompareTo(object obj) {
		// Unboxes directly, so a non-State argument throws instead of giving an ordering.
		return CompareTo((State)obj);
	}

	public int CompareTo(object obj, IComparer comp) {
		State other = (State)obj;
		return item.CompareTo((object)other.item, comp);
	}

	public int GetHashCode(IEqualityComparer comp) {
		int hash = 0;
		// With hash starting at 0 the shift terms add nothing, so an item hash of 10 gives 10 -
		// 1640531527 = -1640531517.
		hash = -1640531527 + (item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override int GetHashCode() {
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(State obj, IEqualityComparer comp) {
		return item.Equals((object)obj.item, comp);
	}

	public bool Equals(object obj, IEqualityComparer comp) {
		if (obj is State other) {
			return Equals(other, comp);
		}
		return false;
	}

	public bool Equals(State obj) {
		// Uses F# equivalence-relation equality, so a NaN inside the started state still counts as
		// equal to itself.
		return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);
	}

	public override bool Equals(object obj) {
		if (obj is State other) {
			return Equals(other);
		}
		return false;
	}
}
