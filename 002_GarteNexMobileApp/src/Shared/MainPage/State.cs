/*
 * Bundles the states of the main page's call, SOS and video-call commands into one immutable
 * record, which the page reducer rebuilds for each event. Each slot is replaced whole, never
 * mutated. Equality, hashing and ordering combine the three slots through the F# library's generic
 * helpers, so two page states are equal exactly when all three command states are.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// The emergency call, SOS and video call started from the main page.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Call command state. It is read directly by the page reducer and compared first, so it
    /// decides ordering before the other two fields.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State csl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State csm;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State csn;

    /// <summary>
    /// Takes the three command states in call, SOS, video order. The page reducer passes the two it
    /// does not change straight through.
    /// </summary>
    public State(global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State callCommand, global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State sosCommand, global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State videoCallCommand)
    {
        this.csl = callCommand;
        this.csm = sosCommand;
        this.csn = videoCallCommand;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State CallCommand => csl;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State SosCommand => csm;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State VideoCallCommand => csn;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((State)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(State obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State>(comp, csl, obj.csl);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State>(comp, csm, obj.csm);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State>(comp, csn, obj.csn);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are hashed in reverse declaration order, video call first, and each step folds in
        // the previous hash. For example, if this first step yields 8, the next step adds (8 << 6)
        // + (8 >> 2) = 514 to the constant plus the SOS hash. Overflow wraps under C#'s default
        // unchecked arithmetic.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State>(comp, csn) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State>(comp, csm) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State>(comp, csl) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first unequal field, in declaration order, and passes the comparer down to each
    /// command state's own equality.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State>(comp, csl, obj.csl)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State>(comp, csm, obj.csm)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State>(comp, csn, obj.csn);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Same order and short-circuiting as above, but uses the library's equivalence-relation
    /// equality for each field instead of a supplied comparer.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.State>(csl, obj.csl)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.State>(csm, obj.csm)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.State>(csn, obj.csn);

    /// <summary>
    /// False for null or for any object that is not this State.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
