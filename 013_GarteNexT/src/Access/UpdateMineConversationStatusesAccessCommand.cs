/*
 * Carries one Range as a readonly F# record struct, used as a command that sets the span over
 * which one's own conversation statuses may be seen. The constructor stores it as given and the
 * Mine property returns it. Comparison, hashing and equality each read only that field through F#
 * generic operations.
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
/// Sets the span over which one's own conversation statuses may be seen.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct UpdateMineConversationStatusesAccessCommand : IEquatable<UpdateMineConversationStatusesAccessCommand>, IStructuralEquatable, IComparable<UpdateMineConversationStatusesAccessCommand>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The command's only data; two commands are equal exactly when their mine ranges are.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Range mine;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Range Mine
    {
        [DebuggerNonUserCode] get => mine;
    }

    /// <summary>
    /// Stores the Range unchanged; no bounds or ordering of the range are checked here.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateMineConversationStatusesAccessCommand))]
    public UpdateMineConversationStatusesAccessCommand(Range mine)
    {
        this.mine = mine;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMineConversationStatusesAccessCommand, string>, Unit, string, string, UpdateMineConversationStatusesAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(UpdateMineConversationStatusesAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes the argument, so null throws NullReferenceException and a boxed value of another
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UpdateMineConversationStatusesAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (UpdateMineConversationStatusesAccessCommand)obj;
        int num;
        // A struct cannot be null, so no null branch is needed; the result is the Range comparison
        // under comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mine, other.mine);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from 0 the shifted terms are 0, so the hash is -1640531527 plus the Range's
        // hash; for a Range hash of -7 it is -1640531534.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mine) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Passes comp to the Range equality, so a supplied comparer governs how its parts match.
    /// </summary>
    public bool Equals(UpdateMineConversationStatusesAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mine, obj.mine);

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateMineConversationStatusesAccessCommand other && Equals(other, comp);

    public bool Equals(UpdateMineConversationStatusesAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mine, obj.mine);

    /// <summary>
    /// A null or foreign obj fails the type pattern and returns false without comparing mine.
    /// </summary>
    public override bool Equals(object obj) => obj is UpdateMineConversationStatusesAccessCommand other && Equals(other);
}
