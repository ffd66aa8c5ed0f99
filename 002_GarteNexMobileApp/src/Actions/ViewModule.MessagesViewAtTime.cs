/*
 * Builds the chat messages view for a given moment. The time picks the start of an online message
 * list window, that list is recorded as the view's single dependency, and a chain of readers looks
 * the list up in state, takes its versioned set of message keys and turns it into the view. Each
 * stage wraps the reader built just before it, so the order of construction follows the data from
 * key to finished view. The whole chain is run once against the environment field, giving a Writer
 * whose output carries the dependency and whose value is the view or a view error.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using ResultSet = GarteNex.Platform.Domain.ResultSet;
using GarteNex.Platform.Mvu;
using System;
using System.Collections.Immutable;

namespace GarteNex.Mobile.App.Actions
{
  public static partial class ViewModule
  {
    internal sealed partial class ChatMessagesViewAtTime<a, b, c, d, e, f, g> : FSharpFunc<DateTimeOffset, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// The time affects the result only through the hour-aligned window start, so any two times
      /// within the same hour produce the same key and the same dependency.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(DateTimeOffset now)
      {
        // Ticks count the offset's local clock time, so this truncates to the local hour: for
        // 10:37:12 it leaves 37m12s to remove.
        long ticksPastHour = now.Ticks % TimeSpan.TicksPerHour;
        DateTimeOffset hourStart = now.AddTicks(-ticksPastHour);
        // Continuing the example, 10:00 minus four hours gives a window starting at 06:00 local
        // time.
        DateTimeOffset defaultSubsetOffset = hourStart.Subtract(TimeSpan.FromHours(4));
        var key = new Shared.T.OnlineMessageList.Key(initiator, FSharpValueOption<DateTimeOffset>.NewValueSome(defaultSubsetOffset));

        EntityTarget entityTarget = EntityTarget.NewT(Shared.T.EntityTarget.NewOnlineMessageList(key));
        // The empty output supplies neutral values for every field this view does not set.
        ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>>();
        // Copies the empty output except for the dependency list, which holds only this list's
        // target, so the view is tied to that one entity.
        var output = new ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(entityTarget)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value);
        // F# represents the unit value as null, so null is the correct payload here.
        var told = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, Unit>((Unit)null, output);
        // Keeps the same output but lifts the value to Ok, so this step fits a chain that can fail
        // with a view error.
        var toldResult = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewOk(told.Value), told.Output);
        // A reader that hands back the prebuilt writer; the environment is not needed to report
        // the dependency.
        var tellView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Unit>(
          new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
            new ReturnMessageListDependency<a, b, c, d, e, f, g>(toldResult)));

        // Reads the State out of the environment; this step cannot fail, so it is lifted below
        // into the failable form.
        var stateReader = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, State>(MessagesStateOfEnvironment<a>.dwj);
        var stateView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, State>(
          new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
            new LiftMessagesStateReader<a, b, c, d, e, f, g>(stateReader)));

        var tellReader = tellView.ViewInfo;
        var stateViewReader = stateView.ViewInfo;
        // The lookup gets the key together with the dependency and state readers, combining the
        // reported dependency with the stored entity for that key.
        var entityInfoView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>>(
          new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
            new global::GarteNex.Mobile.App.Shared.EntityTargetModule.T.OnlineMessageList.LookupEntityInfo<Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<c, d>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>(key, tellReader, stateViewReader)));

        var entityInfoReader = entityInfoView.ViewInfo;
        // Narrows the entity info to its versioned result-set state of message keys.
        var versionView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>(
          new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
            new EntityStateReader<a, b, c, d, e, f, g>(entityInfoReader)));

        var versionReader = versionView.ViewInfo;
        // The builder field turns the versioned keys into the messages view.
        var messagesView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Chat.Messages.View>(
          new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
            new MessagesViewFromKeysReader<a, b, c, d, e, f, g>(builder, versionReader)));

        var reader = messagesView.ViewInfo;
        // Runs the composed chain against the environment field, so the view is computed on each
        // call.
        return reader.Reader.Invoke(environment);
      }
    }
  }
}
