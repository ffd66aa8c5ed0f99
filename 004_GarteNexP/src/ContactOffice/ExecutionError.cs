/*
 * Represents eight refusal reasons as one class whose instances differ only by an integer tag.
 * Each reason has exactly one instance, created once in a static field and handed out by a static
 * property, so callers never construct one. The Is* properties test the tag, and equality, hashing
 * and ordering all reduce to comparing or returning that same tag. Debugger and ToString text come
 * from FSharp.Core's %A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Why CommandModule.execute refused a command: the change it asks for is already the state, or
/// what it would remove is not there. No case carries data, so equality, ordering and hashing
/// follow the case number alone.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ExecutionError : IEquatable<ExecutionError>, IStructuralEquatable, IComparable<ExecutionError>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant matches the number given to the constructor in the matching _unique_ field and
    /// tested by the matching Is* property, so all three must change together.
    /// </summary>
    public static class Tags
    {
        public const int NameUpdateWithTheSameValue = 0;
        public const int NoName = 1;
        public const int TagAlreadyExists = 2;
        public const int NoTag = 3;
        public const int PrivatePhoneNumberAlreadyExists = 4;
        public const int NoPrivatePhoneNumber = 5;
        public const int PublicPhoneNumberAlreadyExists = 6;
        public const int NoPublicPhoneNumber = 7;
    }

    /// <summary>
    /// Holds 0 to 7 and is set only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExecutionError))]
    [DebuggerNonUserCode]
    internal ExecutionError(int _tag)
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
    /// Because each case has one instance, references from the same property are identical, though
    /// Equals compares tags rather than references.
    /// </summary>
    internal static readonly ExecutionError _unique_NameUpdateWithTheSameValue = new(0);
    internal static readonly ExecutionError _unique_NoName = new(1);
    internal static readonly ExecutionError _unique_TagAlreadyExists = new(2);
    internal static readonly ExecutionError _unique_NoTag = new(3);
    internal static readonly ExecutionError _unique_PrivatePhoneNumberAlreadyExists = new(4);
    internal static readonly ExecutionError _unique_NoPrivatePhoneNumber = new(5);
    internal static readonly ExecutionError _unique_PublicPhoneNumberAlreadyExists = new(6);
    internal static readonly ExecutionError _unique_NoPublicPhoneNumber = new(7);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ExecutionError NameUpdateWithTheSameValue => _unique_NameUpdateWithTheSameValue;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ExecutionError NoName => _unique_NoName;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ExecutionError TagAlreadyExists => _unique_TagAlreadyExists;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ExecutionError NoTag => _unique_NoTag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ExecutionError PrivatePhoneNumberAlreadyExists => _unique_PrivatePhoneNumberAlreadyExists;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static ExecutionError NoPrivatePhoneNumber => _unique_NoPrivatePhoneNumber;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static ExecutionError PublicPhoneNumberAlreadyExists => _unique_PublicPhoneNumberAlreadyExists;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static ExecutionError NoPublicPhoneNumber => _unique_NoPublicPhoneNumber;

    public bool IsNameUpdateWithTheSameValue => _tag == 0;
    public bool IsNoName => _tag == 1;
    public bool IsTagAlreadyExists => _tag == 2;
    public bool IsNoTag => _tag == 3;
    public bool IsPrivatePhoneNumberAlreadyExists => _tag == 4;
    public bool IsNoPrivatePhoneNumber => _tag == 5;
    public bool IsPublicPhoneNumberAlreadyExists => _tag == 6;
    public bool IsNoPublicPhoneNumber => _tag == 7;

    /// <summary>
    /// Used by the DebuggerDisplay attribute; "%+0.8A" limits how deep the printed value goes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, ExecutionError>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(ExecutionError obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A null casts to null and yields 1; an object of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ExecutionError)obj);

    /// <summary>
    /// The comparer is ignored because there is no payload to hand it.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((ExecutionError)obj);

    /// <summary>
    /// The hash is the tag itself, so NoTag hashes to 3; comp is ignored.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Any two values with the same tag are equal, so this agrees with GetHashCode.
    /// </summary>
    public bool Equals(ExecutionError obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is ExecutionError other && Equals(other, comp);

    public bool Equals(ExecutionError obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is ExecutionError other && Equals(other);
}
