/*
 * Holds the profile page's state as an immutable record with one field, the optional CommandState
 * of the profile update. Its comparison, hashing and equality all reduce to the F# generic
 * operations on that field. StateModule builds instances from its initial value and its reducer,
 * each time as a new State.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.Pages;

/// <summary>
/// The last profile update, or ValueNone before the first one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Readonly and set only by the constructor, so a changed state is always a new State instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>> updateMobileUserCommand;

    public State(FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>> updateMobileUserCommand)
    {
        this.updateMobileUserCommand = updateMobileUserCommand;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>> UpdateMobileUserCommand => updateMobileUserCommand;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the library's generic comparer on the single field.
    /// </summary>
    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((State)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(State obj, IComparer comp)
    {
        // A null argument sorts before any State, so the result is 1.
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>>>(comp, updateMobileUserCommand, obj.updateMobileUserCommand);
    }

    /// <summary>
    /// Because hash starts at 0, the shift term is 0 and the result is -1640531527 plus the field's
    /// hash under comp. Two States with equal fields therefore hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>>>(comp, updateMobileUserCommand) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Returns false for null; otherwise the result is exactly the field's equality under comp.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>>>(comp, updateMobileUserCommand, obj.updateMobileUserCommand);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Unlike the comparer overload, this compares the field with the library's ER equality;
    /// Equals(object) goes through here.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>>>(updateMobileUserCommand, obj.updateMobileUserCommand);

    public override bool Equals(object obj) => obj is State other && Equals(other);
}
