/*
 * Folds command lifecycle events into per-command state. A submission starts a fresh state marked
 * Online with no outcome stamps. A crash or completion marks an existing state Offline and records
 * its new stamp next to the other, older one. Apply works on one optional state, and ApplyToMap
 * repeats the same transitions against the entry for an event's key. ApplyToMap then adds,
 * replaces or removes that entry according to the result, and both methods return new values
 * without changing their inputs.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

using static GarteNex.Platform.Mvu.EntityInfoStatus;
namespace GarteNex.Platform.Mvu;

/// <summary>
/// Provides functions for applying command events to command states in the MVU architecture.
/// </summary>
public static class CommandEvent
{
    /// <summary>
    /// Applies a command event to a command state option, updating the entity state based on event type.
    /// </summary>
    /// <param name="event">The command event to apply.</param>
    /// <param name="stateOption">The current command state option to update.</param>
    /// <returns>The updated command state option, or None if the event cannot be applied to the current state.</returns>
    public static FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>> Apply<
        TCommandResult,
        TJobCrashedAt,
        TJobCompletedAt>(
        CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt> @event,
        FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>> stateOption)
    {
        // Every case builds a new state rather than changing stateOption, and an event type not
        // matched below yields ValueNone, so a caller cannot tell it apart from an event that
        // could not be applied.
        switch (@event)
        {
            // A submission ignores stateOption entirely, so resubmitting over an existing state
            // discards its earlier LastOk and LastError stamps and starts again Online with both
            // empty.
            case CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>.CommandSubmitted { Item: var submittedBy }:
                return FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(new CommandState<
                    TCommandResult, TJobCrashedAt, TJobCompletedAt>(submittedBy,
                    new EntityInfo<TJobCrashedAt, TJobCompletedAt>(Online, FSharpValueOption<Stamp<TJobCompletedAt>>.ValueNone,
                        FSharpValueOption<Stamp<TJobCrashedAt>>.ValueNone)));

            // A crash needs a prior state: it keeps the request and LastOk but overwrites
            // LastError, so after a completion followed by a crash both stamps are set and
            // CommandStatus.OfStateOption compares their times to find the latest outcome.
            case CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>.CommandCrashed { Item: var crashedAt }:
                return stateOption switch
                {
                    { IsSome: true } state
                        => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(
                            new CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>(state.Value.Request,
                                new EntityInfo<TJobCrashedAt, TJobCompletedAt>(Offline, state.Value.EntityInfo.LastOk, FSharpValueOption<Stamp<TJobCrashedAt>>.NewValueSome(crashedAt)))),
                    _ => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone
                };

            // A completion mirrors the crash case: it records completedAt as LastOk and carries
            // LastError over untouched; without a prior state, such as a completion arriving
            // before any submission, the result is ValueNone.
            case CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>.CommandCompleted { Item: var completedAt }:
                return stateOption switch
                {
                    { IsSome: true } state
                        => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(
                            new CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>(state.Value.Request,
                                new EntityInfo<TJobCrashedAt, TJobCompletedAt>(Offline, FSharpValueOption<Stamp<TJobCompletedAt>>.NewValueSome(completedAt), state.Value.EntityInfo.LastError))),
                    _ => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone
                };
            default:
                return FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone;
        }
    }

    /// <summary>
    /// Applies a command event to a map of command states, using the identified event to determine the target state.
    /// </summary>
    /// <param name="identifiedEvent">The identified command event containing the key and event.</param>
    /// <param name="map">The map of command states to update.</param>
    /// <returns>The updated map of command states.</returns>
    public static FSharpMap<TId, CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>> ApplyToMap<
        TId,
        TCommandResult,
        TJobCrashedAt,
        TJobCompletedAt>(
        Identified<TId, CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>> identifiedEvent,
        FSharpMap<TId, CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>> map)
    {
        // The key selects the single map entry this event can touch; every other entry passes
        // through unchanged.
        var key = identifiedEvent.Key;

        // The existing entry is lifted into a value option so the transitions below treat a
        // missing key exactly as Apply treats ValueNone.
        FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>
            valueOption =
                map.TryGetValue(key, out var existingState)
                    ? FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(existingState)
                    : FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone;

        FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>> newStateOption;
        // These cases repeat Apply's transitions case for case, so a change to one must be made to
        // the other for the two methods to keep giving the same result.
        switch (identifiedEvent.Value)
        {
            case CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>.CommandSubmitted { Item: var submittedBy }:
                newStateOption = FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(new CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>(submittedBy,
                    new EntityInfo<TJobCrashedAt, TJobCompletedAt>(Online, FSharpValueOption<Stamp<TJobCompletedAt>>.ValueNone, FSharpValueOption<Stamp<TJobCrashedAt>>.ValueNone)));
                break;

            case CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>.CommandCrashed { Item: var crashedAt }:
                newStateOption = valueOption switch
                {
                    { IsSome: true } state
                        => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(new CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>(state.Value.Request,
                            new EntityInfo<TJobCrashedAt, TJobCompletedAt>(Offline, state.Value.EntityInfo.LastOk, FSharpValueOption<Stamp<TJobCrashedAt>>.NewValueSome(crashedAt)))),
                    _ => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone
                };
                break;

            case CommandEvent<TCommandResult, TJobCrashedAt, TJobCompletedAt>.CommandCompleted { Item: var completedAt }:
                newStateOption = valueOption switch
                {
                    { IsSome: true } state
                        => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.NewValueSome(new CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>(state.Value.Request,
                            new EntityInfo<TJobCrashedAt, TJobCompletedAt>(Offline, FSharpValueOption<Stamp<TJobCompletedAt>>.NewValueSome(completedAt), state.Value.EntityInfo.LastError))),
                    _ => FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone
                };
                break;
            default:
                newStateOption = FSharpValueOption<CommandState<TCommandResult, TJobCrashedAt, TJobCompletedAt>>.ValueNone;
                break;
        }

        // The pair reads (entry existed, transition failed). A new state adds or replaces the
        // entry, since MapModule.Add overwrites an existing key; a failed transition on an
        // existing entry removes it; a failed transition on a missing key returns the map as is.
        // Example: a CommandCrashed for an unknown key returns the same map, while an unmatched
        // event type for a known key drops that key.
        return (valueOption.IsSome, newStateOption.IsNone) switch
        {
            (_, false) => MapModule.Add(key, newStateOption.Value, map),
            (true, true) => MapModule.Remove(key, map),
            _ => map
        };
    }
}
