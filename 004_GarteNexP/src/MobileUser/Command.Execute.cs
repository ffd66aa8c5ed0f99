/*
 * Turns one profile Update into the list of events it causes, inside the CommandExecution type,
 * which reads an environment, threads a state and may end in an ExecutionError. execute reads the
 * time and hands it to executeAt. executeAt settles each field's result at once through
 * fieldEvents and each address's result through AddressEventsStep, then wraps these results as
 * reader and state steps. It chains the address steps with bind, and EventListsState reverses
 * their lists. Nested zip steps such as Zip4EventsReader and Zip4EventsState join the field steps
 * to the address steps. The resulting sequences are then appended into one list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;

namespace GarteNex.P.MobileUser
{
    public static partial class Command
    {
        /// <summary>
        /// Runs an update against a profile's state. The time is read once from the environment and
        /// stamps every event. The events come in field order (first name, last name, birth date,
        /// emergency contact, GESL use) and then one per listed address, in the order listed. A
        /// field left unmodified, or set to what it already holds, gives no event; a refused value
        /// fails the whole update with its ExecutionError and no event. The state threaded through
        /// is passed on unchanged.
        /// </summary>
        public static CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event<Address>>> execute<Address, TProgram, TState>(State<Address> state, Command<Address> command)
        {
            // Command has a single case, so Item is always the Update to run.
            UpdateCommand<Address> update = command.Item;
            // Now is read through its own Query step, so executeAt gets one value and no step
            // below reads the clock itself.
            var readTime = CommandExecution.Query<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(
                new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(FuncConvert.FromFunc((CommandExecutionEnvironment<TProgram> environment) => environment.Now)));
            return CommandExecution.bind(readTime, now => executeAt<Address, TProgram, TState>(state, update, now));
        }

        /// <summary>
        /// Builds the whole update as one step for the given time. Field results are settled here,
        /// while the step is being built; each address result is settled when its step is invoked
        /// inside the gathering.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event<Address>>> executeAt<Address, TProgram, TState>(State<Address> state, UpdateCommand<Address> update, DateTimeOffset now)
        {
            // fieldEvents runs now, and the reader and state wrappers only hand its result on. A
            // first name that is null, empty or only whitespace, such as "  ", is refused with
            // InvalidFirstName, but only when it differs from the one held.
            var firstName = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>>(
                new FirstNameEventsReader<Address, TProgram, TState>(new MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>(new FirstNameEventsState<Address, TState>(
                    fieldEvents<Address, FirstName>(update.FirstName, state.FirstName, value => !string.IsNullOrWhiteSpace(value.Item), ExecutionError.InvalidFirstName, Event<Address>.NewFirstNameUpdated, Event<Address>.NewFirstNameRemoved, now)))));
            // Same check as the first name, refused with InvalidLastName.
            var lastName = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>>(
                new LastNameEventsReader<Address, TProgram, TState>(new MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>(new LastNameEventsState<Address, TState>(
                    fieldEvents<Address, LastName>(update.LastName, state.LastName, value => !string.IsNullOrWhiteSpace(value.Item), ExecutionError.InvalidLastName, Event<Address>.NewLastNameUpdated, Event<Address>.NewLastNameRemoved, now)))));
            // Birth date and, below, GESL use accept any value, so their null error is never
            // returned; they differ only in giving an Updated event, a Removed event or no event.
            var birthDate = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>>(
                new BirthDateEventsReader<Address, TProgram, TState>(new MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>(new BirthDateEventsState<Address, TState>(
                    fieldEvents<Address, BirthDate>(update.BirthDate, state.BirthDate, _ => true, null, Event<Address>.NewBirthDateUpdated, Event<Address>.NewBirthDateRemoved, now)))));
            // The contact must be exactly nine digits, as the profile form asks.
            var emergencyContact = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>>(
                new EmergencyContactEventsReader<Address, TProgram, TState>(new MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>(new EmergencyContactEventsState<Address, TState>(
                    fieldEvents<Address, EmergencyContact>(update.EmergencyContact, state.EmergencyContact, value => value.Item is { Length: 9 } text && text.All(char.IsDigit), ExecutionError.InvalidEmergencyContact, Event<Address>.NewEmergencyContactUpdated, Event<Address>.NewEmergencyContactRemoved, now)))));
            var usesGesl = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>>(
                new UsesGeslEventsReader<Address, TProgram, TState>(new MState<TState, FSharpResult<FSharpList<Event<Address>>, ExecutionError>>(new UsesGeslEventsState<Address, TState>(
                    fieldEvents<Address, UsesGesl>(update.UsesGesl, state.UsesGesl, _ => true, null, Event<Address>.NewUsesGeslUpdated, Event<Address>.NewUsesGeslRemoved, now)))));

            // Each address gives its own list of events; the lists are gathered newest first and
            // put back in the order listed before they are joined.
            var addressStep = new AddressEventsStep<Address, TProgram, TState>(state, now);
            // The successful, empty starting point: with no listed addresses the gathering yields
            // an empty list of lists and adds no address events.
            var none = FSharpResult<FSharpList<FSharpList<Event<Address>>>, ExecutionError>.NewOk(FSharpList<FSharpList<Event<Address>>>.Empty);
            // ret lifts a state function that returns that empty result and gives back the state
            // it was handed.
            var gathered = CommandExecution.ret<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<FSharpList<Event<Address>>>>(
                new MState<TState, FSharpResult<FSharpList<FSharpList<Event<Address>>>, ExecutionError>>(FuncConvert.FromFunc((TState s) => new ValueTuple<FSharpResult<FSharpList<FSharpList<Event<Address>>>, ExecutionError>, TState>(none, s))));
            // foreach gives each pass a fresh identified, so every lambda below captures its own
            // address rather than the last one.
            foreach (var identified in update.Addresses)
            {
                // Each pass binds onto the previous gathering and conses this address's event list
                // on the front, so for addresses A, B, C the lists read [C; B; A] until
                // EventListsState reverses them.
                gathered = CommandExecution.bind(gathered, lists => CommandExecution.map(addressStep.Invoke(identified), events => FSharpList<FSharpList<Event<Address>>>.Cons(events, lists)));
            }
            // The reversed lists come out as one IEnumerable of events, the shape the zip steps
            // take as their last part.
            var addresses = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<IEnumerable<Event<Address>>, ExecutionError>>>(
                new FlattenEventsReader<Address, TProgram, TState>(
                    new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<FSharpList<Event<Address>>>, ExecutionError>>>(
                        new EventListsReader<Address, TProgram, TState>(gathered.CommandExecution))));

            // Zipping starts with the last field, GESL use, paired with the addresses. Each outer
            // step puts one more field in front, so the earliest field ends up outermost in the
            // nested tuples.
            var fromUsesGesl = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<(FSharpList<Event<Address>>, IEnumerable<Event<Address>>), ExecutionError>>>(
                new ZipEventsReader<Address, TProgram, TState>(usesGesl, addresses));
            // Adds the emergency contact ahead of the (GESL use, addresses) pair.
            var fromEmergencyContact = new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<(FSharpList<Event<Address>>, (FSharpList<Event<Address>>, IEnumerable<Event<Address>>)), ExecutionError>>>(
                new Zip3EventsReader<Address, TProgram, TState>(emergencyContact, fromUsesGesl));
            // Adds the birth date, giving (birth date, (emergency contact, (GESL use,
            // addresses))); Zip4EventsState runs the birth date step first and passes its state on
            // to the rest.
            var fromBirthDate = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, (FSharpList<Event<Address>>, (FSharpList<Event<Address>>, (FSharpList<Event<Address>>, IEnumerable<Event<Address>>)))>(
                new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<(FSharpList<Event<Address>>, (FSharpList<Event<Address>>, (FSharpList<Event<Address>>, IEnumerable<Event<Address>>))), ExecutionError>>>(
                    new Zip4EventsReader<Address, TProgram, TState>(birthDate, fromEmergencyContact)));
            // Appends the four parts in tuple order, birth date first and addresses last;
            // Seq.append is lazy, so nothing is copied until the final list is built.
            var fromBirthDateJoined = CommandExecution.map(fromBirthDate, events => SeqModule.Append(events.Item1, SeqModule.Append(events.Item2.Item1, SeqModule.Append(events.Item2.Item2.Item1, events.Item2.Item2.Item2))));
            // Same join for the last name, placed ahead of everything from the birth date on.
            var fromLastName = CommandExecution.map(
                new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, (FSharpList<Event<Address>>, IEnumerable<Event<Address>>)>(
                    new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<(FSharpList<Event<Address>>, IEnumerable<Event<Address>>), ExecutionError>>>(
                        new ZipEventsReader<Address, TProgram, TState>(lastName, fromBirthDateJoined.CommandExecution))),
                events => SeqModule.Append(events.Item1, events.Item2));
            // The first name goes in front last, so its event heads the list, and ListModule.OfSeq
            // walks the appended sequences once into the returned list. Example: an update that
            // changes the last name and removes held address K yields [LastNameUpdated;
            // AddressRemoved K].
            return CommandExecution.map(
                new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, (FSharpList<Event<Address>>, IEnumerable<Event<Address>>)>(
                    new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<(FSharpList<Event<Address>>, IEnumerable<Event<Address>>), ExecutionError>>>(
                        new ZipEventsReader<Address, TProgram, TState>(firstName, fromLastName.CommandExecution))),
                events => ListModule.OfSeq(SeqModule.Append(events.Item1, events.Item2)));
        }

        /// <summary>
        /// The events one field's update gives: none when it is left unmodified or set to what it
        /// holds, an Updated event for a new value that passes isValid, a Removed event when a held
        /// value is set to ValueNone (none when nothing was held), and the error invalid for a value
        /// that fails isValid.
        /// </summary>
        private static FSharpResult<FSharpList<Event<Address>>, ExecutionError> fieldEvents<Address, T>(
            UpdateMethod<FSharpValueOption<T>> method,
            FSharpValueOption<T> current,
            Func<T, bool> isValid,
            ExecutionError invalid,
            Func<UpdatedEvent<T>, Event<Address>> updated,
            Func<RemovedEvent, Event<Address>> removed,
            DateTimeOffset now)
        {
            // Anything but Modify gives no event, and so does a Modify whose option equals the
            // held one under F# structural equality. ValueNone equals ValueNone, which is how
            // removing an empty field gives nothing.
            if (method is not UpdateMethod<FSharpValueOption<T>>.Modify modify || LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(modify.Item, current))
            {
                return FSharpResult<FSharpList<Event<Address>>, ExecutionError>.NewOk(FSharpList<Event<Address>>.Empty);
            }
            // Here the new option differs from the held one, so ValueNone means a value was held
            // and is now dropped.
            if (modify.Item.IsNone)
            {
                return FSharpResult<FSharpList<Event<Address>>, ExecutionError>.NewOk(FSharpList<Event<Address>>.Cons(removed(new RemovedEvent(now)), FSharpList<Event<Address>>.Empty));
            }
            // Only a changed, present value is validated: resubmitting the held value returns
            // early above even if it would now fail isValid. For the emergency contact,
            // "123456789" passes, while "12345678", "12345678a" and a null text fail; char.IsDigit
            // also counts non-ASCII decimal digits.
            return isValid(modify.Item.Item)
                ? FSharpResult<FSharpList<Event<Address>>, ExecutionError>.NewOk(FSharpList<Event<Address>>.Cons(updated(new UpdatedEvent<T>(modify.Item.Item, now)), FSharpList<Event<Address>>.Empty))
                : FSharpResult<FSharpList<Event<Address>>, ExecutionError>.NewError(invalid);
        }

        internal sealed partial class FirstNameEventsState<T0, c>
        {
            /// <summary>
            /// The first-name result that fieldEvents produced, fixed when executeAt built the
            /// step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
        }

        internal sealed partial class AddressEventsStep<a, b, c>
        {
            /// <summary>
            /// One listed address: ValueSome sets it (no event when it already holds that
            /// address), ValueNone removes it, and removing a key the profile does not hold is
            /// refused with NoAddress.
            /// </summary>
            public override CommandExecution<CommandExecutionEnvironment<b>, c, ExecutionError, FSharpList<Event<a>>> Invoke(Identified<AddressKey, FSharpValueOption<Address<a>>> identified)
            {
                // Decisions use the state and time this step was created with in executeAt, and
                // nothing here changes that state. So a key listed twice is checked twice against
                // the same held addresses, and removing a held key twice gives two AddressRemoved
                // events.
                AddressKey key = identified.Key;
                FSharpValueOption<Address<a>> value = identified.Value;
                if (value.IsSome)
                {
                    // Counts as unchanged only when the key is held and its stored address equals
                    // the new one structurally. A key not held yet gets an AddressUpdated event,
                    // which is how an address is added.
                    var unchanged = state.Addresses.TryGetValue(key, out var stored) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(stored.Address, value.Item);
                    var updated = FSharpResult<FSharpList<Event<a>>, ExecutionError>.NewOk(unchanged
                        ? FSharpList<Event<a>>.Empty
                        : FSharpList<Event<a>>.Cons(Event<a>.NewAddressUpdated(new AddressUpdatedEvent<a>(key, value.Item, now)), FSharpList<Event<a>>.Empty));
                    return new CommandExecution<CommandExecutionEnvironment<b>, c, ExecutionError, FSharpList<Event<a>>>(new Reader<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<a>>, ExecutionError>>>(
                        new AddressSetEventsReader<a, b, c>(new MState<c, FSharpResult<FSharpList<Event<a>>, ExecutionError>>(new AddressSetEventsState<a, c>(updated)))));
                }
                // ValueNone gives an AddressRemoved event only for a key the profile holds.
                if (state.Addresses.ContainsKey(key))
                {
                    var removed = FSharpResult<FSharpList<Event<a>>, ExecutionError>.NewOk(FSharpList<Event<a>>.Cons(Event<a>.NewAddressRemoved(new AddressRemovedEvent(key, now)), FSharpList<Event<a>>.Empty));
                    return new CommandExecution<CommandExecutionEnvironment<b>, c, ExecutionError, FSharpList<Event<a>>>(new Reader<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<a>>, ExecutionError>>>(
                        new AddressRemovedEventsReader<a, b, c>(new MState<c, FSharpResult<FSharpList<Event<a>>, ExecutionError>>(new AddressRemovedEventsState<a, c>(removed)))));
                }
                // Removing a key that is not held is an error, whereas setting an unchanged
                // address is just an empty list.
                var refused = FSharpResult<FSharpList<Event<a>>, ExecutionError>.NewError(ExecutionError.NoAddress);
                return new CommandExecution<CommandExecutionEnvironment<b>, c, ExecutionError, FSharpList<Event<a>>>(new Reader<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<a>>, ExecutionError>>>(
                    new AddressRefusedReader<a, b, c>(new MState<c, FSharpResult<FSharpList<Event<a>>, ExecutionError>>(new AddressRefusedState<a, c>(refused)))));
            }
        }

        internal sealed partial class EventListsReader<TEvent, TServices, TState>
        {
            /// <summary>
            /// The gathered address step, as built by the loop in executeAt.
            /// </summary>
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>>> ma;
        }

        /// <summary>
        /// State step that runs the gathered step and reverses its list of event lists, since they
        /// were gathered last first. An error passes through unchanged, and so does the state.
        /// </summary>
        internal sealed class EventListsState<TEvent, TState> : FSharpFunc<TState, (FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>, TState)>
        {
            /// <summary>
            /// The gathered state step whose result gets reversed.
            /// </summary>
            public MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>> state;

            internal EventListsState(MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>> state)
            {
                this.state = state;
            }

            public override (FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>, TState) Invoke(TState s)
            {
                // Runs the gathered step first, so every address step's state effects happen
                // before the reversal.
                var (gathered, nextState) = state.State.Invoke(s);
                // Example: lists gathered as [[C events]; [B events]; [A events]] become [[A
                // events]; [B events]; [C events]].
                var result = gathered.IsError
                    ? gathered
                    : FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>.NewOk(ListModule.Reverse(gathered.ResultValue));
                return (result, nextState);
            }
        }

        internal sealed partial class Zip4EventsState<TEvent, TState>
        {
            /// <summary>
            /// As in Zip3EventsState: both steps run, the state is threaded from the first to the
            /// rest, the first error wins, and the state after the rest step is returned either way.
            /// </summary>
            public override (FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>, TState) Invoke(TState s)
            {
                // In executeAt the first part is the birth date step; its resulting state is what
                // the rest starts from.
                var (first, afterFirst) = ma.State.Invoke(s);
                var (rest, afterRest) = mb.State.Invoke(afterFirst);
                // Shape: (birth date, (emergency contact, (GESL use, addresses))).
                FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError> result;
                if (first.IsError)
                    result = FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>.NewError(first.ErrorValue);
                else if (rest.IsError)
                    result = FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>.NewError(rest.ErrorValue);
                else
                    result = FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>.NewOk((first.ResultValue, rest.ResultValue));
                return (result, afterRest);
            }
        }

        /// <summary>
        /// Reader half of the four-way zip: it gives both readers one environment and returns a
        /// state step that Zip4EventsState carries out later.
        /// </summary>
        internal sealed class Zip4EventsReader<TEvent, TServices, TState> : FSharpFunc<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>>>
        {
            /// <summary>
            /// In executeAt, the birth date step.
            /// </summary>
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>>> ma;
            /// <summary>
            /// In executeAt, the nested (emergency contact, (GESL use, addresses)) step.
            /// </summary>
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>>> mb;

            internal Zip4EventsReader(Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>>> ma, Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }

            public override MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>> Invoke(CommandExecutionEnvironment<TServices> environment)
            {
                // Both readers get the same environment, first part before rest; neither state
                // function runs until the returned MState is invoked with a state.
                var first = ma.Reader.Invoke(environment);
                var rest = mb.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>>(new Zip4EventsState<TEvent, TState>(first, rest));
            }
        }
    }
}
