/*
 * Represents a right's reach as two cases, Mine with tag 0 and Any with tag 1. Each case is a
 * single object created once and returned by its static property. All equality, hashing and
 * ordering work on the tag alone, so Mine sorts before Any and each value's hash is its tag. The
 * subclasses _Mine and _Any exist only to fix each object's tag through the base constructor. Text
 * for ToString and the debugger comes from FSharp.Core %A structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// How far a right reaches: to the employee's own items only, or to anyone's.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Level : IEquatable<Level>, IStructuralEquatable, IComparable<Level>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int Mine = 0;
        public const int Any = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so cases can only be defined in this assembly. DynamicDependency keeps the listed
    /// members from being removed by trimming.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Level))]
    [DebuggerNonUserCode]
    internal Level(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Created once at type initialisation. Mine returns this same object on every read, so two
    /// Mine values are also the same reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Level _unique_Mine = new _Mine();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Level Mine
    {
        [DebuggerNonUserCode] get => _unique_Mine;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Level _unique_Any = new _Any();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Level Any
    {
        [DebuggerNonUserCode] get => _unique_Any;
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Mine : Level
    {
        /// <summary>
        /// Passes tag 0 to match Tags.Mine. Changing it would shift both ordering and hashing.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Level))]
        [DebuggerNonUserCode]
        internal _Mine()
            : base(0)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Any : Level
    {
        /// <summary>
        /// Passes tag 1 to match Tags.Any. Ordering relies on this number being higher than Mine's.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Level))]
        [DebuggerNonUserCode]
        internal _Any()
            : base(1)
        {
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Level, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Level, string>, Unit, string, string, Level>("%+A")).Invoke(this);

    /// <summary>
    /// Delegates to the structural overload; a null argument passes through the cast and yields 1.
    /// </summary>
    public int CompareTo(Level obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Level)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Level)obj;
        if (other is null) return 1;
        // Example: Mine.CompareTo(Any) is 0 - 1 = -1, and Any.CompareTo(Mine) is 1. Two values of
        // the same case fall through to 0 because cases carry no fields.
        if (_tag != other._tag) return _tag - other._tag;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        return _tag;
    }

    /// <summary>
    /// Sealed so case subclasses cannot override it. Mine hashes to 0 and Any to 1.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Level obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        return true;
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Level other && Equals(other, comp);

    /// <summary>
    /// Matches on the tag only: Mine equals Mine, Mine never equals Any, and null gives false.
    /// </summary>
    public bool Equals(Level obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        return true;
    }

    public sealed override bool Equals(object obj) => obj is Level other && Equals(other);
}
