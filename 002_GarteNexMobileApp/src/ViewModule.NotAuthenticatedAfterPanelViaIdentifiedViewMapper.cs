// FSharpToCSharp/View.cs
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    using AppEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using AppOutput = ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>;
    using AppError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
    using IdentifiedResult = FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>;

    public static partial class ViewModule
    {
        internal sealed partial class SignedOutIdentifiedViewAfterPanel : FSharpFunc<Unit, Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>>>
        {
            /// <summary>
            /// Ignores its unit argument. Takes the sign-in step's reader from valueViewInfo, wraps
            /// it so its result becomes the identified result, and runs it against this instance's
            /// environment field.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(Unit unitValue)
            {
                ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueInfo = valueViewInfo;
                // Only the reader is needed from the view info. The mapper wraps this reader
                // directly, not the surrounding ViewInfo.
                Reader<AppEnvironment, Writer<AppOutput, FSharpResult<WhenNotAuthenticated.View, AppError>>> valueReader = valueInfo.ViewInfo;
                // The sign-in step's reader is wrapped by IdentifiedViewMapper, which maps its screen result into
                // the identified result. Errors keep the same AppError type on both sides.
                ViewInfo<AppEnvironment, AppOutput, AppError, IdentifiedResult> identifiedInfo =
                    new ViewInfo<AppEnvironment, AppOutput, AppError, IdentifiedResult>(
                        new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>>>(new IdentifiedViewMapper<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(valueReader)));
                // The reader is taken back out of the ViewInfo just built, so the wrapping into
                // ViewInfo has no effect on what runs.
                Reader<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>>> identifiedReader = identifiedInfo.ViewInfo;
                // Running the reader here is where the sign-in view is evaluated. The returned
                // writer holds the accumulated output together with either the identified result
                // or an AppError.
                return identifiedReader.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class PanelThenSignedOutIdentifiedView : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>>>
        {
            /// <summary>
            /// The sign-in step's view info, whose success value is WhenNotAuthenticated.View.
            /// </summary>
            public ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo;
            public ViewInfo.Builder builder;
            /// <summary>
            /// A step whose success value is Unit, so it adds only output or an error. Unlike the
            /// next class, this class takes the environment as its invocation argument rather than
            /// holding it as a field.
            /// </summary>
            public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>> reader;

            /// <summary>
            /// Stores the three arguments as given, with no checks.
            /// </summary>
            internal PanelThenSignedOutIdentifiedView(ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo,
                         ViewInfo.Builder builder,
                         Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }

        [Serializable]
        internal sealed partial class OptionalPanelThenSignedOutIdentifiedView : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>>>
        {
            /// <summary>
            /// Carries the same view info and builder as PanelThenSignedOutIdentifiedView, plus the environment. It is invoked
            /// with an optional action view, which may be absent.
            /// </summary>
            public ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo;
            public ViewInfo.Builder builder;
            /// <summary>
            /// Held as a field because this function is invoked with an optional action view rather
            /// than with the environment.
            /// </summary>
            public AppEnvironment environment;

            /// <summary>
            /// Stores the arguments as given, with no checks. The environment captured here is the
            /// one later invocations run against.
            /// </summary>
            internal OptionalPanelThenSignedOutIdentifiedView(ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo,
                         ViewInfo.Builder builder,
                         AppEnvironment environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
