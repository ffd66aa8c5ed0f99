/*
 * Two screen closures that share one nested result shape: an outer ViewError, inside it either an
 * identified OkView or an ErrorView. LocationViewClosure reads the location, writes the terms or
 * language panel for it, and hands the panel to ErrorScreen with
 * ErrorView.NewWhenProfileNotFilled, so the profile form lands on the error side.
 * MobileUserStateClosure takes a user's versioned state and builds a reader that calls
 * RootViewScreenForSessionOrUser.WhenUser. It runs that reader through
 * AuthenticatedEnvironmentClosure with the closure's identity. Both keep all six type parameters
 * open.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// The profile form screen: reads the location, writes its terms or language panel, then the
    /// form as the inner error.
    /// </summary>
    internal sealed partial class LocationViewClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
    {
        /// <summary>
        /// The location from reader decides the panel. The same environment goes unchanged to
        /// TermsOrLanguageOfLocation and to ErrorScreen, so the three steps see one state and
        /// identity.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), location =>
                Then(TermsOrLanguageOfLocation<AuthenticatedIdentity, TEnvironmentValue, TOutput, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>(location, environment),
                    actions => ErrorScreen(actions, valueViewInfo, environment, ErrorView.NewWhenProfileNotFilled)));
    }

    /// <summary>
    /// The screen for the user as RootViewScreenForSessionOrUser's WhenUser picks it, for the authenticated identity.
    /// </summary>
    internal sealed partial class MobileUserStateClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
    {
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> userState)
        {
            // WhenUser gets the reader's own environment argument, authenticated, together with
            // the stored identity and userState. The closure is invoked at once with the
            // environment member, since Invoke takes only the user state.
            return new AuthenticatedEnvironmentClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(authenticatedIdentity,
                new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
                FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>.FromConverter(
                    authenticated => RootViewScreenForSessionOrUser<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>.WhenUser(authenticatedIdentity, userState, authenticated)))).Invoke(environment);
        }
    }
}
