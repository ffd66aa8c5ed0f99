/*
 * Builds the chat messages view for the messages of initiator, starting four whole hours before
 * the current hour, as a function object called with a DateTimeOffset. Invoke derives a list key
 * from initiator and that start time and records the key as an entity target in the view output.
 * It then chains readers: a dependency registration and the current State go into
 * LoadMessageListInfo, whose entity info goes into ResolveMessageKeys, whose versioned key set
 * goes into MessagesViewReader together with czc. The last reader is run against environment, and
 * its Writer carries both the collected view output and either the messages view or a ViewError.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class InitiatorMessagesOfLastFourHours<b, e, f, g, c, d> :
        global::Microsoft.FSharp.Core.FSharpFunc<global::System.DateTimeOffset,
            Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View
                , d>>,
                FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, ViewError<
                    EntityStatusView<global::Microsoft.FSharp.Core.Unit>,
                    EntityStatusView<global::System.String>, e, f, g>>>>
    {
        /// <summary>
        /// Returns a Writer whose Output is the ViewOutput collected while the view is built and
        /// whose Value is an F# Result holding either the Messages.View or a ViewError
        /// parameterised by the e, f and g type arguments.
        /// </summary>
        public override
            Writer<ViewOutput<EntityTarget, c,
                AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,
                FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, ViewError<
                    EntityStatusView<global::Microsoft.FSharp.Core.Unit>,
                    EntityStatusView<global::System.String>, e, f, g>>> Invoke(
                global::System.DateTimeOffset
                    now)
        {
            var currentMinutes = now;

            // 36000000000 ticks is one hour (10,000,000 ticks per second times 3600), so
            // subtracting the remainder truncates to the start of the hour on the value's own
            // clock time, and AddTicks keeps the offset. Example: 14:37:12.5 becomes 14:00:00.
            var updatedCurrentMinutes = currentMinutes.AddTicks(-(currentMinutes.Ticks % 36000000000L));
            // The window start is four hours before that hour boundary, so 14:00 gives 10:00 and
            // at 14:37 the list reaches back 4 h 37 min. Every now within the same clock hour
            // yields the same start value.
            var previousMinutes = updatedCurrentMinutes.Subtract(global::System.TimeSpan.FromHours(4.00));
            // The key pairs initiator with a ValueSome start time. The same key is both recorded
            // as a dependency target and passed to LoadMessageListInfo below, so the recorded
            // target and the loaded list name one list.
            var key =
                new global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key(initiator,
                    FSharpValueOption<global::System.DateTimeOffset>.NewValueSome(
                        previousMinutes));

            // Wraps the key as an OnlineMessageList entity target, which is the form in which
            // ViewOutput lists what the view depends on.
            var value_1 =
                EntityTarget.NewT(
                    global::GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessageList(
                        key));
            // Starts from the monoid's empty output so expiration, connectivity issues, redirect
            // location and value keep their neutral values. Only the target list is replaced in
            // the output built next.
            var x = Monoid.Empty<ViewOutput<EntityTarget, c,
                AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>>();
            // A one-element immutable list holding just this target.
            var arg_2 = MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(value_1));
            var arg =
                new ViewOutput<EntityTarget, c, AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,
                    d>>(x.Expiration, arg_2, x.ConnectivityIssues, x.RedirectLocation, x.Value);

            // The Writer's value is null because F# represents Unit as null. The output carries
            // the single target.
            var dependency =
                new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<
                    global::GarteNex.Mobile.App.Actions.View, d>>, global::Microsoft.FSharp.Core.Unit>(
                    null, arg);
            // Lifts the Unit value into Ok so the dependency step has the same Result-shaped type
            // as the other steps and can be chained with them. The output from the previous Writer
            // is passed on unchanged.
            var dependencyResult =
                new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View, d>>,
                    FSharpResult<global::Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<
                            global::Microsoft.FSharp.Core.Unit>, EntityStatusView<global::System.String>, e,
                        f, g>>>(
                    FSharpResult<global::Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<
                            global::Microsoft.FSharp.Core.Unit>, EntityStatusView<global::System.String>, e,
                        f, g>>.NewOk(dependency.Value),
                    dependency.Output);

            // Registration step, wrapped as a reader over the view environment so it has the same
            // shape as the other steps. The precomputed dependencyResult is handed to
            // ConstantWriter.
            var registerDependency =
                new ViewInfo<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                        AuthenticatedIdentity
                        , global::System.DateTimeOffset,
                        AppViewEnvironmentValue<
                            b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View, d>>,
                    ViewError<EntityStatusView<
                            global::Microsoft.FSharp.Core.Unit>,
                        EntityStatusView<global::System.String>, e, f, g>,
                    global::Microsoft.FSharp.Core.Unit>(
                    new Reader<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                            AuthenticatedIdentity
                            , global::System.DateTimeOffset,
                            AppViewEnvironmentValue<
                                b>>,
                        Writer<ViewOutput<EntityTarget, c,
                            AppViewOutputValue<
                                global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<
                            global::Microsoft.FSharp.Core.Unit,
                            ViewError<
                                EntityStatusView<
                                    global::Microsoft.FSharp.Core.Unit>,
                                EntityStatusView<global::System.String>, e, f,
                                g>>>>(new Actions.Chat.ViewModule.ConstantWriter<global::GarteNex.Mobile.App.Actions.View, d, global::Microsoft.FSharp.Core.Unit, AppViewEnvironmentValue<b>, c, e, f, g>(dependencyResult)));

            // Reader that takes the State from the view environment through the GetState instance.
            // State is also the first type argument of that environment.
            var stateReader =
                new Reader<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                        AuthenticatedIdentity
                        , global::System.DateTimeOffset, AppViewEnvironmentValue<
                            b>>, State>(
                    Actions.Chat.ViewModule.GetState<global::Microsoft.FSharp.Core.Unit, AppViewEnvironmentValue<b>>.Instance);
            // LiftState takes the plain State reader, and the resulting reader's type becomes a
            // Writer carrying Result of State, as the type arguments show, so it matches the
            // Result-shaped steps around it.
            var getState = new ViewInfo<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                    AuthenticatedIdentity
                    , global::System.DateTimeOffset, AppViewEnvironmentValue<
                        b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View, d>>,
                    ViewError<EntityStatusView<global::Microsoft.FSharp.Core.Unit>,
                        EntityStatusView<global::System.String>, e, f, g>, State>(
                new Reader<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                        AuthenticatedIdentity
                        , global::System.DateTimeOffset, AppViewEnvironmentValue<
                            b>>,
                    Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<
                            global::GarteNex.Mobile.App.Actions.View, d>>,
                        FSharpResult<State, ViewError<EntityStatusView<
                                global::Microsoft.FSharp.Core.Unit>, EntityStatusView<global::System.String>, e,
                            f, g>>>>(
                    new Actions.Chat.ViewModule.LiftState<global::GarteNex.Mobile.App.Actions.View, d, global::Microsoft.FSharp.Core.Unit, AppViewEnvironmentValue<b>, c, e, f, g>(stateReader)));

            // Both readers are passed along without being run here. LoadMessageListInfo receives
            // them together with key.
            var dependencyReader = registerDependency.ViewInfo;
            var stateView = getState.ViewInfo;

            // This step yields an EntityInfo over a string and a versioned ResultSet.State of
            // OnlineMessage keys, built from key, the dependency reader and the state view.
            var entityInfo =
                new ViewInfo<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                    AuthenticatedIdentity
                    , global::System.DateTimeOffset, AppViewEnvironmentValue<
                        b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View, d>>,
                    ViewError<EntityStatusView<
                            global::Microsoft.FSharp.Core.Unit>,
                        EntityStatusView<global::System.String>, e, f, g>, EntityInfo<global::System.String,
                        Versioned<DynamicVersion<Int64Version>,
                            ResultSet.State<OnlineMessage.Key>>>>(
                    new Reader<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                            AuthenticatedIdentity
                            , global::System.DateTimeOffset, AppViewEnvironmentValue<
                                b>>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<
                                global::GarteNex.Mobile.App.Actions.View, d>>,
                            FSharpResult<EntityInfo<global::System.String,
                                    Versioned<DynamicVersion<Int64Version>,
                                        ResultSet.State<OnlineMessage.Key>>>,
                                ViewError<EntityStatusView<
                                        global::Microsoft.FSharp.Core.Unit>,
                                    EntityStatusView<global::System.String>, e, f,
                                    g>>>>(
                        new Actions.Chat.ViewModule.LoadMessageListInfo<global::GarteNex.Mobile.App.Actions.View, d, global::Microsoft.FSharp.Core.Unit, AppViewEnvironmentValue<b>, c, e, f, g>(
                            key, dependencyReader, stateView)));

            // Only the entity info reader is passed on, so the next step sees this step's result
            // and nothing else from the chain so far.
            var entityInfoReader = entityInfo.ViewInfo;

            // This step takes the entity info reader and its result type is the versioned key set
            // itself, so the outer EntityInfo layer no longer appears in the type.
            var messageSet =
                new ViewInfo<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                    AuthenticatedIdentity
                    , global::System.DateTimeOffset,
                    AppViewEnvironmentValue<
                        b>>, ViewOutput<EntityTarget, c,
                    AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View, d>>,
                    ViewError<EntityStatusView<
                            global::Microsoft.FSharp.Core.Unit>,
                        EntityStatusView<global::System.String>, e, f,
                        g>, Versioned<DynamicVersion<Int64Version>,
                        ResultSet.State<OnlineMessage.Key>>>(
                    new Reader<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                            AuthenticatedIdentity
                            , global::System.DateTimeOffset, AppViewEnvironmentValue<
                                b>>,
                        Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<
                                global::GarteNex.Mobile.App.Actions.View, d>>,
                            FSharpResult<Versioned<DynamicVersion<Int64Version>,
                                    ResultSet.State<OnlineMessage.Key>>,
                                ViewError<EntityStatusView<
                                        global::Microsoft.FSharp.Core.Unit>,
                                    EntityStatusView<global::System.String>, e, f,
                                    g>>>>(
                        new Actions.Chat.ViewModule.ResolveMessageKeys<global::GarteNex.Mobile.App.Actions.View, d, global::Microsoft.FSharp.Core.Unit, AppViewEnvironmentValue<b>, c, e, f, g>(entityInfoReader)));

            // The key set reader is the only upstream input, besides czc, that the final step
            // receives.
            var messageSetReader = messageSet.ViewInfo;

            // The final step combines czc with the key set reader and its result type is the
            // Messages.View returned by Invoke.
            var matchValue =
                new ViewInfo<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                        AuthenticatedIdentity
                        , global::System.DateTimeOffset,
                        AppViewEnvironmentValue<
                            b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View, d>>,
                    ViewError<EntityStatusView<
                            global::Microsoft.FSharp.Core.Unit>,
                        EntityStatusView<global::System.String>, e, f, g>,
                    global::GarteNex.Mobile.App.Actions.Chat.Messages.View>(
                    new Reader<ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit,
                            AuthenticatedIdentity
                            , global::System.DateTimeOffset,
                            AppViewEnvironmentValue<
                                b>>,
                        Writer<ViewOutput<EntityTarget, c,
                            AppViewOutputValue<
                                global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<
                            global::GarteNex.Mobile.App.Actions.Chat.Messages.View,
                            ViewError<
                                EntityStatusView<
                                    global::Microsoft.FSharp.Core.Unit>,
                                EntityStatusView<global::System.String>, e, f,
                                g>>>>(new Actions.Chat.ViewModule.MessagesViewReader<global::GarteNex.Mobile.App.Actions.View, d, global::Microsoft.FSharp.Core.Unit, AppViewEnvironmentValue<b>, c, e, f, g>(czc, messageSetReader)));

            var func = matchValue.ViewInfo;
            // Runs the composed reader once against environment, and its Writer, with the
            // collected output and the Result, is returned to the caller unchanged.
            return func.Reader.Invoke(environment);
        }
    }
}
