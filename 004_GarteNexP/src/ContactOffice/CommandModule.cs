/*
 * Turns a contact command into a deferred computation that, given an execution environment and a
 * threaded TState, yields either an ExecutionError or a list of events. Each case first checks the
 * command against the supplied State snapshot. The check's outcome is fixed right away, then
 * wrapped into a state step and an environment reader that do nothing else. A separate time step
 * comes from a timestamp reader fed by a now reader. Helpers then combine the check, the time step
 * and the event construction: withTimestamp, addPrivatePhoneNumber, removePrivatePhoneNumber, or
 * the public phone number events readers.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using System;

namespace GarteNex.P.ContactOffice {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class CommandModule {
    /// <summary>
    /// The state argument has the fixed type State and is read only by the checks, while TState is
    /// a separate type parameter threaded through the returned CommandExecution. Only the check
    /// outcome is decided during this call; the environment and the clock are consulted only when
    /// the returned computation is run.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>> execute<TProgram, TState>(State state, Command command) {
      Command command2 = command;
      // Cases are chosen by the union Tag, and each case casts to its specific subclass to reach
      // Item.
      switch (command2.Tag) {
        case Command.Tags.UpdateName: {
            var updateName = (Command.UpdateName)command2;
            var item = updateName.Item;
            // Uses ordinal, case-sensitive equality. With Name Some "Ann", updating to "Ann" gives
            // NameUpdateWithTheSameValue, while "ann" passes. When Name is None, any name passes.
            FSharpResult<Unit, ExecutionError> result = state.Name.IsSome && string.Equals(state.Name.Value, item.Name)
              ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.NameUpdateWithTheSameValue)
              : FSharpResult<Unit, ExecutionError>.NewOk(null);
            // Wraps the precomputed result in a state step that returns the incoming TState
            // unchanged, so the check neither reads nor alters threaded state; the outcome
            // reflects the snapshot at execute time, not the state when the step later runs.
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            // Lifts the state step into a reader that ignores its environment, producing the
            // Unit-valued CommandExecution shape that the combining helper takes as its check.
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            // Builds the time step. The now reader maps the environment to a DateTimeOffset, and
            // the timestamp reader lifts that into the state and result shape. UpdateName uses the
            // Add variants of both readers, like the other add commands.
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new AddCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(AddCommandNowReader<TProgram>.Instance))));
            // withTimestamp receives the check, the time step, and a function that builds the
            // NameUpdated event from the obtained time; item.Name is captured now, so the event
            // carries the name from this command.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(withTimestamp<TState, TProgram>(binding.CommandExecution, readTime.CommandExecution, time => Event.NewNameUpdated(new NameUpdatedEvent(item.Name, time))));
          }
        case Command.Tags.RemoveName: {
            var removeName = (Command.RemoveName)command2;
            // Fails with NoName only when Name is None; no value is compared, so any present name
            // can be removed.
            FSharpResult<Unit, ExecutionError> result = state.Name.IsNone
              ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.NoName)
              : FSharpResult<Unit, ExecutionError>.NewOk(null);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            // Remove commands use the Remove variants of the timestamp and now readers instead of
            // the Add ones.
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new RemoveCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(RemoveCommandNowReader<TProgram>.Instance))));
            // NameRemoved carries only the time, not the removed name.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(withTimestamp<TState, TProgram>(binding.CommandExecution, readTime.CommandExecution, time => Event.NewNameRemoved(new NameRemovedEvent(time))));
          }
        case Command.Tags.AddTag: {
            var addTag = (Command.AddTag)command2;
            var item = addTag.Item;
            // Set membership on strings is ordinal, so adding "vip" passes when the tags hold only
            // "VIP"; a tag already present gives TagAlreadyExists.
            FSharpResult<Unit, ExecutionError> result = SetModule.Contains<string>(item.Tag, state.Tags)
              ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.TagAlreadyExists)
              : FSharpResult<Unit, ExecutionError>.NewOk(null);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new AddCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(AddCommandNowReader<TProgram>.Instance))));
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(withTimestamp<TState, TProgram>(binding.CommandExecution, readTime.CommandExecution, time => Event.NewTagAdded(new TagAddedEvent(item.Tag, time))));
          }
        case Command.Tags.RemoveTag: {
            var removeTag = (Command.RemoveTag)command2;
            var item = removeTag.Item;
            // The mirror of the AddTag check, with Ok and Error swapped: Ok only when the tag is
            // present, otherwise NoTag.
            FSharpResult<Unit, ExecutionError> result = SetModule.Contains<string>(item.Tag, state.Tags)
              ? FSharpResult<Unit, ExecutionError>.NewOk(null)
              : FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.NoTag);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new RemoveCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(RemoveCommandNowReader<TProgram>.Instance))));
            // The TagRemoved event carries the tag from the command, which the check has confirmed
            // is present in the snapshot.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(withTimestamp<TState, TProgram>(binding.CommandExecution, readTime.CommandExecution, time => Event.NewTagRemoved(new TagRemovedEvent(item.Tag, time))));
          }
        case Command.Tags.AddPrivatePhoneNumber: {
            var addPrivatePhoneNumber = (Command.AddPrivatePhoneNumber)command2;
            var item = addPrivatePhoneNumber.Item;
            // Looks only in PrivatePhoneNumbers, so a number already held as public can still be
            // added as private; matching follows the set's comparison of PhoneNumber values.
            FSharpResult<Unit, ExecutionError> result = SetModule.Contains<PhoneNumber>(item.PhoneNumber, state.PrivatePhoneNumbers)
              ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.PrivatePhoneNumberAlreadyExists)
              : FSharpResult<Unit, ExecutionError>.NewOk(null);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new AddCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(AddCommandNowReader<TProgram>.Instance))));
            // Unlike the name and tag cases, no event factory is passed here.
            // addPrivatePhoneNumber receives the whole item along with the check and the time
            // step, and returns the reader for the event list.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(addPrivatePhoneNumber<TState, TProgram>(item, binding.CommandExecution, readTime.CommandExecution));
          }
        case Command.Tags.RemovePrivatePhoneNumber: {
            var removePrivatePhoneNumber = (Command.RemovePrivatePhoneNumber)command2;
            var item = removePrivatePhoneNumber.Item;
            // Ok only when the number is among PrivatePhoneNumbers; a number held only as public
            // gives NoPrivatePhoneNumber.
            FSharpResult<Unit, ExecutionError> result = SetModule.Contains<PhoneNumber>(item.PhoneNumber, state.PrivatePhoneNumbers)
              ? FSharpResult<Unit, ExecutionError>.NewOk(null)
              : FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.NoPrivatePhoneNumber);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new RemoveCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(RemoveCommandNowReader<TProgram>.Instance))));
            // removePrivatePhoneNumber receives the item, the check and the Remove-variant time
            // step to build the event list.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(removePrivatePhoneNumber<TState, TProgram>(item, binding.CommandExecution, readTime.CommandExecution));
          }
        case Command.Tags.AddPublicPhoneNumber: {
            var addPublicPhoneNumber = (Command.AddPublicPhoneNumber)command2;
            var item = addPublicPhoneNumber.Item;
            // Looks only in PublicPhoneNumbers, independent of the private set; a duplicate gives
            // PublicPhoneNumberAlreadyExists.
            FSharpResult<Unit, ExecutionError> result = SetModule.Contains<PhoneNumber>(item.PhoneNumber, state.PublicPhoneNumbers)
              ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.PublicPhoneNumberAlreadyExists)
              : FSharpResult<Unit, ExecutionError>.NewOk(null);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new AddCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(AddCommandNowReader<TProgram>.Instance))));
            // Here the events reader is created directly from AddPublicPhoneNumberEventsReader,
            // which holds the item, the check and the time step, rather than through a helper
            // method as in the private cases.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(new AddPublicPhoneNumberEventsReader<TState, TProgram>(item, binding.CommandExecution, readTime.CommandExecution)));
          }
        // Handles every tag not matched above. The cast expects RemovePublicPhoneNumber, so any
        // other Command case reaching this point would raise InvalidCastException.
        default: {
            var removePublicPhoneNumber = (Command.RemovePublicPhoneNumber)command2;
            var item = removePublicPhoneNumber.Item;
            // Ok only when the number is among PublicPhoneNumbers; otherwise NoPublicPhoneNumber.
            FSharpResult<Unit, ExecutionError> result = SetModule.Contains<PhoneNumber>(item.PhoneNumber, state.PublicPhoneNumbers)
              ? FSharpResult<Unit, ExecutionError>.NewOk(null)
              : FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.NoPublicPhoneNumber);
            var validation = new MState<TState, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>(s => (result, s)));
            var binding = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, Unit>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(FuncConvert.FromFunc<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<Unit, ExecutionError>>>(environment => validation)));
            var readTime = new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new RemoveCommandTimestampReader<TState, TProgram>(new Reader<CommandExecutionEnvironment<TProgram>, DateTimeOffset>(RemoveCommandNowReader<TProgram>.Instance))));
            // RemovePublicPhoneNumberEventsReader mirrors the add case, built from the item, the
            // check and the Remove-variant time step.
            return new CommandExecution<CommandExecutionEnvironment<TProgram>, TState, ExecutionError, FSharpList<Event>>(new Reader<CommandExecutionEnvironment<TProgram>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(new RemovePublicPhoneNumberEventsReader<TState, TProgram>(item, binding.CommandExecution, readTime.CommandExecution)));
          }
      }
    }
  }
}
