using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using AppEnvironment = ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using IdentityEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using AppOutput = ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>;
    using AppError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
    using AppResult = FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>;

    public static partial class ViewModule
    {
        internal sealed partial class amz
        {
            public AuthenticatedIdentity authenticatedIdentity;
            public IdentityEnvironment environment;

            internal amz(AuthenticatedIdentity authenticatedIdentity, IdentityEnvironment environment)
            {
                this.authenticatedIdentity = authenticatedIdentity;
                this.environment = environment;
            }
        }

        /// <summary>
        /// The profile form as the not-filled screen: the profile page's view wrapped in
        /// WhenProfileNotFilled.View.
        /// </summary>
        internal static ViewInfo<AppEnvironment, AppOutput, AppError, WhenProfileNotFilled.View> ProfileNotFilledInfo161()
        {
            var profile = Pages.Profile.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, AppError>().ViewInfo;
            return ViewInfo.Generate<AppEnvironment, AppOutput, AppError, WhenProfileNotFilled.View>(environment =>
            {
                var written = profile.Reader.Invoke(environment);
                return new(ResultModule.Map(FSharpFunc<Pages.Profile.View, WhenProfileNotFilled.View>.FromConverter(view => new WhenProfileNotFilled.View(view)), written.Value), written.Output);
            });
        }

        /// <summary>
        /// Runs the body and gives its view with the output it wrote.
        /// </summary>
        internal sealed class aiv : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<ValueTuple<Body.View, AppOutput>, AppError>>>
        {
            public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Body.View, AppError>>> reader;

            internal aiv(Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Body.View, AppError>>> reader) => this.reader = reader;

            public override Writer<AppOutput, FSharpResult<ValueTuple<Body.View, AppOutput>, AppError>> Invoke(AppEnvironment environment) =>
                ViewInfo.listen(new ViewInfo<AppEnvironment, AppOutput, AppError, Body.View>(reader)).ViewInfo.Reader.Invoke(environment);
        }

        /// <summary>
        /// Reads the location, then the panel of its actions, then gives the not-filled screen
        /// with the panel (vj).
        /// </summary>
        internal sealed class amx : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>>
        {
            public ViewInfo<AppEnvironment, AppOutput, AppError, WhenProfileNotFilled.View> valueViewInfo;
            public ViewInfo.Builder builder;
            public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Location, AppError>>> reader;

            internal amx(ViewInfo<AppEnvironment, AppOutput, AppError, WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Location, AppError>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }

            public override Writer<AppOutput, FSharpResult<AppResult, AppError>> Invoke(AppEnvironment environment) =>
                Then(reader.Reader.Invoke(environment), location =>
                    Then(OptionalLocationActions53<Unit, Location, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(environment, location), view =>
                        new vj<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(valueViewInfo, builder, environment).Invoke(view)));
        }

        /// <summary>
        /// Runs the signed-in screen with the authenticated identity in place of the identity.
        /// </summary>
        internal sealed class amy : FSharpFunc<IdentityEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>>
        {
            public AuthenticatedIdentity authenticatedIdentity;
            public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>> reader;

            internal amy(AuthenticatedIdentity authenticatedIdentity, Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>> reader)
            {
                this.authenticatedIdentity = authenticatedIdentity;
                this.reader = reader;
            }

            public override Writer<AppOutput, FSharpResult<AppResult, AppError>> Invoke(IdentityEnvironment environment) =>
                reader.Reader.Invoke(new AppEnvironment(environment.State, environment.Location, authenticatedIdentity, environment.Now, environment.Value));
        }
    }
}
