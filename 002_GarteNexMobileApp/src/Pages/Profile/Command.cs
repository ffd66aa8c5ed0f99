/*
 * Wraps a profile page command in a single case holding a result: Ok carries an OkCommand paired
 * with an Initiator.Key, and Error carries an ErrorCommand. Equality, hashing and ordering all
 * defer to the F# structural functions on that result, so two commands are equal exactly when
 * their results are.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What the profile page sends: a command of the form, for the signed-in user, or of the screen
/// shown instead.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only field; every comparison, hash and equality reads it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand> item;

    [DebuggerNonUserCode]
    internal Command(FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand> item)
    {
        this.item = item;
    }

    /// <summary>
    /// Since the constructor is internal, this is how code outside the assembly builds a Command.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewCommand(FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand> item) => new(item);

    /// <summary>
    /// Always 0, since there is only one case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand> Item => item;

    /// <summary>
    /// Debugger text, from the "%+0.8A" format.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Compares with the F# core library's generic comparer.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An object of another type throws InvalidCastException; null becomes a null Command, which
    /// compares as less than this.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    private int CompareTo(Command obj, IComparer comp)
    {
        // Any command is greater than null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Ordering falls to the result, compared structurally with the given comparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand>>(comp, item, obj.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // hash starts at 0, so the mixing term (hash << 6) + (hash >> 2) is 0 and the result is
        // -1640531527 plus the result's hash.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand>>(comp, item) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is never equal; otherwise the results are compared with the given comparer.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand>>(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Compares the results with the F# ER equality, with no comparer passed.
    /// </summary>
    public bool Equals(Command obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkCommand>, global::GarteNex.Mobile.App.Pages.Profile.ErrorCommand>>(item, obj.item);

    /// <summary>
    /// Null and objects of other types are never equal.
    /// </summary>
    public override bool Equals(object obj) => obj is Command other && Equals(other);
}
