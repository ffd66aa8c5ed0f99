/*
 * Carries one Range as a readonly F# record struct, used as a command that sets the span over
 * which anyone's conversation statuses may be seen. The constructor stores the Range as given and
 * the Any property reads it back. Every comparison, hash and equality check uses that single field
 * through F# generic operations.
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
/// Sets the span over which anyone's conversation statuses may be seen.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct UpdateAnyConversationStatusesAccessCommand : IEquatable<UpdateAnyConversationStatusesAccessCommand>, IStructuralEquatable, IComparable<UpdateAnyConversationStatusesAccessCommand>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backs the Any property and the any constructor argument; it is the whole payload of the
    /// command.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Range aon;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Range Any
    {
        [DebuggerNonUserCode] get => aon;
    }

    /// <summary>
    /// Takes any Range as it comes; nothing checks or reshapes it before it is stored.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateAnyConversationStatusesAccessCommand))]
    public UpdateAnyConversationStatusesAccessCommand(Range any)
    {
        this.aon = any;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateAnyConversationStatusesAccessCommand, string>, Unit, string, string, UpdateAnyConversationStatusesAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(UpdateAnyConversationStatusesAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException for null and InvalidCastException for a boxed value
    /// of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UpdateAnyConversationStatusesAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (UpdateAnyConversationStatusesAccessCommand)obj;
        int num;
        // The struct cannot be null, so the order is simply that of the two Range values under
        // comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aon, other.aon);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Because num starts at 0 the shift terms add nothing: the result is -1640531527 plus the
        // Range's hash, so a Range hash of 1 gives -1640531526.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aon) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Passes comp to the Range comparison, so a custom comparer decides how the Range parts match.
    /// </summary>
    public bool Equals(UpdateAnyConversationStatusesAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aon, obj.aon);

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateAnyConversationStatusesAccessCommand other && Equals(other, comp);

    public bool Equals(UpdateAnyConversationStatusesAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aon, obj.aon);

    /// <summary>
    /// Returns false for null or for any object that is not this command type, before any field is
    /// read.
    /// </summary>
    public override bool Equals(object obj) => obj is UpdateAnyConversationStatusesAccessCommand other && Equals(other);
}
