/*
 * Exercises the mobile user aggregate by building update commands, executing them against a
 * profile state at a fixed time, and folding the returned events back into that state with the
 * event reducer. Update fills any field argument left null with LeaveUnmodified, so a test names
 * only the fields it changes. Run supplies an environment holding the Noon timestamp and a null
 * second part, then keeps only the result of the state step. Fold applies events in list order.
 * Filled builds a profile with every field set and one home address, and most later tests start
 * from it.
 */
using System;
using System.Linq;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;

namespace GarteNex.Tests.P.MobileUser;

public class MobileUserTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly AddressKey HomeKey = AddressKey.NewAddressKey(Guid.Parse("6a1f7c39-5d0e-4c2b-9a58-2f41c2d7e001"));
    static readonly AddressKey WorkKey = AddressKey.NewAddressKey(Guid.Parse("6a1f7c39-5d0e-4c2b-9a58-2f41c2d7e002"));
    static readonly Address<string> Home = new(AddressType.Home, "Tbilisi, Rustaveli Ave 1", FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone);

    /// <summary>
    /// Set asks for the field to hold the value, Clear asks for it to be emptied, and Keep leaves
    /// it alone; a Clear on a field that is already empty yields no event, as the clearing test
    /// checks.
    /// </summary>
    static UpdateMethod<FSharpValueOption<T>> Set<T>(T value) => UpdateMethod<FSharpValueOption<T>>.NewModify(FSharpValueOption<T>.NewValueSome(value));
    static UpdateMethod<FSharpValueOption<T>> Clear<T>() => UpdateMethod<FSharpValueOption<T>>.NewModify(FSharpValueOption<T>.ValueNone);
    static UpdateMethod<FSharpValueOption<T>> Keep<T>() => UpdateMethod<FSharpValueOption<T>>.LeaveUnmodified;

    /// <summary>
    /// Every field argument defaults to null and becomes Keep, so callers pass only the changes.
    /// Addresses are key and option pairs: ValueSome sets or replaces the address under that key,
    /// and ValueNone removes it.
    /// </summary>
    static Command<string> Update(
        UpdateMethod<FSharpValueOption<FirstName>> firstName = null,
        UpdateMethod<FSharpValueOption<LastName>> lastName = null,
        UpdateMethod<FSharpValueOption<BirthDate>> birthDate = null,
        UpdateMethod<FSharpValueOption<EmergencyContact>> emergencyContact = null,
        UpdateMethod<FSharpValueOption<UsesGesl>> usesGesl = null,
        params Identified<AddressKey, FSharpValueOption<Address<string>>>[] addresses) =>
        Command<string>.NewUpdate(new UpdateCommand<string>(
            firstName ?? Keep<FirstName>(), lastName ?? Keep<LastName>(), birthDate ?? Keep<BirthDate>(),
            emergencyContact ?? Keep<EmergencyContact>(), usesGesl ?? Keep<UsesGesl>(), ListModule.OfArray(addresses)));

    static FSharpResult<FSharpList<Event<string>>, ExecutionError> Run(State<string> state, Command<string> command)
    {
        var execution = GarteNex.P.MobileUser.Command.execute<string, Unit, Unit>(state, command);
        // The command is a reader over the environment whose result is a state step; that step is
        // invoked with a null state, and the state it leaves is discarded.
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(Noon, null)).State.Invoke(null);
        return result;
    }

    /// <summary>
    /// Aggregate starts from the given state and applies the reducer to each event from the head of
    /// the list, so an empty list returns the state unchanged.
    /// </summary>
    static State<string> Fold(State<string> state, FSharpList<Event<string>> events) =>
        events.Aggregate(state, TStateEvent<string>.Reducer);

    /// <summary>
    /// One update against the initial state sets all five fields and adds the home address under
    /// HomeKey with order 0; its events are folded to give the starting profile.
    /// </summary>
    static State<string> Filled()
    {
        var state = TStateEvent<string>.InitialState;
        return Fold(state, Run(state, Update(
            Set(FirstName.NewFirstName("Nino")), Set(LastName.NewLastName("Beridze")), Set(BirthDate.NewBirthDate(new DateOnly(1990, 5, 20))),
            Set(EmergencyContact.NewEmergencyContact("599123456")), Set(UsesGesl.NewUsesGesl(false)),
            Identified.OfValues(HomeKey, FSharpValueOption<Address<string>>.NewValueSome(Home)))).ResultValue);
    }

    [Fact]
    public void AnUpdateGivesOneEventPerChangeStampedWithTheEnvironmentsTimeAndTheFoldFillsTheProfile()
    {
        var initial = TStateEvent<string>.InitialState;
        // The initial state holds none of the mandatory fields, so the check fails before any
        // event.
        Assert.False(State.areMandatoryFieldsFilled(initial));

        // Emergency contact is kept, so it yields no event and stays empty after the fold.
        var result = Run(initial, Update(
            Set(FirstName.NewFirstName("Nino")), Set(LastName.NewLastName("Beridze")), Set(BirthDate.NewBirthDate(new DateOnly(1990, 5, 20))),
            Keep<EmergencyContact>(), Set(UsesGesl.NewUsesGesl(true)),
            Identified.OfValues(HomeKey, FSharpValueOption<Address<string>>.NewValueSome(Home))));

        Assert.True(result.IsOk);
        // Five events come from four set fields plus the address, and none from the kept emergency
        // contact; Tag is the event union case index, so this also fixes the order of the events.
        Assert.Equal(new[] { 0, 2, 4, 8, 10 }, result.ResultValue.Select(e => e.Tag));
        // The address event is the last one and carries the Noon time from the environment.
        Assert.Equal(new AddressUpdatedEvent<string>(HomeKey, Home, Noon), ((Event<string>.AddressUpdated)result.ResultValue.Last()).Item);
        var state = Fold(initial, result.ResultValue);
        Assert.Equal("Nino", state.FirstName.Item.Item);
        Assert.Equal(new DateOnly(1990, 5, 20), state.BirthDate.Item.Item);
        Assert.True(state.EmergencyContact.IsNone);
        // The first address a profile gets is given order 0.
        Assert.Equal(new AddressValue<string>(Home, 0), state.Addresses[HomeKey]);
        // The check now passes while emergency contact is still empty, so that field is not among
        // the mandatory ones.
        Assert.True(State.areMandatoryFieldsFilled(state));
    }

    [Fact]
    public void ClearingAFieldRemovesItAndAFieldLeftOrSetToWhatItHoldsGivesNoEvent()
    {
        var state = Filled();

        // First name is set to the value it already holds and last name is kept, so neither yields
        // an event; each of the two clears yields one removal event stamped Noon.
        var result = Run(state, Update(Set(FirstName.NewFirstName("Nino")), Keep<LastName>(), Clear<BirthDate>(), Clear<EmergencyContact>()));

        Assert.Equal(new Event<string>[] { Event<string>.NewBirthDateRemoved(new RemovedEvent(Noon)), Event<string>.NewEmergencyContactRemoved(new RemovedEvent(Noon)) }, result.ResultValue);
        var cleared = Fold(state, result.ResultValue);
        Assert.True(cleared.BirthDate.IsNone);
        // With birth date cleared, the mandatory check fails again.
        Assert.False(State.areMandatoryFieldsFilled(cleared));
        // Clearing a birth date that is already empty yields an empty event list.
        Assert.Empty(Run(cleared, Update(Keep<FirstName>(), Keep<LastName>(), Clear<BirthDate>())).ResultValue);
    }

    /// <summary>
    /// Each row pairs an update with the error it must give against Filled: a blank first name, an
    /// empty last name, an emergency contact one digit shorter than the one in Filled, one holding
    /// a letter, and removal of WorkKey, which Filled does not hold.
    /// </summary>
    public static TheoryData<Command<string>, ExecutionError> InvalidValues => new()
    {
        { Update(Set(FirstName.NewFirstName("  ")), Set(LastName.NewLastName("Beridze"))), ExecutionError.InvalidFirstName },
        { Update(Set(FirstName.NewFirstName("Nino")), Set(LastName.NewLastName(""))), ExecutionError.InvalidLastName },
        { Update(Keep<FirstName>(), Keep<LastName>(), Keep<BirthDate>(), Set(EmergencyContact.NewEmergencyContact("59912345"))), ExecutionError.InvalidEmergencyContact },
        { Update(Keep<FirstName>(), Keep<LastName>(), Keep<BirthDate>(), Set(EmergencyContact.NewEmergencyContact("59912345a"))), ExecutionError.InvalidEmergencyContact },
        { Update(Set(FirstName.NewFirstName("Nino")), Keep<LastName>(), Keep<BirthDate>(), Keep<EmergencyContact>(), Keep<UsesGesl>(), Identified.OfValues(WorkKey, FSharpValueOption<Address<string>>.ValueNone)), ExecutionError.NoAddress },
    };

    [Theory]
    [MemberData(nameof(InvalidValues))]
    public void AnInvalidValueRefusesTheWholeUpdate(Command<string> command, ExecutionError error)
    {
        // Filled is accepted on its own, so the error comes from the command alone; since the
        // result is an error, valid changes in the same command, such as the last name in the
        // first row, produce no events either.
        var result = Run(Filled(), command);

        Assert.True(result.IsError);
        Assert.Equal(error, result.ErrorValue);
    }

    [Fact]
    public void TheFoldKeepsAnUpdatedAddresssOrderPutsANewOneAfterTheHighestAndDropsARemovedOne()
    {
        var state = Filled();
        // A different address stored under the existing HomeKey, to check that replacing a value
        // keeps its order.
        var moved = new Address<string>(AddressType.Work, "Batumi, Gorgiladze St 5", FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone);

        // One update adds a new address under WorkKey and replaces the one under HomeKey; the
        // events come back in that order.
        var events = Run(state, Update(Keep<FirstName>(), Keep<LastName>(), Keep<BirthDate>(), Keep<EmergencyContact>(), Keep<UsesGesl>(),
            Identified.OfValues(WorkKey, FSharpValueOption<Address<string>>.NewValueSome(Home)),
            Identified.OfValues(HomeKey, FSharpValueOption<Address<string>>.NewValueSome(moved)))).ResultValue;
        var both = Fold(state, events);

        // The replaced key keeps order 0, and the new key takes 1, one past the highest order
        // already held.
        Assert.Equal(new AddressValue<string>(moved, 0), both.Addresses[HomeKey]);
        Assert.Equal(new AddressValue<string>(Home, 1), both.Addresses[WorkKey]);
        var removal = Run(both, Update(Keep<FirstName>(), Keep<LastName>(), Keep<BirthDate>(), Keep<EmergencyContact>(), Keep<UsesGesl>(),
            Identified.OfValues(HomeKey, FSharpValueOption<Address<string>>.ValueNone))).ResultValue;
        // Removing a key yields a single event holding the key and Noon.
        Assert.Equal(new[] { Event<string>.NewAddressRemoved(new AddressRemovedEvent(HomeKey, Noon)) }, removal);
        var left = Fold(both, removal);
        Assert.Equal(new[] { WorkKey }, left.Addresses.Keys);
        // Tail drops the WorkKey event and keeps the HomeKey one; HomeKey was removed, so it comes
        // back as new after WorkKey's order 1 and gets 2.
        Assert.Equal(2, Fold(left, events.Tail).Addresses[HomeKey].Order);
    }
}
