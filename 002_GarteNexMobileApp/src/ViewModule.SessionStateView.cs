/*
 * Turns a versioned mobile user session into a session screen result by chaining environment
 * readers, each producing a Writer of AppOutput around a Result. AppSessionScreenForState builds
 * three steps in order: an environment-value step, a check step through SessionView that receives
 * that step's reader, and a result step through ViewResultClosure that receives the check reader.
 * Only the last reader is run, against environment. AppSessionScreenFromStateReader keeps a
 * builder, a session key and a reader whose result type matches the input of
 * AppSessionScreenForState.
 */
namespace GarteNex.Mobile.App
{
    using System.Diagnostics;
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using AppEnvironmentValue = GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>;
    using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
    using SessionVersion = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
    using SessionResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;

    /// <summary>
    /// Implements a central management view of the application.
    /// </summary>
    public static partial class ViewModule
    {
        internal sealed partial class AppSessionScreenForState : FSharpFunc<SessionVersion, Writer<AppOutput, FSharpResult<SessionResult, AppError>>>
        {
            /// <summary>
            /// The steps must be built in this order because each constructor takes the reader made
            /// just before it. The returned value is whatever the outermost reader yields.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<SessionResult, AppError>> Invoke(SessionVersion state)
            {
                // This builder goes only to SessionView, not to the other two steps.
                ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;

                // Builds the environment reader from dah for the Unit-typed environment value.
                var environmentValue = new Reader<AppEnvironment, AppEnvironmentValue>(EnvironmentValueOfRootEnvironment<Microsoft.FSharp.Core.Unit>.dah);

                // EnvironmentValueReaderAsViewStep adapts the plain environment reader to the Writer and Result shape that the
                // later steps expect.
                var environmentValueInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, AppEnvironmentValue>(
                    new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppEnvironmentValue, AppError>>>(new EnvironmentValueReaderAsViewStep<EntityStatusView<string>, Unit, Unit, Unit, GarteNex.Mobile.App.Shared.Location, MVOption<Never>>(environmentValue)));

                Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppEnvironmentValue, AppError>>> environmentValueReader = environmentValueInfo.ViewInfo;

                // The check step succeeds with Unit, so it passes no value forward. It receives
                // the session key, the incoming state, the builder and the environment-value
                // reader.
                var checkInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, Unit>(
                    new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>(new SessionView(session, state, builder, environmentValueReader)));

                Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>> checkReader = checkInfo.ViewInfo;

                // The result step takes dll, the same state and the check reader. It is the only
                // step whose success value is the SessionResult handed back to the caller.
                var resultInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, SessionResult>(
                    new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<SessionResult, AppError>>>(new ViewResultClosure<EntityStatusView<string>, Unit, Unit, Unit, GarteNex.Mobile.App.Shared.Location, MVOption<Never>>(dll, state, checkReader)));

                Reader<AppEnvironment, Writer<AppOutput, FSharpResult<SessionResult, AppError>>> resultReader = resultInfo.ViewInfo;

                // Running the outermost reader with environment produces a Writer whose output is
                // AppOutput entries and whose Result is either the session result or an AppError.
                return resultReader.Reader.Invoke(environment);
            }
        }

        [System.Serializable]
        internal sealed partial class AppSessionScreenFromStateReader : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<SessionResult, AppError>>>
        {
            /// <summary>
            /// It has the same ViewInfo.Builder type that Invoke obtains from
            /// ViewInfoBuilder.viewInfo.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder dlm;

            /// <summary>
            /// The mobile session key is stored next to the reader, so both travel together in this
            /// serializable function object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Shared.MobileUserSession.Key session;

            /// <summary>
            /// This reader's result holds the same SessionVersion type that AppSessionScreenForState takes as input.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<SessionVersion, AppError>>> reader;
        }
    }
}
