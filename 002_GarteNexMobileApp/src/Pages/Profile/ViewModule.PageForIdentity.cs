/*
 * Builds the profile page view for a signed-in user as a chain of view steps, each a Reader over
 * the view environment that produces a Writer of view output plus an Ok or ViewError result.
 * Invoke records the initiator's mobile-user record as the entity this view targets. It reads the
 * app state from the environment, combines these into the user's entity info, and extracts the
 * versioned user state. It also derives the status of the update-user command from the page state,
 * pairs that status with the user state, and binds both into an OkView identified by the
 * initiator's key. The assembled chain runs only once, at the end, against environment.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using static GarteNex.Shared.Initiator;
using System;
using System.Collections.Immutable;

namespace GarteNex.Mobile.App.Pages.Profile
{
  public static partial class ViewModule
  {
    internal sealed partial class ProfilePageForIdentity<a, b, c, g, h, d, e, f> : FSharpFunc<ValueTuple<AuthenticatedIdentity, GarteNex.Mobile.App.Shared.Pages.State>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// The page state in the pair is used directly only to choose how the update-command status
      /// step is built. The app state used inside the chain is read from the environment instead.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ValueTuple<AuthenticatedIdentity, GarteNex.Mobile.App.Shared.Pages.State> pair)
      {
        GarteNex.Mobile.App.Shared.Pages.State state = pair.Item2;
        AuthenticatedIdentity authenticatedIdentity = pair.Item1;
        // The initiator key has two roles: it names the mobile-user entity to load, and it is
        // passed on to the final binding step that produces the identified view.
        Key initiatorKey = authenticatedIdentity.Initiator;

        // Wraps the initiator key as a mobile-user EntityTarget, so the view output records which
        // entity this page depends on.
        EntityTarget target = EntityTarget.NewP(GarteNex.Mobile.App.Shared.P.EntityTarget.NewMobileUser(initiatorKey));
        // Starting from the monoid's empty value keeps expiration, connectivity issues, redirect
        // location and value at their neutral settings, so the target list is the only field that
        // differs.
        ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
        // The target list is a one-element list holding just the initiator's mobile-user target.
        // Every other field is copied unchanged from emptyOutput.
        ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> targetOutput = new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value);
        // F# represents Unit as null, so this writer carries no value and only its targetOutput
        // matters.
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, Unit> unitWriter = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, Unit>(null, targetOutput);
        // Re-wraps the unit value as Ok. The result is a step that cannot fail and contributes
        // only the target output.
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> writer = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(unitWriter.Value), unitWriter.Output);
        // ReturnWriter lifts the fixed writer into a Reader. This step therefore yields the same
        // writer whatever environment it is run with.
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Unit> targetViewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Unit>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new ReturnWriter<a, b, c, g, h, d, e, f>(writer)));

        // GetAppState projects the shared app state out of the ViewEnvironment. LiftAppState then
        // turns that plain reader into a view step whose result is that state.
        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State> stateReader = new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State>(GetAppState<a, b, c>.Instance);
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, GarteNex.Mobile.App.Shared.State> stateViewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, GarteNex.Mobile.App.Shared.State>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new LiftAppState<a, b, c, g, h, d, e, f>(stateReader)));

        // The raw Reader is pulled out of each ViewInfo because the next step takes readers, not
        // ViewInfo wrappers.
        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> targetReader = targetViewInfo.ViewInfo;
        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> readerState = stateViewInfo.ViewInfo;
        // CommitInitiatorThenLoadUser receives the initiator key, the target step and the
        // app-state step. It yields an EntityInfo with a string error side and a versioned
        // MobileUser state. It is the only consumer of targetReader and readerState here, so the
        // target output and the state lookup reach the chain solely through this step.
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>> entityViewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new CommitInitiatorThenLoadUser<a, b, c, g, h, d, e, f>(initiatorKey, targetReader, readerState)));

        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> entityReader = entityViewInfo.ViewInfo;
        // ProfileEntityReader narrows the entity info down to the Versioned<Int64Version,
        // MobileUser state> value that the rest of the page works with.
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>> userViewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new ProfileEntityReader<a, b, c, g, h, d, e, f>(entityReader)));

        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>> commandViewInfo;
        // The page state's optional UpdateMobileUserCommand decides which of the two branches
        // below builds the command-status step.
        FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>> sOption = state.UpdateMobileUserCommand;
        // ValueNone here means the page state holds no update command at all.
        if (sOption.IsNone)
        {
          // With no command, the status is Input with ValueNone for the attempt, so no earlier
          // submission is reported.
          CommandStatus<UpdateMobileUserCommandRequest, string> commandStatus = CommandStatus<UpdateMobileUserCommandRequest, string>.NewInput(new InputCommandStatus<UpdateMobileUserCommandRequest, string>(FSharpValueOption<InputCommandStatusAttempt<UpdateMobileUserCommandRequest, string>>.ValueNone));
          // This writer carries the monoid's empty output. The no-command branch therefore adds no
          // targets, expiration or redirect of its own to the view.
          Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> writer4 = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(commandStatus), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
          // ConstantInputStatusWriter serves that fixed writer regardless of the environment, so
          // this step always succeeds with the Input status.
          commandViewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new ConstantInputStatusWriter<a, b, c, g, h, d, e, f>(writer4)));
        }
        else
        {
          // When a command state exists, ProfileUpdateStatusInfo is given both the entity step and
          // the command state. The status it reports can therefore draw on the loaded user as well
          // as on the command.
          FSharpFunc<Unit, ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>> func = new ProfileUpdateStatusInfo<a, b, c, g, h, d, e, f>(entityViewInfo, sOption);
          // Passing null supplies F# Unit, and the call returns the status step for this branch.
          commandViewInfo = func.Invoke(null);
        }

        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> userReader = userViewInfo.ViewInfo;
        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> commandReader = commandViewInfo.ViewInfo;
        // PairProfileWithUpdateStatus combines the user step and the status step into one step.
        // Its result is the tuple of the versioned user state and the command status, in that
        // order.
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>> userCommandViewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new PairProfileWithUpdateStatus<a, b, c, g, h, d, e, f>(userReader, commandReader)));

        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> userCommandReader = userCommandViewInfo.ViewInfo;
        // BindProfileAndStatusToPage receives dun, the initiator key and the paired step. It turns
        // the pair into the Identified<Key, OkView> that the page function returns.
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Identified<Key, OkView>> viewInfo = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Identified<Key, OkView>>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new BindProfileAndStatusToPage<a, b, c, g, h, d, e, f>(dun, initiatorKey, userCommandReader)));

        Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> reader = viewInfo.ViewInfo;
        // The steps above have only been wrapped into readers so far. This single call runs the
        // composed chain against environment and returns its writer: the final Ok view or
        // ViewError, together with the output gathered along the way. Each invocation of this page
        // function evaluates the chain anew.
        return reader.Reader.Invoke(environment);
      }
    }
  }
}
