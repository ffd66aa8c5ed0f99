/*
 * Builds the chat messages view for a given moment by keying the online message list on a window
 * that starts four hours before the start of the current hour. The Invoke override first derives
 * that list key, then assembles a chain of reader steps over the view environment: one only
 * declares the list as a view target, one exposes the app state, one loads the list's entity info
 * from the key and both of those readers, one turns that info into the message-key result set, and
 * the last builds the Messages.View from the info field and those keys. None of these readers runs
 * until the final step invokes the chain against the environment field.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using OnlineMessageList = GarteNex.Mobile.App.Shared.T.OnlineMessageList;
using TEntityTarget = GarteNex.Mobile.App.Shared.T.EntityTarget;
using MessageKeysState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App.Actions.Chat
{
    public static partial class ViewModule
    {
        internal sealed partial class MessagesViewAtTime<d, e, a, b, c, f, g, h> : FSharpFunc<DateTimeOffset, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
        {
            public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(DateTimeOffset now)
            {
                // Drops the ticks past the last whole hour of the offset's clock time, keeping the
                // offset: 14:37:12 becomes 14:00:00.
                var hourStart = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerHour));
                // With the example above the window starts at 10:00:00, so every call within one
                // clock hour yields the same key and so the same target.
                var since = hourStart.Subtract(TimeSpan.FromHours(4d));
                // The start time is passed as ValueSome, so this key always carries a lower bound.
                var listKey = new OnlineMessageList.Key(initiator, FSharpValueOption<DateTimeOffset>.NewValueSome(since));

                var target = EntityTarget.NewT(TEntityTarget.NewOnlineMessageList(listKey));
                // Every field but the target list is copied from the monoid's empty value, so this
                // output declares the one target and nothing else.
                var empty = Monoid.Empty<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>>();
                var output = new ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>(
                    empty.Expiration,
                    MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)),
                    empty.ConnectivityIssues,
                    empty.RedirectLocation,
                    empty.Value);

                // Unit values are null at runtime, so a null value is the unit result of a step
                // that only produces output.
                var tell = new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, Unit>(null, output);
                // Wraps the unit value in Ok so it fits the result-carrying writer the view steps
                // expect, keeping the target output.
                var told = new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(tell.Value),
                    tell.Output);

                // This step ignores the environment and returns the prepared writer each time it
                // is read.
                var targetSet = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, Unit>(
                    new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new ConstantWriter<d, e, a, b, c, f, g, h>(told)));

                // Reads the app state out of the view environment.
                var stateReader = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, AppState>(GetState<a, b>.Instance);
                var state = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, AppState>(
                    new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new LiftState<d, e, a, b, c, f, g, h>(stateReader)));

                var targetSetReader = targetSet.ViewInfo;
                var stateViewReader = state.ViewInfo;
                // Loading is handed the list key along with the target step and the state step, so
                // it can reach both when it runs.
                var entityInfo = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, EntityInfo<string, MessageKeysState>>(
                    new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<EntityInfo<string, MessageKeysState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new LoadMessageListInfo<d, e, a, b, c, f, g, h>(listKey, targetSetReader, stateViewReader)));

                // Depends only on the entity-info step, taking the message-key result set from its
                // output.
                var messageKeys = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, MessageKeysState>(
                    new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeysState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new ResolveMessageKeys<d, e, a, b, c, f, g, h>(entityInfo.ViewInfo)));

                // Combines the info field with the message keys to produce the final
                // Messages.View.
                var view = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, Messages.View>(
                    new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new MessagesViewReader<d, e, a, b, c, f, g, h>(info, messageKeys.ViewInfo)));

                // Only here are the composed readers run, against the environment field, yielding
                // the accumulated output and the view or its error.
                return view.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
