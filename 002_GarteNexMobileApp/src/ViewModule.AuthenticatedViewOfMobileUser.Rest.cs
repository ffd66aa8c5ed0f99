/*
 * Holds root-screen steps fixed to a Unit environment value, Location entity messages and
 * MVOption<Never> output. AuthenticatedView reads the user state and passes it, with the signed-in
 * identity, to RootViewScreenForSessionOrUser's WhenUser. ConstantUnit answers every environment
 * with the one writer given to its constructor.
 */
namespace GarteNex.Mobile.App
{
    using System;
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using GarteNex.Mobile.App.Shared;
    using AppViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
    using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

    public static partial class ViewModule
    {
        /// <summary>
        /// Reads the signed-in user, then shows the screen for it (RootViewScreenForSessionOrUser's WhenUser) in the
        /// environment of the signed-in identity.
        /// </summary>
        internal sealed partial class AuthenticatedView
        {
            /// <summary>
            /// A new environment is built because WhenUser needs one whose identity slot is
            /// AuthenticatedIdentity. State, Location, Now and Value are copied from the incoming
            /// environment, and only the identity is replaced by authenticatedIdentity. The reader
            /// still runs against the original environment, so the user state is read before the
            /// identity is narrowed, and WhenUser runs only with a value that Then hands on.
            /// </summary>
            public override Writer<AppViewOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>> Invoke(AppViewEnvironment environment) =>
                Then(reader.Reader.Invoke(environment), userState => RootViewScreenForSessionOrUser<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>.WhenUser(authenticatedIdentity, userState,
                    new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>(environment.State, environment.Location, authenticatedIdentity, environment.Now, environment.Value)));
        }

        internal sealed partial class ConstantUnit
        {
            /// <summary>
            /// The writer is stored as given and returned by Invoke for every environment.
            /// </summary>
            internal ConstantUnit(UnitWriter writer) => this.writer = writer;

            /// <summary>
            /// The environment is ignored, so repeated calls return the same output and the same
            /// Unit or error result.
            /// </summary>
            public override UnitWriter Invoke(AppViewEnvironment environment) => writer;
        }
    }
}
