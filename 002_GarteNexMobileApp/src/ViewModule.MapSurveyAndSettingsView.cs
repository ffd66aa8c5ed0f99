/*
 * These functions adapt a view reader built for the survey screen or the settings screen so that
 * it fits the app-wide view type. Each returned reader takes the full environment, hands the inner
 * reader the same state, identity, time and value but with the location slot emptied, then wraps a
 * successful screen view into the matching case of Actions.View. Errors and the written view
 * output are passed through as they are, so neither screen ever sees the outer location.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Lifts a survey reader to the app-level reader type; only the Ok branch changes type,
        /// since both sides share the same ViewError shape and output type.
        /// </summary>
        public static Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> MapSurveyView<TError1, TError2, TError3, TEnvValue, TOutputValue, TOutput>(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.Survey.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader) => 
             new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>.FromConverter(environment =>
             {
                 // The second environment slot is typed ActionsLocation outside but Unit inside,
                 // so the location is dropped and null is passed, which is how F# represents Unit;
                 // the other four fields are copied across.
                 var env = reader.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
                 // ResultModule.Map touches only Ok: Ok s becomes Ok (Actions.View.Survey s),
                 // while Error e comes back unchanged, and the inner output goes into the new
                 // writer untouched.
                 return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(ResultModule.Map(FSharpFunc<Actions.Survey.View, Actions.View>.FromConverter(survey => Actions.View.NewSurvey(survey)), env.Value), env.Output);
             }));

        /// <summary>
        /// Same lifting as MapSurveyView, for the settings screen.
        /// </summary>
        public static Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> MapSettingsView<TError1, TError2, TError3, TEnvValue, TOutputValue, TOutput>(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader) => 
             new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>.FromConverter(environment =>
             {
                 // Like the survey case, the outer location is dropped and replaced by null for
                 // the Unit slot.
                 var env = reader.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
                 // Only an Ok settings view is wrapped, in Actions.View.Settings; errors and
                 // output pass through unchanged.
                 return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(ResultModule.Map(FSharpFunc<Actions.Settings.View, Actions.View>.FromConverter(settings => Actions.View.NewSettings(settings)), env.Value), env.Output);
             }));
    }
}
