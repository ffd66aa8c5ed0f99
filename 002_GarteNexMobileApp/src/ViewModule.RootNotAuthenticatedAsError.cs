/*
 * Wraps view computations as F# function objects so they can be passed where functions of the
 * environment are expected. Two classes hold a fixed writer and return it for any environment.
 * NotAuthenticatedAsError turns a not-authenticated view into the Error case of the authenticated
 * result. NotAuthenticatedAsErrorReader runs a not-authenticated reader against the environment
 * and maps its value through that conversion, so a signed-out screen can stand where an
 * authenticated result is expected. The last class keeps a view info, a builder and an environment
 * given together at construction.
 */
using System.Diagnostics;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App
{
    using AuthenticatedResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;
    using UnitWriter = GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, AppViewError>>;
    using NotAuthenticatedWriter = GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenNotAuthenticated.View, AppViewError>>;
    using AuthenticatedWriter = GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>;
    using NotAuthenticatedReader = GarteNex.Platform.Domain.Reader<AppEnvironment, GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenNotAuthenticated.View, AppViewError>>>;
    using NotAuthenticatedViewInfo = GarteNex.Platform.Mvu.ViewInfo<AppEnvironment, AppOutput, AppViewError, GarteNex.Mobile.App.WhenNotAuthenticated.View>;

    public static partial class ViewModule
    {
        internal sealed partial class ConstantRecordedActionUnitWriter : Microsoft.FSharp.Core.FSharpFunc<AppEnvironment, UnitWriter>
        {
            [DebuggerNonUserCode]
            internal ConstantRecordedActionUnitWriter(UnitWriter a)
            {
                this.a = a;
            }

            /// <summary>
            /// The environment is ignored, so every call returns the same writer object given to
            /// the constructor, with its output and result unchanged.
            /// </summary>
            public override UnitWriter Invoke(AppEnvironment environment)
            {
                return a;
            }
        }

        [System.Serializable]
        internal sealed class ConstantUnitWriter : Microsoft.FSharp.Core.FSharpFunc<AppEnvironment, UnitWriter>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public UnitWriter writer;

            [DebuggerNonUserCode]
            internal ConstantUnitWriter(UnitWriter writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Like the class above, this returns the stored writer whatever environment is passed,
            /// so the writer's recorded output is reused on each call rather than rebuilt.
            /// </summary>
            public override UnitWriter Invoke(AppEnvironment environment)
            {
                return writer;
            }
        }

        /// <summary>
        /// Stateless, so the shared Instance below is enough and no caller needs to allocate one.
        /// </summary>
        [System.Serializable]
        internal sealed class NotAuthenticatedAsError : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Mobile.App.WhenNotAuthenticated.View, AuthenticatedResult>
        {
            [DebuggerNonUserCode]
            internal NotAuthenticatedAsError()
            {
            }

            public override AuthenticatedResult Invoke(GarteNex.Mobile.App.WhenNotAuthenticated.View view)
            {
                // The not-authenticated view becomes the Error branch of the authenticated result,
                // wrapped as ErrorView.WhenNotAuthenticated, so callers can match on it instead of
                // on a separate type.
                return AuthenticatedResult.NewError(ErrorView.NewWhenNotAuthenticated(view));
            }

            internal static readonly NotAuthenticatedAsError Instance = new NotAuthenticatedAsError();
        }

        [System.Serializable]
        internal sealed class NotAuthenticatedAsErrorReader : Microsoft.FSharp.Core.FSharpFunc<AppEnvironment, AuthenticatedWriter>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NotAuthenticatedReader reader;

            [DebuggerNonUserCode]
            internal NotAuthenticatedAsErrorReader(NotAuthenticatedReader reader)
            {
                this.reader = reader;
            }

            public override AuthenticatedWriter Invoke(AppEnvironment environment)
            {
                // The inner reader must run first because both its result and its recorded output
                // come from this same environment.
                NotAuthenticatedWriter result = reader.Reader.Invoke(environment);
                // Result.Map changes only an Ok value, and the output passes through untouched.
                // For example, inner Ok v with output o gives Ok(Error(WhenNotAuthenticated v))
                // with o, and inner Error e with output o stays Error e with o, so a view error is
                // never turned into an authenticated error.
                return new AuthenticatedWriter(
                    Microsoft.FSharp.Core.ResultModule.Map<GarteNex.Mobile.App.WhenNotAuthenticated.View, AuthenticatedResult, AppViewError>(
                        NotAuthenticatedAsError.Instance,
                        result.Value),
                    result.Output);
            }
        }

        [System.Serializable]
        internal sealed partial class AppDeferredSignedOutScreenAsError : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, AuthenticatedWriter>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NotAuthenticatedViewInfo valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppEnvironment environment;

            /// <summary>
            /// All three values are stored as given, with no checks, and are kept for the
            /// function's later invocation with a Unit argument.
            /// </summary>
            [DebuggerNonUserCode]
            internal AppDeferredSignedOutScreenAsError(NotAuthenticatedViewInfo valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, AppEnvironment environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
