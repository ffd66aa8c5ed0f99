/*
 * Builds a deferred chat-messages view for the messages before a given initiator. The builder is
 * converted to the messages contract's view info, and the inner view call returns a reader that
 * yields a list of per-message results. A new reader runs that inner reader with the same
 * environment, turns a successful list into a messages view, and passes errors and output through
 * unchanged.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App;
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ViewModule
{
    //
    // View Actions
    //
    //===========================

    public static Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TShell>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TShellAction>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    GetMessagesBeforeInitiator<TShell, TOutput, TShellAction, TError1, TError2, TError3>
    (ViewInfo.Builder info,
     GarteNex.Shared.Initiator.Key initiator)
    {
        // Nothing is evaluated here; this only builds the inner computation. Each list element
        // pairs an online message key with either an item view or an item error view, so one
        // failing message does not fail the whole list.
        Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TShell>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TShellAction>>, FSharpResult<FSharpList<Identified<GarteNex.Shared.OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader =
            Actions.Chat.Messages.View.GetViewBeforeInitiator<
                Actions.Chat.Messages.Item.View,
                Actions.Chat.Messages.ItemErrorView>(
                    Actions.Chat.Messages.Contract.ViewInfo.FromBuilder(
                        info),
                    initiator);

        // Environment and output types match the inner reader, so callers compose it the same way;
        // only the success type changes from the list to a messages view.
        return new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TShell>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TShellAction>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
            FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TShell>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TShellAction>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>.FromConverter(
                environment =>
                {
                    // The caller's environment goes straight to the inner computation, and r
                    // carries both its output and its result.
                    var r = reader.Reader.Invoke(environment);

                    // Result.Map wraps an Ok list in a messages view and leaves an Error
                    // untouched, so Ok of an empty list becomes Ok of a view over an empty list.
                    // r.Output is forwarded as is.
                    return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TShellAction>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                        ResultModule.Map<
                            FSharpList<Identified<GarteNex.Shared.OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>,
                            Actions.Chat.Messages.View,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>(
                                FSharpFunc<FSharpList<Identified<GarteNex.Shared.OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>, Actions.Chat.Messages.View>.FromConverter(
                                    state =>
                                    new Actions.Chat.Messages.View(state)),
                                r.Value),
                        r.Output);
                }));
    }
}
