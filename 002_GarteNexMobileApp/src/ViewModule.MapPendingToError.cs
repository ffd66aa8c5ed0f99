/*
 * Turns a computation that yields a pending view into one that yields the identified view result,
 * so that a pending state travels the same path as other view errors. MapPendingToError runs the
 * given reader with the environment and keeps its written output. An Ok pending view becomes an
 * inner Error WhenPending, and outer errors pass through unchanged.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using AppErrorView =
        ViewError
        <
            EntityStatusView<Unit>,
            EntityStatusView<string>,
            EntityStatusView<string>,
            Unit,
            Unit
        >;
    using AppEnvironment =
        ViewEnvironment
        <
            State,
            Location,
            Identity,
            DateTimeOffset,
            AppViewEnvironmentValue<Unit>
        >;
    using AppOutput =
        ViewOutput
        <
            EntityTarget,
            Location,
            AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>
        >;
    using IdentifiedViewResult =
        FSharpResult
        <
            Identified<AuthenticatedIdentity, OkView>,
            ErrorView
        >;
    using PendingView = GarteNex.Mobile.App.WhenPending.View;

    public static partial class ViewModule
    {
        /// <summary>
        /// A single converter used by every call, which places a pending view in the Error branch
        /// of the identified result rather than in its Ok branch.
        /// </summary>
        private static readonly FSharpFunc<PendingView, IdentifiedViewResult> PendingAsError =
            FSharpFunc<PendingView, IdentifiedViewResult>.FromConverter(
                view => IdentifiedViewResult.NewError(ErrorView.NewWhenPending(view)));

        /// <summary>
        /// There are two result layers here: outer AppErrorView failures stay as they are through
        /// ResultModule.Map, and only an outer Ok pending view gets wrapped.
        /// </summary>
        internal static FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedViewResult, AppErrorView>>> MapPendingToError(
            Reader<AppEnvironment, Writer<AppOutput, FSharpResult<PendingView, AppErrorView>>> pending) =>
            FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedViewResult, AppErrorView>>>.FromConverter(
                environment =>
                {
                    // The pending reader runs once for each environment this function receives.
                    var written = pending.Reader.Invoke(environment);
                    // The pending reader's output is passed along unchanged, so anything it wrote
                    // survives the mapping.
                    return new Writer<AppOutput, FSharpResult<IdentifiedViewResult, AppErrorView>>(
                        ResultModule.Map(PendingAsError, written.Value),
                        written.Output);
                });

        /// <summary>
        /// The environment is ignored, so every invocation returns this same writer.
        /// </summary>
        internal static FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedViewResult, AppErrorView>>> Always(
            Writer<AppOutput, FSharpResult<IdentifiedViewResult, AppErrorView>> writer) =>
            FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedViewResult, AppErrorView>>>.FromConverter(
                _ => writer);
    }
}
