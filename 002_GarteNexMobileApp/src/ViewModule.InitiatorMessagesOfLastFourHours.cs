/*
 * Builds the messages view for one initiator's online message list, covering messages from the
 * start of the hour four hours before the given time. Invoke derives the list key from the time
 * and records that list as an entity target in the output. It then nests readers so that each
 * stage consumes the previous one: the initialize and state views feed a keyed bind, then an
 * entity-state reader, then a messages reader. The whole chain runs against the environment in a
 * single call.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using Error = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using AppState = GarteNex.Mobile.App.Shared.State;
using MessageListState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;
using MessageListInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AppInitiatorMessagesOfLastFourHours : FSharpFunc<DateTimeOffset, Writer<Output, FSharpResult<MessagesView, Error>>>
    {
        /// <summary>
        /// The result carries its output and either the messages view or an error.
        /// </summary>
        public override Writer<Output, FSharpResult<MessagesView, Error>> Invoke(DateTimeOffset systemNow)
        {
            // Dropping the ticks past the whole hour truncates to the hour and keeps the offset.
            // For example, 14:37:20 becomes 14:00:00, and subtracting four hours gives 10:00:00.
            // Every call within one clock hour yields the same timestamp.
            var roundedFourHoursAgo = systemNow.AddTicks(-(systemNow.Ticks % TimeSpan.TicksPerHour)).Subtract(TimeSpan.FromHours(4));
            // The timestamp is passed as a present value, so the key always carries a lower time
            // bound.
            var navigationKey = new Shared.T.OnlineMessageList.Key(initiator, FSharpValueOption<DateTimeOffset>.NewValueSome(roundedFourHoursAgo));
            var entityTarget = Shared.EntityTarget.NewT(Shared.T.EntityTarget.NewOnlineMessageList(navigationKey));
            var emptyOutput = Monoid.Empty<Output>();
            // Copies each field of the empty output except the entity-target list, which holds
            // only this list's target.
            var initializeOutput = new Output(emptyOutput.Expiration, MList<Shared.EntityTarget>.NewMList(ImmutableList.Create<Shared.EntityTarget>(entityTarget)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value);
            // The value is null because the F# unit value is represented as null.
            var initializeEntity = new Writer<Output, Unit>(null, initializeOutput);
            // Lifts the unit value into an Ok result and keeps the same output, so the target is
            // still emitted.
            var initializeEntity2 = new Writer<Output, FSharpResult<Unit, Error>>(FSharpResult<Unit, Error>.NewOk(initializeEntity.Value), initializeEntity.Output);
            // Wraps that fixed writer as a view, so its output does not depend on the environment.
            var initializeView = new ViewInfo<ViewEnv, Output, Error, Unit>(new Reader<ViewEnv, Writer<Output, FSharpResult<Unit, Error>>>(new ConstantUnitResultWriter<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(initializeEntity2)));
            // Reads the app state out of the view environment.
            var stateReader = new Reader<ViewEnv, AppState>(StateOfEnvironment<Unit>.Instance);
            var stateView = new ViewInfo<ViewEnv, Output, Error, AppState>(new Reader<ViewEnv, Writer<Output, FSharpResult<AppState, Error>>>(new StateWriterFromReader<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(stateReader)));
            // Binds the navigation key with the initialize view and the state view to produce the
            // list's entity info.
            var entityInfoView = new ViewInfo<ViewEnv, Output, Error, MessageListInfo>(new Reader<ViewEnv, Writer<Output, FSharpResult<MessageListInfo, Error>>>(new KeyedMessageListBind<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(navigationKey, initializeView.ViewInfo, stateView.ViewInfo)));
            // Extracts the versioned result-set state of message keys from that entity info.
            var listStateView = new ViewInfo<ViewEnv, Output, Error, MessageListState>(new Reader<ViewEnv, Writer<Output, FSharpResult<MessageListState, Error>>>(new Actions.ViewModule.EntityStateReader<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(entityInfoView.ViewInfo)));
            // Turns the list state's keys into the messages view, using dju.
            var resultView = new ViewInfo<ViewEnv, Output, Error, MessagesView>(new Reader<ViewEnv, Writer<Output, FSharpResult<MessagesView, Error>>>(new Actions.ViewModule.MessagesViewFromKeysReader<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(dju, listStateView.ViewInfo)));
            // The stages compose until this call, which evaluates the chain against the
            // environment.
            return resultView.ViewInfo.Reader.Invoke(environment);
        }
    }
}
