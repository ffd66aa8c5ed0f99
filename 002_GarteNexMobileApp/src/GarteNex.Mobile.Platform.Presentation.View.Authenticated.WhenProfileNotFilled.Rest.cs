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
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), location =>
                Then(TermsOrLanguageOfLocation16<AuthenticatedIdentity, TEnvironmentValue, TOutput, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>(location, environment),
                    actions => ErrorScreen16(actions, valueViewInfo, environment, ErrorView.NewWhenProfileNotFilled)));
    }

    /// <summary>
    /// Picks the screen for the user: the signed-in screen (aem's WhenUser) when the user's
    /// mandatory fields are filled, else the profile form; both for the authenticated identity.
    /// </summary>
    internal sealed partial class MobileUserStateClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
    {
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> userState)
        {
            FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> screen;
            if (GarteNex.P.MobileUser.State.areMandatoryFieldsFilled(userState.Item))
            {
                screen = FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>.FromConverter(
                    authenticated => aem<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>.WhenUser(authenticatedIdentity, userState, authenticated));
            }
            else
            {
                screen = new LocationViewClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(
                    WhenProfileNotFilled.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, TOutput, Actions.View, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>(), builder,
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
                        new LocationResult<TError1, TError2, TError3, TEnvironmentValue, TOutput, TOutputValue>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Location>(LocationGetter<TEnvironmentValue>.Instance))));
            }
            return new AuthenticatedEnvironmentClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(authenticatedIdentity,
                new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(screen)).Invoke(environment);
        }
    }
}
