/*
 * Wraps the Level granted over operator sessions in an immutable struct. Each of ordering,
 * equality and hashing is delegated to FSharp.Core's generic routines on that one field, so the
 * struct's behaviour in sorted or hashed collections is that of its Level.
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
/// The right over operator sessions.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct OperatorSessionAccess : IEquatable<OperatorSessionAccess>, IStructuralEquatable, IComparable<OperatorSessionAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level session;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Session
    {
        [DebuggerNonUserCode] get => session;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OperatorSessionAccess))]
    public OperatorSessionAccess(Level session)
    {
        this.session = session;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OperatorSessionAccess, string>, Unit, string, string, OperatorSessionAccess>("%+A")).Invoke(this);

    public int CompareTo(OperatorSessionAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((OperatorSessionAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The unboxing cast means a null or a value of another type throws here instead of
        // returning.
        var other = (OperatorSessionAccess)obj;
        int num;
        // Whatever generic comparison gives for the two Level values is returned unchanged, with
        // comp used for that comparison.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, session, other.session);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The seed is 0, so both shift terms are 0 and the hash is simply the constant plus the
        // Level's generic hash, wrapping on overflow.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, session) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// comp decides how the two Level values are tested for equality.
    /// </summary>
    public bool Equals(OperatorSessionAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, session, obj.session);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OperatorSessionAccess other && Equals(other, comp);

    /// <summary>
    /// Uses ER generic equality without a comparer; both Equals(OperatorSessionAccess) and
    /// Equals(object) end here.
    /// </summary>
    public bool Equals(OperatorSessionAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(session, obj.session);

    public override bool Equals(object obj) => obj is OperatorSessionAccess other && Equals(other);
}
