using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// Asks for the operator's session for Episode: starts it when there is none, passes with no events
/// when it is already that one, and is refused with SessionBusy while another episode runs.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnsureCommand<T0> : IEquatable<EnsureCommand<T0>>, IStructuralEquatable, IComparable<EnsureCommand<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 yt;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnsureCommand<>))]
    public EnsureCommand(T0 episode)
    {
        yt = episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => yt;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnsureCommand<T0>, string>, Unit, string, string, EnsureCommand<T0>>("%+A")).Invoke(this);

    public int CompareTo(EnsureCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((EnsureCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnsureCommand<T0>)obj;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, yt, other.yt);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, yt) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnsureCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, yt, obj.yt);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EnsureCommand<T0> other && Equals(other, comp);

    public bool Equals(EnsureCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(yt, obj.yt);

    public override bool Equals(object obj) => obj is EnsureCommand<T0> other && Equals(other);
}
