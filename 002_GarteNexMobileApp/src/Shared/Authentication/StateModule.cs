/*
 * Tracks the progress of six authentication commands for each mobile user session, as a State of
 * immutable F# maps keyed by session key. reducer picks the one map an event belongs to, passes it
 * with the event's keyed payload to updateCommands, and rebuilds State with the other five maps
 * unchanged. updateCommands turns one command event into a new entry, or removes the session's
 * entry.
 */
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MobileUserSessionKey = GarteNex.Shared.MobileUserSession.Key;

namespace GarteNex.Mobile.App.Shared.Authentication
{
    public static partial class StateModule
    {
        /// <summary>
        /// Starts with all six maps empty, in the same constructor order reducer uses, so no
        /// session has a command in flight or any result yet.
        /// </summary>
        public static State initial { get; } = new State(MapModule.Empty<MobileUserSessionKey, CommandState<AgreeToTermsAndConditionsCommand.Request, string, AgreeToTermsAndConditionsCommand.Response>>(), MapModule.Empty<MobileUserSessionKey, CommandState<EnterPhoneNumberCommand.Request, string, EnterPhoneNumberCommand.Response>>(), MapModule.Empty<MobileUserSessionKey, CommandState<ClearPhoneNumberCommand.Request, string, ClearPhoneNumberCommand.Response>>(), MapModule.Empty<MobileUserSessionKey, CommandState<RefreshVerificationTokenCommand.Request, string, RefreshVerificationTokenCommand.Response>>(), MapModule.Empty<MobileUserSessionKey, CommandState<VerifyCommand.Request, string, VerifyCommand.Response>>(), MapModule.Empty<MobileUserSessionKey, CommandState<CloseCommand.Request, string, CloseCommand.Response>>());

        /// <summary>
        /// Returns a new map and leaves the input map as it was, because F# maps are immutable.
        /// </summary>
        private static FSharpMap<MobileUserSessionKey, CommandState<TRequest, string, TResponse>> updateCommands<TRequest, TResponse>(
            FSharpMap<MobileUserSessionKey, CommandState<TRequest, string, TResponse>> commands,
            Identified<MobileUserSessionKey, CommandEvent<TRequest, string, TResponse>> item)
        {
            MobileUserSessionKey key = item.Key;
            // When the key is absent, existing holds only a default, so the crashed and completed
            // arms check found before reading it.
            bool found = commands.TryGetValue(key, out CommandState<TRequest, string, TResponse> existing);

            // A submission always starts over, with Online status and no stored result or error. A
            // crash goes Offline, keeps the last good response and records the error stamp. A
            // completion goes Offline, stores the response stamp and keeps the last error. Crashes
            // and completions for a session with no entry, and any other event case, fall through
            // to ValueNone.
            FSharpValueOption<CommandState<TRequest, string, TResponse>> next = item.Value switch
            {
                CommandEvent<TRequest, string, TResponse>.CommandSubmitted submitted =>
                    FSharpValueOption<CommandState<TRequest, string, TResponse>>.NewValueSome(
                        new CommandState<TRequest, string, TResponse>(
                            submitted.Item,
                            new EntityInfo<string, TResponse>(
                                EntityInfoStatus.Online,
                                FSharpValueOption<Stamp<TResponse>>.ValueNone,
                                FSharpValueOption<Stamp<string>>.ValueNone))),
                CommandEvent<TRequest, string, TResponse>.CommandCrashed crashed when found =>
                    FSharpValueOption<CommandState<TRequest, string, TResponse>>.NewValueSome(
                        new CommandState<TRequest, string, TResponse>(
                            existing.Request,
                            new EntityInfo<string, TResponse>(
                                EntityInfoStatus.Offline,
                                existing.EntityInfo.LastOk,
                                FSharpValueOption<Stamp<string>>.NewValueSome(crashed.Item)))),
                CommandEvent<TRequest, string, TResponse>.CommandCompleted completed when found =>
                    FSharpValueOption<CommandState<TRequest, string, TResponse>>.NewValueSome(
                        new CommandState<TRequest, string, TResponse>(
                            existing.Request,
                            new EntityInfo<string, TResponse>(
                                EntityInfoStatus.Offline,
                                FSharpValueOption<Stamp<TResponse>>.NewValueSome(completed.Item),
                                existing.EntityInfo.LastError))),
                _ => FSharpValueOption<CommandState<TRequest, string, TResponse>>.ValueNone
            };

            if (next.IsSome)
            {
                // Add replaces any entry already stored under the key, so a resubmission drops the
                // previous outcome.
                return MapModule.Add(key, next.Item, commands);
            }
            // ValueNone removes the session's entry if one exists. For example, a completion
            // arriving for a session with no submitted command leaves the map exactly as it was.
            return found ? MapModule.Remove(key, commands) : commands;
        }

        /// <summary>
        /// Handles one event per call and returns a new State, leaving the input State unchanged.
        /// </summary>
        public static State reducer(State state, Event @event)
        {
            Event _arg1 = @event;
            if (_arg1 is Event.AgreeToTermsAndConditionsCommand agreeToTerms) {
                // State field names do not match the event names. addTermsAndConditions takes
                // AgreeToTermsAndConditions events, and refreshVerificationCode takes
                // RefreshVerificationToken events. Positional order in the constructor must be
                // kept in every branch.
                return new State(updateCommands(state.addTermsAndConditions, agreeToTerms.item), state.addPhoneNumber, state.clearPhoneNumber, state.refreshVerificationCode, state.verify, state.close);
            }
            else if (_arg1 is Event.EnterPhoneNumberCommand enterPhoneNumber) {
                return new State(state.addTermsAndConditions, updateCommands(state.addPhoneNumber, enterPhoneNumber.item), state.clearPhoneNumber, state.refreshVerificationCode, state.verify, state.close);
            }
            else if (_arg1 is Event.ClearPhoneNumberCommand clearPhoneNumber) {
                return new State(state.addTermsAndConditions, state.addPhoneNumber, updateCommands(state.clearPhoneNumber, clearPhoneNumber.item), state.refreshVerificationCode, state.verify, state.close);
            }
            else if (_arg1 is Event.RefreshVerificationTokenCommand refreshVerificationToken) {
                return new State(state.addTermsAndConditions, state.addPhoneNumber, state.clearPhoneNumber, updateCommands(state.refreshVerificationCode, refreshVerificationToken.item), state.verify, state.close);
            }
            else if (_arg1 is Event.VerifyCommand verify) {
                return new State(state.addTermsAndConditions, state.addPhoneNumber, state.clearPhoneNumber, state.refreshVerificationCode, updateCommands(state.verify, verify.item), state.close);
            }
            else {
                // Treats every event that is not one of the five cases above as a close event. Any
                // other Event case reaching this point makes the cast throw InvalidCastException.
                Event.CloseCommand close = (Event.CloseCommand)_arg1;
                return new State(state.addTermsAndConditions, state.addPhoneNumber, state.clearPhoneNumber, state.refreshVerificationCode, state.verify, updateCommands(state.close, close.item));
            }
        }
    }
}
