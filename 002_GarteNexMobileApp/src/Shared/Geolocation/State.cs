/*
 * Record holding the state of the location request as one optional CommandState. It is ValueNone
 * until a first request and holds that request's progress afterwards. StateModule supplies the
 * initial value and produces each next State from an Event. Equality, hashing and ordering defer
 * to F# generic comparison of the single field, so two states are equal exactly when their command
 * values are.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.Geolocation;

/// <summary>
/// The last location request, or ValueNone before the first one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone means no request has been made yet. A ValueSome holds the CommandState built by
    /// CommandEvent.Apply in the reducer. Because ValueOption is a struct, the field itself is
    /// never null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>> command;

    /// <summary>
    /// Stores the option as given. The field is readonly, so the reducer builds a new State for
    /// each event rather than changing this one.
    /// </summary>
    public State(FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>> command)
    {
        this.command = command;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>> Command => command;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-State argument throws InvalidCastException. A null argument passes the cast and yields
    /// 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((State)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(State obj, IComparer comp)
    {
        // A State always orders after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // F# generic comparison places ValueNone before any ValueSome, so StateModule.initial
        // sorts before every state that holds a command.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>>(comp, command, obj.command);
    }

    /// <summary>
    /// hash starts at 0, so the result is -1640531527 plus the hash of command.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>>(comp, command) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>>(comp, command, obj.command);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Uses ER equality, under which a NaN anywhere inside the command counts as equal to itself.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<CommandState<global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Request, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Error, global::GarteNex.Mobile.App.Shared.Geolocation.GetCommand.Response>>>(command, obj.command);

    public override bool Equals(object obj) => obj is State other && Equals(other);
}
