/*
 * Builds a view step that runs an existing environment-reading computation and, on success,
 * replaces its value with a header and result supplied beforehand. The environment goes to the
 * wrapped computation unchanged. Its written output is passed on as is, and only the Ok branch of
 * its value is replaced. An error stays the same error, now typed for the tuple.
 */
namespace GarteNex.Mobile.App
{
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using Microsoft.FSharp.Core;
    using System;

    public static partial class ViewModule
    {
        /// <summary>
        /// The header and result are captured when View is called, not read from the environment,
        /// so the returned function yields the same pair for every environment it is applied to.
        /// </summary>
        public static FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<(Header.View header, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result), ViewError<EntityStatusView<Unit>, EntityStatusView<String>, EntityStatusView<String>, Unit, Unit>>>> View(
            Header.View header,
            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result,
            Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<String>,  EntityStatusView<String>, Unit, Unit>>>> ma)
            => FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<(Header.View header, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result), ViewError<EntityStatusView<Unit>, EntityStatusView<String>, EntityStatusView<String>, Unit, Unit>>>>.FromConverter(environment =>
            {
                // The wrapped step runs first, and its output is kept whether it succeeded or
                // failed.
                var written = ma.Reader.Invoke(environment);

                // ResultModule.Map turns Ok () into Ok (header, result) and leaves Error e
                // untouched, while written.Output is passed on so whatever ma emitted still
                // reaches the caller on an error.
                return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                    FSharpResult<(Header.View header, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result), 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<String>, EntityStatusView<String>, Unit, Unit>>>(
                        ResultModule.Map(
                            FSharpFunc<Unit, (Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>)>.FromConverter(_ => (header, result)),
                            written.Value), 
                        written.Output);
            });
    }
}
