/*
 * Decides whether the view should report a new notification token for the mobile user session.
 * NotificationTokenStepAfterEnvironmentValue first runs a reader that yields the
 * AppViewEnvironmentValue. It then hands that value, with the session key, the versioned session
 * state and the view environment, to SessionNotificationTokenUpdate. That step compares the token
 * held by an Active session with the context token: when they differ it writes an output whose
 * only filled slot is the identified token, and otherwise it writes the empty output, succeeding
 * with Ok either way. The other two types read the environment's Location and return it in the
 * same writer-and-result shape with an empty output.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using System;
using TUserSession = GarteNex.T.MobileUserSession;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace GarteNex.Mobile.App {
  public static partial class ViewModule {
    internal sealed partial class SessionNotificationTokenUpdate<d, e, f, a, b, c> : FSharpFunc<AppViewEnvironmentValue<a>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Builds a constant reader for the chosen branch and runs it against the stored view
      /// environment, so the result depends only on the session state and the context token, never
      /// on that environment.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(AppViewEnvironmentValue<a> environmentValue) {
        Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit> info;
        var appViewEnvironmentValue = environmentValue;
        // ctx is the token currently held by the app context, as a value option, and is compared
        // with the session's own token below.
        var ctx = appViewEnvironmentValue.ctx;
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit> selected;
        // Item is the session state without its Int64Version wrapper; only the Active case can
        // lead to a token update.
        var item = sessionVersionedState.Item;
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit> viewInfo;
        // For example, if the session holds ValueSome(A) and ctx is ValueSome(B), the tokens
        // differ and B is reported. If both hold A, or the session is not Active, the else branch
        // emits nothing.
        if (item is TUserSession.State<Unit, MobileUserSession.Token>.Active s && !s.Item.Token.Equals(ctx, GenericEqualityComparer)) {
          MobileUserSession.Key x = session;
          IdentifyTokenBySession y = new(x);
          // Re-read as a plain value option so that its Some and None cases can be handled
          // separately.
          FSharpValueOption<MobileUserSession.Token> currentToken = ctx;
          FSharpValueOption<Identified<MobileUserSession.Key, MobileUserSession.Token>> identifiedToken;
          // A present token is paired with the session key through IdentifyTokenBySession, so the
          // output says which session it belongs to.
          if (currentToken.IsSome) {
            identifiedToken = FSharpValueOption<Identified<MobileUserSession.Key, MobileUserSession.Token>>.NewValueSome(y.Invoke(currentToken.Item));
          } else {
            // An absent context token still differs from an Active session's token, so ValueNone
            // is reported, which carries the absence through as the update.
            identifiedToken = FSharpValueOption<Identified<MobileUserSession.Key, MobileUserSession.Token>>.ValueNone;
          }
          // Wrapping in MVOption fills the NotificationTokenUpdate slot of the app output value.
          MVOption<Identified<MobileUserSession.Key, MobileUserSession.Token>> mVOption = MVOption<Identified<MobileUserSession.Key, MobileUserSession.Token>>.NewMVOption(identifiedToken);
          AppViewOutputValue<Actions.View, c> emptyValue = AppViewOutputValue.empty<Actions.View, c>();
          // Every slot except NotificationTokenUpdate is copied from the empty value, so this
          // output adds only the identified token.
          AppViewOutputValue<Actions.View, c> appViewOutputValue = new(emptyValue.IsPending, emptyValue.NavigationItem, emptyValue.HeaderOutput, emptyValue.Actions, mVOption, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
          // The outer ViewOutput also starts from the monoid's empty value, so expiration, entity
          // targets, connectivity issues and redirect stay neutral.
          ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>();
          ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>> viewOutput = new(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, appViewOutputValue);
          // null is the F# Unit value, the writer's result; viewOutput is the only thing it
          // contributes.
          Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, Unit> writer = new(null, viewOutput);
          // Turns the Unit writer into the Result-shaped writer the view pipeline expects, marking
          // this step as successful with the same output.
          Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> result = new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(writer.Value), writer.Output);
          // The prepared result is wrapped so that every invocation of the reader returns it
          // unchanged.
          viewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantNotificationTokenUpdateWriter<d, e, f, a, b, c>(result)));
        } else {
          // No update: an Ok Unit result paired with the empty output, so combining it with other
          // outputs changes nothing.
          Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> emptyResult = new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
          viewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantNoNotificationTokenUpdateWriter<d, e, f, a, b, c>(emptyResult)));
        }
        selected = viewInfo;
        info = selected;
        reader = info.ViewInfo;
        // environment is the view environment captured when this step was created by
        // NotificationTokenStepAfterEnvironmentValue.
        return reader.Reader.Invoke(environment);
      }
    }
    [Serializable]
    internal sealed partial class NotificationTokenStepAfterEnvironmentValue<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Key of the session whose token may be reported; it becomes the key in the identified
      /// token.
      /// </summary>
      public MobileUserSession.Key session;
      /// <summary>
      /// Versioned session state; only its Item is inspected by the update step.
      /// </summary>
      public Versioned<Int64Version, TUserSession.State<Unit, MobileUserSession.Token>> sessionVersionedState;
      /// <summary>
      /// Builder handed on unchanged to each SessionNotificationTokenUpdate this step creates.
      /// </summary>
      public ViewInfo.Builder daj;
      /// <summary>
      /// Earlier step that produces the AppViewEnvironmentValue, or an error, together with its own
      /// output.
      /// </summary>
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;
      internal NotificationTokenStepAfterEnvironmentValue(MobileUserSession.Key session, Versioned<Int64Version, TUserSession.State<Unit, MobileUserSession.Token>> sessionVersionedState, ViewInfo.Builder g, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) {
        this.session = session;
        this.sessionVersionedState = sessionVersionedState;
        daj = g;
        this.reader = reader;
      }
      /// <summary>
      /// The reader runs first, and the value it yields is passed through Then to a new
      /// SessionNotificationTokenUpdate that shares the same environment, so the token check always
      /// sees that reader's environment value.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
        Then(reader.Reader.Invoke(environment), value => new SessionNotificationTokenUpdate<d, e, f, a, b, c>(session, sessionVersionedState, daj, environment).Invoke(value));
    }
    [Serializable]
    internal sealed class SessionViewEnvironmentLocation<a> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> {
      /// <summary>
      /// Stateless, so one shared instance serves every caller.
      /// </summary>
      internal static readonly SessionViewEnvironmentLocation<a> dak = new();
      internal SessionViewEnvironmentLocation() {
      }
      /// <summary>
      /// Projects the Location out of the view environment and nothing else.
      /// </summary>
      public override Location Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment) {
        return viewEnvironment.Location;
      }
    }
    [Serializable]
    internal sealed partial class SessionViewLocationReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Plain function from the environment to a Location; it carries no output and no error case.
      /// </summary>
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma;
      internal SessionViewLocationReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma) {
        this.ma = ma;
      }
      /// <summary>
      /// Lifts the Location into the pipeline's shape: always Ok, with the empty output, so this
      /// step adds no side data and cannot fail.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
        new(FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(ma.Reader.Invoke(environment)), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
    }
  }
}
