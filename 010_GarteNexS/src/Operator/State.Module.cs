/*
 * Folds one event into a state snapshot made of a direction map, a centre collection and a group
 * collection, and returns a new State rather than changing the one passed in. Each case rebuilds
 * State with one of the three parts changed and the other two passed through. Because each result
 * becomes the next input, event order decides the outcome: Enabled then Added for the same id
 * leaves that direction disabled.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.S.Operator
{
    public static class State
    {
        /// <summary>
        /// Picks the case by the runtime subtype of the event and reads its payload from the item
        /// field.
        /// </summary>
        public static State<TDirectionId, TCentreId, TGroupId> reducer<TDirectionId, TCentreId, TGroupId>(
    State<TDirectionId, TCentreId, TGroupId> state,
    Event<TDirectionId, TCentreId, TGroupId> @event
)
        {
            switch (@event)
            {
                case Event<TDirectionId, TCentreId, TGroupId>.DirectionAdded directionAdded:
                    var dir = directionAdded.item;
                    // Map.Add overwrites an existing key, so re-adding a direction that was
                    // enabled resets it to disabled.
                    return new State<TDirectionId, TCentreId, TGroupId>(
                        MapModule.Add(dir.DirectionId, new DirectionState(false), state.Directions),
                        state.Centres,
                        state.Groups
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.DirectionEnabled directionEnabled:
                    var enabledDirectionId = directionEnabled.item.DirectionId;

                    // The flag is set only for directions already in the map; enabling an unknown
                    // id leaves Directions untouched instead of creating an entry.
                    var enabledDirections =
                        state.Directions.ContainsKey(enabledDirectionId)
                            ? state.Directions.Add(enabledDirectionId, new DirectionState(true))
                            : state.Directions;

                    return new State<TDirectionId, TCentreId, TGroupId>(
                        enabledDirections,
                        state.Centres,
                        state.Groups
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.DirectionDisabled directionDisabled:
                    var disabledDirectionId = directionDisabled.item.DirectionId;

                    // Same guard as enabling: a disable event for an absent id is ignored.
                    var disabledDirections =
                        state.Directions.ContainsKey(disabledDirectionId)
                            ? state.Directions.Add(disabledDirectionId, new DirectionState(false))
                            : state.Directions;

                    return new State<TDirectionId, TCentreId, TGroupId>(
                        disabledDirections,
                        state.Centres,
                        state.Groups
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.DirectionRemoved directionRemoved:
                    var removedDirection = directionRemoved.item;
                    // Map.Remove returns the map unchanged when the id is absent, so a repeated
                    // removal has no effect.
                    return new State<TDirectionId, TCentreId, TGroupId>(
                        state.Directions.Remove(removedDirection.DirectionId),
                        state.Centres,
                        state.Groups
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.CentreAdded centreAdded:
                    var centreAddedData = centreAdded.item;
                    // Centres and groups hold bare ids with no per-item flag, unlike directions.
                    return new State<TDirectionId, TCentreId, TGroupId>(
                        state.Directions,
                        state.Centres.Add(centreAddedData.CentreId),
                        state.Groups
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.CentreRemoved centreRemoved:
                    var removedCentre = centreRemoved.item;
                    return new State<TDirectionId, TCentreId, TGroupId>(
                        state.Directions,
                        state.Centres.Remove(removedCentre.CentreId),
                        state.Groups
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.GroupAdded groupAdded:
                    var groupAddedData = groupAdded.item;
                    return new State<TDirectionId, TCentreId, TGroupId>(
                        state.Directions,
                        state.Centres,
                        state.Groups.Add(groupAddedData.GroupId)
                    );

                case Event<TDirectionId, TCentreId, TGroupId>.GroupRemoved groupRemoved:
                    var removedGroup = groupRemoved.item;
                    return new State<TDirectionId, TCentreId, TGroupId>(
                        state.Directions,
                        state.Centres,
                        state.Groups.Remove(removedGroup.GroupId)
                    );
            }

            // Reached for any event that matches none of the cases, including a null event, which
            // no type pattern matches; the state comes back as given.
            return state; // Default case
        }

    }

}
