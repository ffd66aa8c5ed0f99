/*
 * Drives the profile page the way the app does. Events are folded through the app state reducer,
 * the page's view runs in a fixed environment, and the tests read the page result, its output and
 * the update command status. A second group feeds form inputs through InputModule.update one after
 * another, carrying the input state from each step into the next. These tests then check the
 * validation errors and the update request the form builds.
 */
using System;
using System.Linq;
using GarteNex.Mobile.App.Pages.Profile;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using MU = GarteNex.P.MobileUser;
using static GarteNex.Shared.GeorgianAddressModule;

namespace GarteNex.Tests.App.Pages;

using State = GarteNex.Mobile.App.Shared.State;
using Event = GarteNex.Mobile.App.Shared.Event;
using Key = GarteNex.Shared.Initiator.Key;
using User = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;
using Request = GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest;
using Response = GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandResponse;
using Status = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>;
using Environment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, string>>;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using Address = GarteNex.P.MobileUser.Address<GarteNex.Shared.GeorgianAddress>;

/// <summary>
/// The profile page from the app state: the signed-in user's profile and where its update stands.
/// </summary>
public class ProfileScreenTests
{
    /// <summary>
    /// One fixed instant serves as the stamp of every event and as the environment's clock, so
    /// results never depend on the current time.
    /// </summary>
    static readonly DateTimeOffset At = new(2024, 5, 1, 12, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// The same key is used for the signed-in identity and for the received events, so the page
    /// finds the events for its own user.
    /// </summary>
    static readonly Key Initiator = Key.NewKey(GarteNex.Shared.PhoneNumber.NewPhoneNumber("995555123456"));

    /// <summary>
    /// A stored profile with only a first name set and no addresses.
    /// </summary>
    static readonly User Nino = new(
        FSharpValueOption<MU.FirstName>.NewValueSome(MU.FirstName.NewFirstName("Nino")), FSharpValueOption<MU.LastName>.ValueNone,
        FSharpValueOption<MU.BirthDate>.ValueNone, FSharpValueOption<MU.EmergencyContact>.ValueNone, FSharpValueOption<MU.UsesGesl>.ValueNone,
        MapModule.Empty<GarteNex.Shared.MobileUser.AddressKey, MU.AddressValue<GarteNex.Shared.GeorgianAddress>>());

    /// <summary>
    /// Changes only the first name, from the stored Nino to Nina, and sends no address changes.
    /// </summary>
    static readonly Request Update = new(
        MU.UpdateMethod<FSharpValueOption<MU.FirstName>>.NewModify(FSharpValueOption<MU.FirstName>.NewValueSome(MU.FirstName.NewFirstName("Nina"))),
        MU.UpdateMethod<FSharpValueOption<MU.LastName>>.LeaveUnmodified, MU.UpdateMethod<FSharpValueOption<MU.BirthDate>>.LeaveUnmodified,
        MU.UpdateMethod<FSharpValueOption<MU.EmergencyContact>>.LeaveUnmodified, MU.UpdateMethod<FSharpValueOption<MU.UsesGesl>>.LeaveUnmodified,
        FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<MU.Address<GarteNex.Shared.GeorgianAddress>>>>.Empty);

    /// <summary>
    /// Stands for the user's entity arriving at the given version, stamped at the fixed instant.
    /// </summary>
    static Event Received(long version) =>
        Event.NewP(GarteNex.Mobile.App.Shared.P.Event.NewMobileUser(new Identified<Key, EntityEvent<string, Versioned<Int64Version, User>>>(Initiator,
            EntityEvent<string, Versioned<Int64Version, User>>.NewReceived(new Stamp<Versioned<Int64Version, User>>(At, new Versioned<Int64Version, User>(Int64Version.NewInt64Version(version), Nino))))));

    static Event UpdateEvent(CommandEvent<Request, string, Response> e) => Event.NewPages(GarteNex.Mobile.App.Shared.Pages.Event.NewUpdateMobileUser(e));
    static readonly Event Submitted = UpdateEvent(CommandEvent<Request, string, Response>.NewCommandSubmitted(Update));
    /// <summary>
    /// Carries the version that the update produced. The page compares it with the version it has
    /// received.
    /// </summary>
    static Event Completed(long version) => UpdateEvent(CommandEvent<Request, string, Response>.NewCommandCompleted(new Stamp<Response>(At, new Response(Int64Version.NewInt64Version(version)))));

    static (FSharpResult<Identified<Key, OkView>, ErrorView> Page, Output Output) Show(params Event[] events)
    {
        // Every test starts from the initial app state and applies the events in the given order.
        var state = events.Aggregate(TStateEvent.InitialState, TStateEvent.Reducer);
        var environment = new Environment(state, null, new AuthenticatedIdentity(Initiator), At,
            new AppViewEnvironmentValue<Unit>(FSharpValueOption<Language>.ValueNone, false, FSharpValueOption<GarteNex.Shared.MobileUserSession.Token>.ValueNone, null));
        var (result, output) = ViewInfo.Run(ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<Unit>, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Actions.View, string, string>(), environment);
        // The outer result must be Ok. Its content is the page's own result, which is an Error
        // while the profile is pending.
        Assert.True(result.IsOk);
        return (result.ResultValue.Item, output);
    }

    /// <summary>
    /// Reads the command status of a shown page. It only works on an Ok page, because ResultValue
    /// is used directly.
    /// </summary>
    static Status StatusOf(FSharpResult<Identified<Key, OkView>, ErrorView> page) => page.ResultValue.Value.UpdateMobileUserCommandStatus;

    [Fact]
    public void TheProfilePageWaitsForTheUsersProfileAndThenShowsIt()
    {
        // With no events, the page is pending, but its output already asks to follow the user's
        // entity.
        var (pending, output) = Show();
        Assert.True(pending.IsError);
        Assert.True(pending.ErrorValue.IsWhenPending);
        // The page asks to follow the user's profile, marks its tab and sets its title.
        Assert.Equal(EntityTarget.NewP(GarteNex.Mobile.App.Shared.P.EntityTarget.NewMobileUser(Initiator)), Assert.Single(output.EntityTargets.Item));
        Assert.True(output.Value.NavigationItem.Item.Item.IsProfile);
        Assert.Equal("profile", output.Value.HeaderOutput.Title.Item.Item);

        // After version 1 arrives, the page shows the stored profile, and its status is input with
        // no earlier attempt.
        var (shown, _) = Show(Received(1));
        Assert.Equal(Initiator, shown.ResultValue.Key);
        Assert.Equal(Nino, shown.ResultValue.Value.PMobileUserState);
        Assert.Equal(Status.NewInput(new InputCommandStatus<Request, string>(FSharpValueOption<InputCommandStatusAttempt<Request, string>>.ValueNone)), StatusOf(shown));
    }

    [Fact]
    public void AnUpdateShowsAsSubmittedUntilTheProfileHasItsVersionAndAFailureKeepsTheRequest()
    {
        // While submitted, the status holds the request that was sent.
        var submit = Status.NewSubmit(new SubmitCommandStatus<Request>(Update));

        var (submitted, submittedOutput) = Show(Received(1), Submitted);
        Assert.Equal(submit, StatusOf(submitted));
        // The output also reports the page as busy while the update is outstanding.
        Assert.True(submittedOutput.Value.IsPending.Item);

        // Done at version 2 while the page still has version 1: it still shows as submitted.
        Assert.Equal(submit, StatusOf(Show(Received(1), Submitted, Completed(2)).Page));

        // Once version 2 arrives and matches the completed version, the page returns to input and
        // is no longer busy.
        var (caughtUp, caughtUpOutput) = Show(Received(1), Submitted, Completed(2), Received(2));
        Assert.Equal(Status.NewInput(new InputCommandStatus<Request, string>(FSharpValueOption<InputCommandStatusAttempt<Request, string>>.ValueNone)), StatusOf(caughtUp));
        Assert.False(caughtUpOutput.Value.IsPending.Item);

        // When the command crashes, the status returns to input and keeps the request together
        // with the error text from the failed attempt.
        var crashed = UpdateEvent(CommandEvent<Request, string, Response>.NewCommandCrashed(new Stamp<string>(At, "refused")));
        Assert.Equal(
            Status.NewInput(new InputCommandStatus<Request, string>(FSharpValueOption<InputCommandStatusAttempt<Request, string>>.NewValueSome(new InputCommandStatusAttempt<Request, string>(Update, "refused")))),
            StatusOf(Show(Received(1), Submitted, crashed).Page));
    }

    // The form: each input goes through InputModule.update, starting from what was entered so far.

    static readonly MU.BirthDate May20 = MU.BirthDate.NewBirthDate(new DateOnly(1990, 5, 20));

    /// <summary>
    /// Wraps a value in the present case of MVOption.
    /// </summary>
    static MVOption<T> Some<T>(T value) => MVOption<T>.NewMVOption(FSharpValueOption<T>.NewValueSome(value));
    /// <summary>
    /// Typed and Chosen differ only in their first flag: true for Typed, false for Chosen.
    /// </summary>
    static FormInput<MVOption<T>> Typed<T>(T value) => new(Some(true), Some(value));
    static FormInput<MVOption<T>> Chosen<T>(T value) => new(Some(false), Some(value));

    /// <summary>
    /// The page as it looks once the profile is loaded and no update has been tried.
    /// </summary>
    static OkView Stored(User user) => new(user, Status.NewInput(new InputCommandStatus<Request, string>(FSharpValueOption<InputCommandStatusAttempt<Request, string>>.ValueNone)));

    /// <summary>
    /// Runs InputModule.empty first and then each entry in turn. Each step starts from the input
    /// left by the step before. The final input is written back through ref, so a later call
    /// carries on from where this one stopped. The form of the last step is returned.
    /// </summary>
    static FormView Enter(OkView view, ref Input input, params Input[] entered)
    {
        FormView form = null;
        foreach (var external in new[] { InputModule.empty }.Concat(entered))
        {
            var (next, state) = GarteNex.Platform.Domain.MState.Run(InputModule.update(view, external), FormInput.State.ofInput(input));
            (form, input) = (next, state.Input);
        }
        return form;
    }

    /// <summary>
    /// Gives the errors of a failed validation, or an empty list when the validation passed.
    /// </summary>
    static FSharpList<T> ErrorsOf<T, TValue>(ValidationResult<T, TValue> validation) => validation.ValidationResult.IsError ? validation.ValidationResult.ErrorValue : FSharpList<T>.Empty;

    static readonly User Blank = new(
        FSharpValueOption<MU.FirstName>.ValueNone, FSharpValueOption<MU.LastName>.ValueNone, FSharpValueOption<MU.BirthDate>.ValueNone,
        FSharpValueOption<MU.EmergencyContact>.ValueNone, FSharpValueOption<MU.UsesGesl>.ValueNone,
        MapModule.Empty<AddressKey, MU.AddressValue<GarteNex.Shared.GeorgianAddress>>());

    [Fact]
    public void RequiredFieldsShowTheirErrorOnceLeftAndTheFormSendsNothing()
    {
        var input = InputModule.empty;
        // Only the emergency contact is typed, and the first names are left blank.
        var typing = Enter(Stored(Blank), ref input, InputModule.ofEmergencyContact(Typed("12345")));
        // While the fields are being filled, errors show nothing, yet the form is not complete.
        Assert.Empty(ErrorsOf(typing.FirstName.ValidationResult));
        Assert.Empty(ErrorsOf(typing.EmergencyContact.ValidationResult));
        // Even with no errors shown, the form builds no request while required fields are empty.
        Assert.True(typing.CommandRequestOption.IsNone);

        // nonTransient is built from the input so far, and it makes the blank fields show their
        // errors. The four required fields report Required. The typed "12345" reports a format
        // error.
        var left = Enter(Stored(Blank), ref input, InputModule.nonTransient(input));
        Assert.Equal(RequiredError.Required, Assert.Single(ErrorsOf(left.FirstName.ValidationResult)));
        Assert.Equal(RequiredError.Required, Assert.Single(ErrorsOf(left.LastName.ValidationResult)));
        Assert.Equal(RequiredError.Required, Assert.Single(ErrorsOf(left.BirthDate.ValidationResult)));
        Assert.Equal(RequiredError.Required, Assert.Single(ErrorsOf(left.UsesGesl.ValidationResult)));
        Assert.Equal(FormatError.Format, Assert.Single(ErrorsOf(left.EmergencyContact.ValidationResult)));
        Assert.True(left.CommandRequestOption.IsNone);
    }

    [Fact]
    public void AValidFormGivesTheUpdateOfWhatChangedAndTheStoredBirthDateChangesNothing()
    {
        // The stored profile already has a first name and the birth date May20, so these serve as
        // the baseline for what counts as changed.
        var stored = new User(
            FSharpValueOption<MU.FirstName>.NewValueSome(MU.FirstName.NewFirstName("Nino")), FSharpValueOption<MU.LastName>.ValueNone,
            FSharpValueOption<MU.BirthDate>.NewValueSome(May20), FSharpValueOption<MU.EmergencyContact>.ValueNone, FSharpValueOption<MU.UsesGesl>.ValueNone,
            MapModule.Empty<AddressKey, MU.AddressValue<GarteNex.Shared.GeorgianAddress>>());
        var input = InputModule.empty;
        var form = Enter(Stored(stored), ref input,
            InputModule.ofLastName(Typed("Beridze")),
            InputModule.ofEmergencyContact(Typed("555123456")),
            InputModule.ofUsesGesl(Chosen(FSharpValueOption<MU.UsesGesl>.NewValueSome(MU.UsesGesl.NewUsesGesl(true)))),
            InputModule.ofBirthDate(Chosen(FSharpValueOption<MU.BirthDate>.NewValueSome(MU.BirthDate.NewBirthDate(new DateOnly(1991, 1, 2))))),
            // Choosing the stored date again takes back the change.
            InputModule.ofBirthDate(Chosen(FSharpValueOption<MU.BirthDate>.NewValueSome(May20))));

        // Choosing the stored date again clears the birth date input, yet the form still shows the
        // stored value.
        Assert.True(input.BirthDate.Input.Item.IsNone);
        Assert.Equal(May20, form.BirthDate.Value.Item);
        // Fields that were never entered, or were set back to their stored value, give
        // LeaveUnmodified. Each changed field gives Modify with its new value.
        var request = form.CommandRequestOption.Item;
        Assert.Equal(new Request(
            MU.UpdateMethod<FSharpValueOption<MU.FirstName>>.LeaveUnmodified,
            MU.UpdateMethod<FSharpValueOption<MU.LastName>>.NewModify(FSharpValueOption<MU.LastName>.NewValueSome(MU.LastName.NewLastName("Beridze"))),
            MU.UpdateMethod<FSharpValueOption<MU.BirthDate>>.LeaveUnmodified,
            MU.UpdateMethod<FSharpValueOption<MU.EmergencyContact>>.NewModify(FSharpValueOption<MU.EmergencyContact>.NewValueSome(MU.EmergencyContact.NewEmergencyContact("555123456"))),
            MU.UpdateMethod<FSharpValueOption<MU.UsesGesl>>.NewModify(FSharpValueOption<MU.UsesGesl>.NewValueSome(MU.UsesGesl.NewUsesGesl(true))),
            FSharpList<Identified<AddressKey, FSharpValueOption<Address>>>.Empty), request);
    }

    [Fact]
    public void AnAddressIsSentOnceCompleteItsDistrictsFollowItsRegionAndARemovedStoredAddressIsSentAsNone()
    {
        // The keys are random GUIDs. The tests only compare keys with each other, never with fixed
        // values.
        var storedKey = AddressKey.NewAddressKey(Guid.NewGuid());
        // Takes the first region of the cases; the new address uses the second region.
        var tbilisi = RegionModule.cases.Head;
        var storedAddress = new Address(MU.AddressTypeModule.cases.Head, new GarteNex.Shared.GeorgianAddress(DistrictModule.ofRegion(tbilisi).Head, Line.NewLine("Rustaveli 1")), FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone);
        var stored = new User(
            FSharpValueOption<MU.FirstName>.NewValueSome(MU.FirstName.NewFirstName("Nino")), FSharpValueOption<MU.LastName>.NewValueSome(MU.LastName.NewLastName("Beridze")),
            FSharpValueOption<MU.BirthDate>.NewValueSome(May20), FSharpValueOption<MU.EmergencyContact>.ValueNone, FSharpValueOption<MU.UsesGesl>.NewValueSome(MU.UsesGesl.NewUsesGesl(false)),
            MapModule.OfSeq(new[] { Tuple.Create(storedKey, new MU.AddressValue<GarteNex.Shared.GeorgianAddress>(storedAddress, 0)) }));
        var added = AddressKey.NewAddressKey(Guid.NewGuid());
        var otherRegion = RegionModule.cases.Tail.Head;
        var input = InputModule.empty;

        // The address is added with a type and region, but with no district or line, so it is
        // incomplete.
        var incomplete = Enter(Stored(stored), ref input,
            InputModule.ofAddressesAddable(added, 0),
            InputModule.ofAddressesExistingType(added, Chosen(FSharpValueOption<MU.AddressType>.NewValueSome(MU.AddressTypeModule.cases.Head))),
            InputModule.ofAddressesExistingContentRegion(added, Chosen(FSharpValueOption<Region>.NewValueSome(otherRegion))));
        var newAddress = incomplete.Addresses.Single(address => address.Key.Equals(added)).Value.Item;
        // A key not among the stored addresses shows as a new address.
        Assert.True(newAddress.IsNew);
        // Only the districts of the region chosen are offered, after the empty choice.
        Assert.Equal(DistrictModule.ofRegion(otherRegion).Select(FSharpValueOption<District>.NewValueSome), newAddress.Content.District.OptionsAfter.Select(option => option.Key));
        // An incomplete address keeps the whole form from building a request.
        Assert.True(incomplete.CommandRequestOption.IsNone);

        // Carries on from the incomplete input: choosing a district and typing a line completes
        // the address, and the stored address is removed.
        var complete = Enter(Stored(stored), ref input,
            InputModule.ofAddressesExistingContentDistrict(added, Chosen(FSharpValueOption<District>.NewValueSome(DistrictModule.ofRegion(otherRegion).Head))),
            InputModule.ofAddressesExistingContentLine(added, Typed("Chavchavadze 5")),
            InputModule.ofAddressesExistingRemoved(storedKey));
        var addedAddress = new Address(MU.AddressTypeModule.cases.Head, new GarteNex.Shared.GeorgianAddress(DistrictModule.ofRegion(otherRegion).Head, Line.NewLine("Chavchavadze 5")), FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone);
        // The removed stored address is sent as None and the added one as Some, in the order
        // asserted here.
        Assert.Equal(
            new[] { new Identified<AddressKey, FSharpValueOption<Address>>(storedKey, FSharpValueOption<Address>.ValueNone), new Identified<AddressKey, FSharpValueOption<Address>>(added, FSharpValueOption<Address>.NewValueSome(addedAddress)) },
            complete.CommandRequestOption.Item.Addresses);
    }
}
