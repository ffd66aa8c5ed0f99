/*
 * Carries the typed code string as an immutable value; equality, ordering and hash all depend on
 * that string and never on the type argument.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The code the user typed in to confirm the phone number. The type argument only keeps the command
/// in step with the session it is meant for.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct VerifyCommand<TCommand> : IEquatable<VerifyCommand<TCommand>>, IStructuralEquatable, IComparable<VerifyCommand<TCommand>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string code;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Code
    {
        [DebuggerNonUserCode] get => code;
    }

    /// <summary>
    /// Accepts any string, null or empty included, without checking;
    /// default(VerifyCommand&lt;TCommand&gt;) holds a null code.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VerifyCommand<>))]
    public VerifyCommand(string code)
    {
        this.code = code;
    }

    /// <summary>
    /// F# %+A formatting, which puts the code itself into the output.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VerifyCommand<TCommand>, string>, Unit, string, string, VerifyCommand<TCommand>>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer so the typed and structural overloads agree.
    /// </summary>
    public int CompareTo(VerifyCommand<TCommand> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or another type, and a VerifyCommand with a different type argument
    /// counts as another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((VerifyCommand<TCommand>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (VerifyCommand<TCommand>)obj;
        int num;
        // F# generic comparison of strings is ordinal, so "B" sorts before "a" and no culture
        // rules apply.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, code, other.code);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num at 0 the result is -1640531527 plus the string's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, code) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(VerifyCommand<TCommand> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, code, obj.code);

    public bool Equals(object obj, IEqualityComparer comp) => obj is VerifyCommand<TCommand> other && Equals(other, comp);

    /// <summary>
    /// An exact, case-sensitive match of the two codes under F# equivalence-relation equality.
    /// </summary>
    public bool Equals(VerifyCommand<TCommand> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(code, obj.code);

    /// <summary>
    /// False for null, another type, or the same code under a different type argument.
    /// </summary>
    public override bool Equals(object obj) => obj is VerifyCommand<TCommand> other && Equals(other);
}
