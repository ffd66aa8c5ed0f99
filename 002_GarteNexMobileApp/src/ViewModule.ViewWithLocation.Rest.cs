/*
 * Two steps of the signed-in path. ViewWithLocation takes an environment with an authenticated
 * identity and chains four steps through Then: read the location, look up an optional actions
 * panel there, write that panel, then run the profile-form view info. OnMobileUserState receives
 * the user's versioned state and runs the user screen through WithAuthenticatedIdentity, using the
 * identity and environment held in fields of the partial class.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App {
    public static partial class ViewModule
    {
        internal sealed partial class ViewWithLocation<TEntityError, TOutputError, TIdentityError, TModel, TMsg, TOutput>
        {
            /// <summary>
            /// Reads the location, writes the actions panel open there, if any (ViewWithLocationOptionalActionsPanel), and shows the
            /// profile form as the WhenProfileNotFilled screen.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>> environment) =>
                Then(reader.Reader.Invoke(environment), location => Then(new ViewWithLocationOptionalActionsPanel<TEntityError, TOutputError, TIdentityError, TModel, TOutput, TMsg>(environment).Invoke(location), action =>
                    Then(WriteOptionalActions<TMsg, TOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>(action), _ =>
                    {
                        // The Unit from WriteOptionalActions is discarded; the form runs on this
                        // call's environment, whatever panel was written.
                        var written = valueViewInfo.ViewInfo.Reader.Invoke(environment);
                        // A successful form becomes an inner Error inside an outer Ok, for example
                        // Ok(form) becomes Ok(Error(WhenProfileNotFilled(form))); an outer
                        // ViewError passes through Map unchanged, and the form's output goes into
                        // the new writer.
                        return new Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>(
                            ResultModule.Map(FSharpFunc<WhenProfileNotFilled.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(view => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenProfileNotFilled(view))), written.Value),
                            written.Output);
                    })));
        }

        internal sealed partial class OnMobileUserState<TEntityError, TOutputError, TIdentityError, TModel, TMsg, TOutput>
        {
            /// <summary>
            /// The screen for the user as RootViewScreenForSessionOrUser's WhenUser picks it, run as the authenticated identity
            /// (WithAuthenticatedIdentity).
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>> Invoke(Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> userState)
            {
                // FromConverter turns the lambda into the F# function that
                // WithAuthenticatedIdentity takes. The lambda passes the stored
                // authenticatedIdentity, the received userState and the authenticated environment
                // it is given to WhenUser. The result is then run on the environment field.
                return new WithAuthenticatedIdentity<TEntityError, TOutputError, TIdentityError, TModel, TMsg, TOutput>(authenticatedIdentity, new(FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>, Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>>.FromConverter(authenticated =>
                    RootViewScreenForSessionOrUser<TEntityError, TOutputError, TIdentityError, TModel, TOutput, TMsg>.WhenUser(authenticatedIdentity, userState, authenticated)))).Invoke(environment);
            }
        }
    }
}
