/*
 * Turns a session key into the screen for its session, using the app's concrete environment,
 * output and error types. One class holds the builder, session key and environment that the
 * per-state screen needs. The other runs a reader for the versioned session state and then builds
 * that per-state screen with the same call's environment.
 */
namespace GarteNex.Mobile.App
{
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
    using SessionVersion = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
    using SessionResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;

    public static partial class ViewModule
    {
        [System.Serializable]
        internal sealed partial class AppSessionScreenForState
        {
            /// <summary>
            /// AppSessionScreenFromStateReader fills this from its own dlm field.
            /// </summary>
            public ViewInfo.Builder dll;

            public GarteNex.Shared.MobileUserSession.Key session;

            public AppEnvironment environment;

            internal AppSessionScreenForState(ViewInfo.Builder dll, GarteNex.Shared.MobileUserSession.Key session, AppEnvironment environment)
            {
                this.dll = dll;
                this.session = session;
                this.environment = environment;
            }
        }

        /// <summary>
        /// Loads the session state, then runs the view for it (AppSessionScreenForState).
        /// </summary>
        internal sealed partial class AppSessionScreenFromStateReader
        {
            /// <summary>
            /// Takes the builder as dlm, the session key, and a reader whose success value is the
            /// versioned session state; none of them is checked.
            /// </summary>
            internal AppSessionScreenFromStateReader(ViewInfo.Builder dlm, GarteNex.Shared.MobileUserSession.Key session, Reader<AppEnvironment, Writer<AppOutput, FSharpResult<SessionVersion, AppError>>> reader)
            {
                this.dlm = dlm;
                this.session = session;
                this.reader = reader;
            }

            /// <summary>
            /// A new AppSessionScreenForState is made on each call with that call's environment
            /// rather than one captured earlier, so the screen gets the same environment the reader
            /// was given.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<SessionResult, AppError>> Invoke(AppEnvironment environment) =>
                Then(reader.Reader.Invoke(environment), state => new AppSessionScreenForState(dlm, session, environment).Invoke(state));
        }
    }
}
