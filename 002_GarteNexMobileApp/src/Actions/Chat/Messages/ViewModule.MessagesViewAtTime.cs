/*
 * Builds the chat messages view for one initiator at a given moment. It reads messages from a
 * window that starts four hours before the start of the current hour. Invoke first describes the
 * online message list it depends on as an entity target, then chains readers over the view
 * environment: a fixed target output, the state, an entity lookup for that list, resolution of its
 * message keys, and finally the view. Each stage takes the previous stage's ViewInfo, so they must
 * be built in this order, and the chain is only run when the last reader is invoked with the
 * environment.
 */
namespace GarteNex.Mobile.App.Actions.Chat.Messages
{
    using System;
    using System.Collections.Immutable;
    using Microsoft.FSharp.Core;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;

    public static partial class ViewModule
    {
        internal sealed partial class InitiatorMessagesViewAtTime<a, b, c, d, e, f, g, h>
            : FSharpFunc<DateTimeOffset,
                Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    FSharpResult<View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
        {
            /// <summary>
            /// Rounds now down to the hour, so every call within the same hour of the offset's
            /// clock uses the same since value in the list key.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    FSharpResult<View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>
                Invoke(DateTimeOffset now)
            {
                // An hour is 36,000,000,000 ticks of 100 ns each. Ticks follow the offset's own
                // clock time, so for 10:37:15 the remainder is the ticks in 37 minutes 15 seconds.
                long ticksIntoHour = now.Ticks % 36000000000L;
                // Removing the remainder keeps the offset and gives 10:00:00 in the example.
                DateTimeOffset hourStart = now.AddTicks(-ticksIntoHour);
                // Four hours earlier gives 06:00:00 in the example; this start bound goes into the
                // list key.
                DateTimeOffset since = hourStart.Subtract(TimeSpan.FromHours(4d));

                // The key pairs the initiator with since wrapped as ValueSome, so the lookup is
                // given an explicit start time.
                var listKey = new GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key(
                    initiator,
                    FSharpValueOption<DateTimeOffset>.NewValueSome(since));

                // Wraps the key as an online-message-list entity target, the one dependency this
                // view declares in its output.
                EntityTarget target = EntityTarget.NewT(
                    GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessageList(listKey));

                // The monoid identity supplies the default expiration, connectivity issues,
                // redirect location and value copied into the output below.
                ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>> emptyOutput =
                    Monoid.Empty<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>>();

                // Only the targets list differs from the empty output, and it holds just the one
                // target built above.
                var output = new ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>(
                    emptyOutput.Expiration,
                    MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)),
                    emptyOutput.ConnectivityIssues,
                    emptyOutput.RedirectLocation,
                    emptyOutput.Value);

                // F# represents unit as null, so null is the unit value here and the writer
                // carries only the output.
                var unitWriter = new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, Unit>(
                    null, output);

                // Lifts the unit writer into the Result shape every stage uses, as Ok with the
                // same output, so this stage has no error case of its own.
                var targetWriter = new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    FSharpResult<Unit,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(
                    FSharpResult<Unit,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>
                        .NewOk(unitWriter.Value),
                    unitWriter.Output);

                // Wraps targetWriter as a reader stage over the view environment so it can be
                // handed to the entity lookup with the state stage.
                var targetInfo = new ViewInfo<
                    ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                    ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                    Unit>(
                    new Reader<
                        ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                            FSharpResult<Unit,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new ConstantWriter<a, b, c, d, e, f, g, h>(targetWriter)));

                // Selects the State from the view environment through the selector's shared
                // instance.
                var stateReader = new Reader<
                    ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                    State>(StateSelector<a, b>.Instance);

                // Lifts the plain state reader into the writer-and-result shape that the lookup
                // expects for its second input.
                var stateInfo = new ViewInfo<
                    ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                    ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                    State>(
                    new Reader<
                        ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                            FSharpResult<State,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new StateReader<a, b, c, d, e, f, g, h>(stateReader)));

                // Looks up entity info for listKey from the target stage and the state stage. The
                // value pairs a string with a versioned result set state of message keys.
                var entityInfo = new ViewInfo<
                    ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                    ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                    EntityInfo<string,
                        Versioned<DynamicVersion<Int64Version>,
                            GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>(
                    new Reader<
                        ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                            FSharpResult<
                                EntityInfo<string,
                                    Versioned<DynamicVersion<Int64Version>,
                                        GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new GarteNex.Mobile.App.Shared.EntityTargetModule.T.OnlineMessageList.LookupEntityInfo<a, AuthenticatedIdentity, DateTimeOffset, b, c, AppViewOutputValue<d, e>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>(listKey, targetInfo.ViewInfo, stateInfo.ViewInfo)));

                // Produces the versioned result set state of message keys from the entity info,
                // which is the input the view stage takes.
                var versionedInfo = new ViewInfo<
                    ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                    ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                    Versioned<DynamicVersion<Int64Version>,
                        GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>(
                    new Reader<
                        ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                            FSharpResult<
                                Versioned<DynamicVersion<Int64Version>,
                                    GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new ResolveMessageKeys<a, b, c, d, e, f, g, h>(entityInfo.ViewInfo)));

                // Final stage: MessagesView uses the builder and the versioned message keys to
                // produce the View.
                var viewInfo = new ViewInfo<
                    ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                    ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                    View>(
                    new Reader<
                        ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                            FSharpResult<View,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new MessagesView<a, b, c, d, e, f, g, h>(builder, versionedInfo.ViewInfo)));

                // Only this call evaluates the chain built above; the returned writer holds the
                // output and either the View or a ViewError.
                return viewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
