/*
 * Wraps an optional last open session in an immutable struct record. The field is an F# value
 * option, so an empty state needs no allocation. Equality, hashing and ordering pass that option
 * to the F# core library's generic helpers, and these in turn reach into the OpenSession when one
 * is present. The parameterless overloads supply the library's default comparers, except Equals,
 * which uses equivalence-relation equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// A conversation that is not open: the session it had when it was last closed, or none before it
/// was ever opened.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ClosedSession<Direction, Operator> : IEquatable<ClosedSession<Direction, Operator>>, IStructuralEquatable, IComparable<ClosedSession<Direction, Operator>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<OpenSession<Direction, Operator>> lastSession;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedSession<,>))]
    public ClosedSession(FSharpValueOption<OpenSession<Direction, Operator>> lastSession)
    {
        this.lastSession = lastSession;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<OpenSession<Direction, Operator>> LastSession
    {
        [DebuggerNonUserCode] get => lastSession;
    }

    /// <summary>
    /// The "%+A" structured format prints ValueNone, or ValueSome together with the session inside
    /// it.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClosedSession<Direction, Operator>, string>, Unit, string, string, ClosedSession<Direction, Operator>>("%+A")).Invoke(this);

    public int CompareTo(ClosedSession<Direction, Operator> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for another type and NullReferenceException for null,
    /// because this is a struct.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ClosedSession<Direction, Operator>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ClosedSession<Direction, Operator>)obj;
        // ValueNone has the lower case number of the option, so it sorts before any ValueSome. Two
        // ValueSome values compare the OpenSession inside them through comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, lastSession, other.lastSession);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The shift term on the starting 0 is 0, so the result is the constant plus the option's
        // hash. For example, an option hash of 10 gives -1640531517; sums past the int range wrap.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lastSession) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ClosedSession<Direction, Operator> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, lastSession, obj.lastSession);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ClosedSession<Direction, Operator> other && Equals(other, comp);

    /// <summary>
    /// Two ValueNone values are equal, while ValueNone never equals a ValueSome. Two ValueSome
    /// values are equal when their sessions are equal under equivalence-relation equality.
    /// </summary>
    public bool Equals(ClosedSession<Direction, Operator> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lastSession, obj.lastSession);

    /// <summary>
    /// Null or another type gives false, not an exception.
    /// </summary>
    public override bool Equals(object obj) => obj is ClosedSession<Direction, Operator> other && Equals(other);
}
