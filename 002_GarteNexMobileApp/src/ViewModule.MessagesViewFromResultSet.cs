/*
 * Defines F# function objects that build the chat messages view and its surrounding Reader/Writer
 * plumbing. CreateMessagesView turns a list of keyed per-message results into one
 * Actions.Chat.Messages.View. MapMessagesView runs a stored reader against a view environment and
 * lifts that conversion over the Ok branch of the result, keeping the writer output. The three
 * partial classes below it are function types that capture a ViewInfo.Builder plus an environment,
 * a reader or an initiator key when constructed. Their inputs are a versioned result-set state, a
 * view environment and a DateTimeOffset.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Key = GarteNex.Shared.OnlineMessage.Key;
using ResultSet = GarteNex.Platform.Domain.ResultSet;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.Operators;
using static System.Linq.Queryable;
using Array = System.Array;
using Exception = System.Exception;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Converts the per-item list into the aggregate view. Each element carries its own Ok or
    /// Error, so a single failing message is kept as an ItemErrorView entry instead of failing the
    /// whole list.
    /// </summary>
    [Serializable]
    internal sealed class CreateMessagesView :
        FSharpFunc<FSharpList<Identified<Key, FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>,
            Actions.Chat.Messages.View>
    {
        /// <summary>
        /// The class has no fields, so construction does nothing and the shared Instance below can
        /// serve every call.
        /// </summary>
        [DebuggerNonUserCode]
        internal CreateMessagesView()
        {
        }

        public override Actions.Chat.Messages.View Invoke(
            FSharpList<
                    Identified<Key,
                        FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>
                _arg5)
        {
            // The list is wrapped as given, with no filtering or reordering, so item order is
            // whatever the reader produced. An empty list yields a view with no items rather than
            // an error.
            return new Actions.Chat.Messages.View(_arg5);
        }

        /// <summary>
        /// Shared instance used by MapMessagesView, so no function object is allocated per
        /// invocation.
        /// </summary>
        internal static readonly CreateMessagesView Instance = new CreateMessagesView();
    }

    /// <summary>
    /// Maps the success value of a Reader over the view environment, producing a Writer of Result.
    /// It turns a list of item results into a Messages.View and leaves the error type unchanged.
    /// </summary>
    [Serializable]
    internal sealed class MapMessagesView :
        FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<Actions.Chat.Messages.View,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>
                >>>
    {
        /// <summary>
        /// Source reader whose Writer result holds either the keyed item list or a ViewError. It is
        /// set once by the constructor and read on every Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<FSharpList<Identified<Key, FSharpResult<Actions.Chat.Messages.Item.View,
                        Actions.Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>,
                    EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;

        [DebuggerNonUserCode]
        internal MapMessagesView(
            Reader<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<Unit>>,
                Writer<ViewOutput<
                        EntityTarget,
                    Location,
                    AppViewOutputValue<
                            Actions.View,
                        MVOption<Never>>>,
                FSharpResult<
                        FSharpList<
                            Identified<Key,
                                FSharpResult<Actions.Chat.Messages.Item.View,
                                    Actions.Chat.Messages.ItemErrorView>>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>
                >>>
                ma)
        {
            // Stored without a null check, so a null reader would only fail later, when Invoke
            // dereferences it.
            this.ma = ma;
        }

        public override Writer<
            ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
            FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>,
                EntityStatusView<string>, Unit, Unit>>> Invoke(
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>
                environment)
        {
            // The environment passed to Invoke is handed straight to the inner reader, so both
            // stages see the same state, identity and time.
            Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<FSharpList<Identified<Key, FSharpResult<Actions.Chat.Messages.Item.View,
                    Actions.Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>,
                    EntityStatusView<string>, Unit, Unit>>> items = ma.Reader.Invoke(environment);
            // ResultModule.Map applies CreateMessagesView only to an Ok value. For example, Ok [a;
            // b] becomes Ok View([a; b]), while Error e is passed on as the same Error e.
            // items.Output is copied into the new Writer so that outputs produced by the inner
            // reader are not dropped by the mapping.
            return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>,
                    EntityStatusView<string>, Unit, Unit>>>(
                ResultModule.Map(CreateMessagesView.Instance, items.Value),
                items.Output);
        }
    }

    [Serializable]
    internal sealed partial class MessagesViewFromResultSet :
        FSharpFunc<
            Versioned<DynamicVersion<Int64Version>, ResultSet.State<Key>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>,
                    EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// View info builder captured for use when this function is applied to a versioned
        /// result-set state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ViewInfo.Builder viewInfo;

        /// <summary>
        /// Environment captured at construction, so the function later receives only the versioned
        /// ResultSet.State and does not need the environment passed again.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ViewEnvironment<
            State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

        [DebuggerNonUserCode]
        internal MessagesViewFromResultSet(
            ViewInfo.Builder viewInfo,
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>
                environment)
        {
            // Both captured values are assigned once here, with no validation, and keep the same
            // values for the life of the function object.
            this.viewInfo = viewInfo;
            this.environment = environment;
        }
    }

    [Serializable]
    internal sealed partial class MessagesViewReaderFromResultSet :
        FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<Actions.Chat.Messages.View,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>
                >>>
    {
        /// <summary>
        /// View info builder carried alongside the reader.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ViewInfo.Builder viewInfo;

        /// <summary>
        /// Reader that yields either a versioned ResultSet.State of message keys or a ViewError.
        /// Its input type matches MessagesViewFromResultSet's input, which makes the two fit
        /// together as a read step followed by a view-building step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<
                    Versioned<DynamicVersion<Int64Version>, ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>,
                        EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

        [DebuggerNonUserCode]
        internal MessagesViewReaderFromResultSet(
            ViewInfo.Builder viewInfo,
            Reader<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<Unit>>,
                Writer<ViewOutput<
                        EntityTarget,
                    Location,
                    AppViewOutputValue<
                            Actions.View,
                        MVOption<Never>>>,
                FSharpResult<
                    Versioned<DynamicVersion<Int64Version>, ResultSet.State<Key>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>
                >>>
                reader)
        {
            this.viewInfo = viewInfo;
            // Reader and view info are stored as given; this class takes the environment as its
            // Invoke argument instead of capturing it.
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class InitiatorMessagesView : FSharpFunc<DateTimeOffset, Writer<
        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
        FSharpResult<Actions.Chat.Messages.View,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// This function is applied to a DateTimeOffset and returns the same Writer and Result
        /// shape as the other message-view builders. The view info builder is captured here for
        /// that call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ViewInfo.Builder viewInfo;

        /// <summary>
        /// Initiator key fixed at construction, tying every result of this function to one
        /// initiator.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public Initiator.Key initiator;

        /// <summary>
        /// Environment captured alongside the initiator, so the only argument supplied later is the
        /// DateTimeOffset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ViewEnvironment<
            State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

        [DebuggerNonUserCode]
        internal InitiatorMessagesView(
            ViewInfo.Builder viewInfo,
            Initiator.Key initiator,
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>
                environment)
        {
            this.viewInfo = viewInfo;
            this.initiator = initiator;
            // All three captured values are assigned without checks and are not changed again
            // within these classes.
            this.environment = environment;
        }
    }
}
