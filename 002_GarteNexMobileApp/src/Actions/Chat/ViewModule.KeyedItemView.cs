/*
 * Pairs a chat message's item view with the message key it was requested for. `view` runs the
 * shared item-view reader from `Messages.Item.Implementation.ModuleView` against an environment
 * and tags each successful result with the key. It passes the writer output through untouched.
 * `info` turns a key into a `ViewInfo` that holds the key, that keyed view, and a state function
 * built by `ModuleState.exp`, so a caller can look up one message's view by key.
 */
namespace GarteNex.Mobile.App.Actions.Chat;
using System;
using System.Collections.Immutable;
using static System.Math;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Mvu.Client.State;
using GarteNex.Shared;
using GarteNex.Shared.Client.State;
using GarteNex.Shared.Client.State.Lenses;
using GarteNex.Shared.Client.Links;
using GarteNex.Mobile.App.Shared;
using static GarteNex.Platform.Mvu.Client.View;
using static GarteNex.Mobile.App.Actions.Chat.Messages.Item.Implementation;
using System.Runtime.CompilerServices;




public static partial class ViewModule
{
    /// <summary>
    /// Returns an F# function over the view environment instead of a value, so no work happens
    /// until the caller invokes it. The key is only captured for tagging; the item view underneath
    /// is not given the key.
    /// </summary>
    public static
    FSharpFunc<ViewEnvironment<State, TContext, AuthenticatedIdentity, DateTimeOffset, TServices>,
        Writer<ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
            FSharpResult<
                Identified<OnlineMessage.Key,
                    FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                        GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> view<TOutputValue, TOutputExtra, TContext, TServices, TTarget, TErrorA, TErrorB, TErrorC>(
        OnlineMessage.Key key)
    {
        // Built once per call to `view`, before any environment exists, and reused by every
        // invocation of the returned function. Because it takes no key, two keys share identical
        // view logic and differ only in the `Identified` wrapper.
        Reader<ViewEnvironment<State, TContext, AuthenticatedIdentity, DateTimeOffset, TServices>,
                Writer<ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                    FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                        GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
            ma = GarteNex.Mobile.App.Actions.Chat.Messages.Item.Implementation.ModuleView.view<TOutputValue, TOutputExtra, TContext, TServices, TTarget, TErrorA, TErrorB, TErrorC>();

        // `FromConverter` adapts the C# lambda to `FSharpFunc`. Each invocation re-runs the reader
        // with whatever environment is passed, so results track the environment's current state.
        return FSharpFunc<ViewEnvironment<State, TContext, AuthenticatedIdentity, DateTimeOffset, TServices>,
            Writer<ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                FSharpResult<
                    Identified<OnlineMessage.Key,
                        FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                            GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
            environment =>
            {
                // The value is a nested result. The outer error is a `ViewError` for the whole
                // view. The inner result is either the item view or an `ItemErrorView`.
                Writer<ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                        FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                            GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> i = ma.Reader.Invoke(environment);

                // `ResultModule.Map` changes only the outer Ok branch, so a message-level
                // `ItemErrorView` still counts as success and gets tagged. For example, Ok(Ok v)
                // becomes Ok(Identified(key, Ok v)), and Ok(Error e) becomes Ok(Identified(key,
                // Error e)). An outer Error stays as it is, untagged. `i.Output` is reused
                // directly, so wrapping adds no output.
                return new Writer<ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                    FSharpResult<
                        Identified<OnlineMessage.Key,
                            FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                                GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                    ResultModule.Map(
                        FSharpFunc<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                            GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, Identified<OnlineMessage.Key,
                            FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                                GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>>.FromConverter(
                            a => new Identified<OnlineMessage.Key,
                                FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                                    GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>(key, a)), i.Value),
                    i.Output);
            });
    }

    /// <summary>
    /// Each call of the returned function builds a fresh `ViewInfo` for key p1, holding p1,
    /// `view(p1)` and a function of the environment. That function passes the following to
    /// `ModuleState.exp`: `StateModule.origin`, `ModuleState.exp`, `RetrievedOnlineMessage.owner`,
    /// `ChatClient.exp`, a message-writing lambda, `OnlineMessage.Item.key`, `TServices.next` and
    /// the environment. It then applies the result to `environment.State`. So the environment is
    /// used twice: as an argument, and for its `State`. The lambda `(v, s)` forwards to
    /// `MessageWritable` for the chat item message types and applies the resulting function to `s`.
    /// `TServices.next` is called as a static member of the type parameter, so whatever type is
    /// supplied for `TServices` has to provide it.
    /// </summary>
    public static
        FSharpFunc<OnlineMessage.Key,
            ViewInfo<ViewEnvironment<State, TContext, AuthenticatedIdentity, DateTimeOffset, TServices>,
                ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                Identified<OnlineMessage.Key,
                    FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                        GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>>> info<TOutputValue, TOutputExtra, TContext, TServices, TTarget, TErrorA, TErrorB, TErrorC>() =>
        FSharpFunc<OnlineMessage.Key,
            ViewInfo<ViewEnvironment<State, TContext, AuthenticatedIdentity, DateTimeOffset, TServices>,
                ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                Identified<OnlineMessage.Key,
                    FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                        GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>>>.FromConverter(p1 =>
                    new ViewInfo<ViewEnvironment<State, TContext, AuthenticatedIdentity, DateTimeOffset, TServices>,
                        ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                        Identified<OnlineMessage.Key,
                            FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                                GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>>(p1, view<TOutputValue, TOutputExtra, TContext, TServices, TTarget, TErrorA, TErrorB, TErrorC>(p1),
                        environment => GarteNex.Platform.Mvu.Client.State.ModuleState.exp<
                                State,
                                State, AuthenticatedIdentity, TContext, DateTimeOffset, TServices, AppViewOutputValue<TOutputValue, TOutputExtra>,
                                ViewOutput<EntityTarget, TTarget, AppViewOutputValue<TOutputValue, TOutputExtra>>,
                                Identified<OnlineMessage.Key,
                                    FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View,
                                        GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(
                            StateModule.origin<State>(),
                            ModuleState.exp<State>(), RetrievedOnlineMessage.owner(),
                            ChatClient.exp(), (v, s) => MessageExtensions
                                .MessageWritable<
                                    GarteNex.Mobile.App.Actions.Chat.Messages.Item.Message,
                                    GarteNex.Mobile.App.Actions.Chat.Messages.Item.Message.ItemInputValue,
                                    GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView,
                                    PublicProfileRetrieved.Item,
                                    GarteNex.Mobile.App.Actions.Chat.Messages.ItemRetrieved.Item,
                                    GarteNex.Mobile.App.Actions.Chat.Messages.ItemUpdated.Item>(
                                    v).Invoke(s),
                            OnlineMessage.Item.key(), TServices.next<TContext, AuthenticatedIdentity, DateTimeOffset, TErrorA, TErrorB, TErrorC>(), environment).Invoke(environment.State)));
}
