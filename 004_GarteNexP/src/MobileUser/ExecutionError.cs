/*
 * Models the four refusal reasons as shared instances told apart by an integer tag from 0 to 3,
 * whose numbers are listed in Tags. Each case property returns the same instance every time.
 * Comparison, equality and hashing use only the tag, so any two instances with the same number
 * behave as the same case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// Why Command.execute refused a profile update: a first or last name left blank, an emergency
/// contact that is not nine digits, or an address to remove that the profile does not hold. No
/// case carries data, so equality, ordering and hashing follow the case number alone.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ExecutionError : IEquatable<ExecutionError>, IStructuralEquatable, IComparable<ExecutionError>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers of the cases; they match the numbers given to the shared instances below, so
    /// code can switch on Tag against them.
    /// </summary>
    public static class Tags
    {
        public const int InvalidFirstName = 0;
        public const int InvalidLastName = 1;
        public const int InvalidEmergencyContact = 2;
        public const int NoAddress = 3;
    }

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
    /// One instance per case, created once with the type; the case properties hand these out.
    /// </summary>
    internal static readonly ExecutionError _unique_InvalidFirstName = new(0);
    internal static readonly ExecutionError _unique_InvalidLastName = new(1);
    internal static readonly ExecutionError _unique_InvalidEmergencyContact = new(2);
    internal static readonly ExecutionError _unique_NoAddress = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ExecutionError InvalidFirstName => _unique_InvalidFirstName;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ExecutionError InvalidLastName => _unique_InvalidLastName;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ExecutionError InvalidEmergencyContact => _unique_InvalidEmergencyContact;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ExecutionError NoAddress => _unique_NoAddress;

    /// <summary>
    /// Each test reads only the tag, so it holds for any instance with that number.
    /// </summary>
    public bool IsInvalidFirstName => _tag == 0;
    public bool IsInvalidLastName => _tag == 1;
    public bool IsInvalidEmergencyContact => _tag == 2;
    public bool IsNoAddress => _tag == 3;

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
    /// A null casts without error and reaches the typed overload, which returns 1; another type
    /// throws InvalidCastException. Tags run from 0 to 3, so the subtraction stays between -3 and
    /// 3; for example, InvalidFirstName against NoAddress gives 0 - 3 = -3.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ExecutionError)obj);

    /// <summary>
    /// The comparer is ignored; the tag alone orders the cases.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((ExecutionError)obj);

    /// <summary>
    /// The hash is the tag itself, 0 to 3, and it also ignores the comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is never equal; otherwise only the tags are compared, so the references need not match.
    /// </summary>
    public bool Equals(ExecutionError obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is ExecutionError other && Equals(other, comp);

    public bool Equals(ExecutionError obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is ExecutionError other && Equals(other);
}
