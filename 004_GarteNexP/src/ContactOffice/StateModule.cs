/*
 * Builds a contact's state by folding events: StateModule starts from an empty State, and reducer
 * applies one event at a time, replacing only the field that event touches. Above it, a reader for
 * removing a public phone number takes the command execution environment and runs its check and
 * timestamp readers against it. It then packages both results with the command into a new state
 * computation.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Shared;

namespace GarteNex.P.ContactOffice
{
    /// <summary>
    /// Provides a helper module for commands.
    /// </summary>
    public static partial class CommandModule
    {
        internal sealed partial class RemovePublicPhoneNumberEventsReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment)
            {
                // Both readers get the same environment. The check yields only Unit on success, so
                // it carries nothing but success or an ExecutionError.
                MState<b, FSharpResult<Unit, ExecutionError>> check = originalFunctionResult.Reader.Invoke(environment);
                MState<b, FSharpResult<DateTimeOffset, ExecutionError>> timestamp = getNewTimestampFunctionResult.Reader.Invoke(environment);
                // The returned MState wraps the command together with the two MState values
                // produced above, in the order check then timestamp.
                return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new RemovePublicPhoneNumberEventsState<b>(command, check, timestamp));
            }
        }
    }

    /// <summary>
    /// Provides a helper module for states.
    /// </summary>
    public static class StateModule
    {
        /// <summary>
        /// The starting point has no name and empty tag, private and public number sets. reducer
        /// never modifies a State; it only builds new ones, so this single instance can be shared.
        /// </summary>
        private static readonly State initialState = new State(
            FSharpValueOption<string>.ValueNone,
            SetModule.Empty<string>(),
            SetModule.Empty<PhoneNumber>(),
            SetModule.Empty<PhoneNumber>());

        /// <summary>
        /// Represents the initial state.
        /// </summary>
        public static State initial => initialState;

        /// <summary>
        /// Represents the state after reducing an event.
        /// </summary>
        public static State reducer(State state, Event @event)
        {
            // Each case copies the three untouched fields into a new State and leaves the input
            // state as it was.
            switch (@event)
            {
                case Event.NameUpdated item:
                    return new State(FSharpValueOption<string>.NewValueSome(item.item.Name), state.Tags, state.PrivatePhoneNumbers, state.PublicPhoneNumbers);
                case Event.NameRemoved _:
                    return new State(FSharpValueOption<string>.ValueNone, state.Tags, state.PrivatePhoneNumbers, state.PublicPhoneNumbers);
                // F# Set ignores duplicates: adding "vip" to {"vip"} leaves {"vip"}, and removing
                // an absent tag also leaves the set unchanged.
                case Event.TagAdded item:
                    return new State(state.Name, SetModule.Add<string>(item.item.Tag, state.Tags), state.PrivatePhoneNumbers, state.PublicPhoneNumbers);
                case Event.TagRemoved item:
                    return new State(state.Name, SetModule.Remove<string>(item.item.Tag, state.Tags), state.PrivatePhoneNumbers, state.PublicPhoneNumbers);
                // Private and public numbers are separate sets, so one number can sit in both, and
                // removing it from one keeps it in the other.
                case Event.PrivatePhoneNumberAdded item:
                    return new State(state.Name, state.Tags, SetModule.Add<PhoneNumber>(item.item.PhoneNumber, state.PrivatePhoneNumbers), state.PublicPhoneNumbers);
                case Event.PrivatePhoneNumberRemoved item:
                    return new State(state.Name, state.Tags, SetModule.Remove<PhoneNumber>(item.item.PhoneNumber, state.PrivatePhoneNumbers), state.PublicPhoneNumbers);
                case Event.PublicPhoneNumberAdded item:
                    return new State(state.Name, state.Tags, state.PrivatePhoneNumbers, SetModule.Add<PhoneNumber>(item.item.PhoneNumber, state.PublicPhoneNumbers));
                case Event.PublicPhoneNumberRemoved item:
                    return new State(state.Name, state.Tags, state.PrivatePhoneNumbers, SetModule.Remove<PhoneNumber>(item.item.PhoneNumber, state.PublicPhoneNumbers));
                // Events without a case here return the state unchanged instead of failing.
                default:
                    return state;
            }
        }
    }
}
