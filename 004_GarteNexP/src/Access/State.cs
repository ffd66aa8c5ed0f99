/*
 * Pairs an optional Name with a visibility flag in an immutable value, with structural equality,
 * hashing, ordering and %+A printing over both fields. Equality needs both fields to match.
 * Ordering looks at the name first and uses visibility only to break a tie. The hash mixes
 * visibility in first and the name second. Because the name is a value option, ValueNone marks an
 * unnamed level without any null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Access;

/// <summary>
/// An access level: its name, if it has one, and whether it is shown. StateModule.reducer folds
/// the events into it.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone when the level has no name; read by Name and by every comparison below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Name> name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool visible;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Name> Name
    {
        [DebuggerNonUserCode] get => name;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool Visible
    {
        [DebuggerNonUserCode] get => visible;
    }

    /// <summary>
    /// DynamicDependency keeps the fields and properties for trimmed builds that read this record
    /// by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State))]
    public State(FSharpValueOption<Name> name, bool visible)
    {
        // Both fields are taken as given; nothing here ties visibility to whether a name is
        // present.
        this.name = name;
        this.visible = visible;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    public int CompareTo(State obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State)obj;
        int num;
        // Name decides first. F# compares value options by case, so ValueNone sorts before any
        // ValueSome, and two present names compare by their own ordering.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, name, other.name);
        if (num != 0) return num;
        // Reached only when the names are equal; false sorts before true, so a hidden level
        // precedes a shown one with the same name.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, visible, other.visible);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num at 0 this step yields -1640531527 plus the visibility hash. The next line
        // shifts that result into the name's hash, so swapping the two lines changes every hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, visible) + ((num << 6) + (num >> 2)));
        // If visible hashed to 1, num would be -1640531526 here and then become -1640531527 +
        // nameHash + ((-1640531526 << 6) + (-1640531526 >> 2)), wrapping on overflow in an
        // unchecked build.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, name) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(State obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, name, obj.name)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, visible, obj.visible);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Both fields must match by F#'s equivalence-relation equality; when the names differ,
    /// &amp;&amp; skips the visibility check.
    /// </summary>
    public bool Equals(State obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(name, obj.name)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(visible, obj.visible);

    /// <summary>
    /// Returns false, rather than throwing, for null or a boxed value of another type.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
