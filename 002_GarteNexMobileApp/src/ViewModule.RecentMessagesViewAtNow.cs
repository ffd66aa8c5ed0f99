/*
 * Builds, for a given current time, the messages view of one initiator's online messages from the
 * start of the current hour minus four hours onward. Invoke derives a list key from the time, then
 * chains reader-based ViewInfo steps: a step that records the message list as a dependency, a step
 * reading the application state, a lookup of the stored list by that key using both, a step
 * extracting its versioned result set, and finally a step building MessagesView from that set. The
 * chain is run once against the environment field, and its Writer carries the dependency output
 * and an Ok or error result.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticatedIdentity = GarteNex.Mobile.App.Shared.AuthenticatedIdentity;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using MessageListKey = GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using TEntityTarget = GarteNex.Mobile.App.Shared.T.EntityTarget;
using Unit = Microsoft.FSharp.Core.Unit;
using VersionedResultSet = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class RecentInitiatorMessagesAtNow<d, e, f, a, b, c> : FSharpFunc<DateTimeOffset, Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Takes the current time and returns the writer produced by running the composed view
            /// pipeline. Every intermediate ViewInfo is built fresh on each call, so the key and
            /// the dependency always reflect this particular now.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(DateTimeOffset now)
            {
                // start of the current hour, four hours back
                long ticksPastHour = now.Ticks % TimeSpan.TicksPerHour;
                // DateTimeOffset.Ticks counts the clock time in the value's own offset, so the
                // truncation is to the hour of that local clock, and AddTicks keeps the offset.
                // For example, 14:37:12.5 at +02:00 has 37 minutes and 12.5 seconds of ticks
                // removed and becomes 14:00:00 at +02:00.
                DateTimeOffset hourStart = now.AddTicks(-ticksPastHour);
                // Continuing the example, the window start is 10:00:00 at +02:00. Any now from
                // 14:00:00 up to just before 15:00:00 yields this same value, so the key below
                // stays equal for a whole hour and changes only when the hour rolls over.
                DateTimeOffset since = hourStart.Subtract(TimeSpan.FromHours(4));
                // The key pairs the initiator field with the window start wrapped in ValueSome, so
                // the list is bounded by a start time instead of being left open.
                MessageListKey key = new MessageListKey(initiator, FSharpValueOption<DateTimeOffset>.NewValueSome(since));

                // register the message list as a dependency of the view
                EntityTarget target = EntityTarget.NewT(TEntityTarget.NewOnlineMessageList(key));
                // The monoid's empty output serves as a template: every field except the
                // dependency list is copied from it unchanged below, so this step contributes
                // nothing but the target.
                ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>> emptyOutput =
                    Monoid.Empty<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>>();
                // Replaces only the dependency list, with a single-element list holding the
                // message-list target, and keeps the expiration, connectivity issues, redirect
                // location and value of the empty output.
                ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>> dependencyOutput =
                    new ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>(
                        emptyOutput.Expiration,
                        MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)),
                        emptyOutput.ConnectivityIssues,
                        emptyOutput.RedirectLocation,
                        emptyOutput.Value);
                // The Unit value is passed as null, which is how F# represents unit at runtime.
                // The writer therefore holds no meaningful value, only the output that names the
                // dependency.
                Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, Unit> unitWriter =
                    new Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, Unit>(null, dependencyOutput);
                // Wraps the unit value in Ok so this writer matches the result shape the view
                // pipeline expects, while reusing the output that names the dependency. This step
                // itself never produces an error.
                Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> dependencyWriter =
                    new Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(unitWriter.Value),
                        unitWriter.Output);
                // This dependency step's ViewInfo is passed into the list lookup below, alongside
                // the state step. The lookup is the only place in this method that consumes either
                // of them.
                ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit> dependency =
                    new ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(
                        new Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new Actions.ViewModule.ReturnMessageListDependency<a, b, ActionsView, c, d, e, f>(dependencyWriter)));

                // read the application state
                Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, AppState> stateReader =
                    new Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, AppState>(Actions.ViewModule.MessagesStateOfEnvironment<a>.dwj);
                // Lifts the plain state reader into the same ViewInfo shape, with an Ok/error
                // result and a writer output, so it can be handed to the lookup in the same way as
                // the dependency step.
                ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, AppState> state =
                    new ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, AppState>(
                        new Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new Actions.ViewModule.LiftMessagesStateReader<a, b, ActionsView, c, d, e, f>(stateReader)));

                // look up the stored message list
                ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, EntityInfo<string, VersionedResultSet>> entity =
                    new ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, EntityInfo<string, VersionedResultSet>>(
                        new Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<EntityInfo<string, VersionedResultSet>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new GarteNex.Mobile.App.Shared.EntityTargetModule.T.OnlineMessageList.LookupEntityInfo<Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(key, dependency.ViewInfo, state.ViewInfo)));
                // Takes the entity info produced by the lookup step and reads its versioned result
                // set of message keys. The view builder below receives only this set, not the
                // entity info itself.
                ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, VersionedResultSet> resultSet =
                    new ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, VersionedResultSet>(
                        new Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<VersionedResultSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new Actions.ViewModule.EntityStateReader<a, b, ActionsView, c, d, e, f>(entity.ViewInfo)));

                // build the messages view
                ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, MessagesView> view =
                    new ViewInfo<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, MessagesView>(
                        new Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<ActionsView, c>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new Actions.ViewModule.MessagesViewFromKeysReader<a, b, ActionsView, c, d, e, f>(dca, resultSet.ViewInfo)));
                // The steps above only build readers. This call invokes the final one with the
                // environment field, which runs the chain and returns its writer, combining output
                // and result.
                return view.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
