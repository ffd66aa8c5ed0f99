/*
 * Adapts a view built for the not-authenticated state to the result shape that authenticated views
 * use, as small function objects over an AppEnvironment. ToAuthenticatedResult runs a screen
 * reader against the environment. Through ToAuthenticatedResultMapper it then turns the successful
 * screen into the error branch of the authenticated result, passing the view output through
 * unchanged. Two constant readers return a captured unit writer whatever environment they are
 * given. WithValueViewInfo holds a screen view info, a builder and an environment together for a
 * function that takes only Unit.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

using AppEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
using AppViewError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
using UnitWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;
using ScreenWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;
using ScreenReader = Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>;
using AuthenticatedResult = FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>;
using AuthenticatedWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;
using ScreenViewInfo = ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View>;

public static partial class ViewModule
{
    /// <summary>
    /// Reader that ignores its environment and always yields the writer given at construction, so
    /// its output and result are fixed once it is created.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterForAuthenticatedResult : FSharpFunc<AppEnvironment, UnitWriter>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public UnitWriter writer;

        [DebuggerNonUserCode]
        internal ConstantWriterForAuthenticatedResult(UnitWriter writer)
        {
            this.writer = writer;
        }

        public override UnitWriter Invoke(AppEnvironment environment) =>
            writer;
    }

    /// <summary>
    /// Behaves the same as ConstantWriterForAuthenticatedResult: the environment argument is
    /// discarded and the stored writer is returned as is.
    /// </summary>
    [Serializable]
    internal sealed class ConstantResultWriter : FSharpFunc<AppEnvironment, UnitWriter>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public UnitWriter writer;

        [DebuggerNonUserCode]
        internal ConstantResultWriter(UnitWriter writer)
        {
            this.writer = writer;
        }

        public override UnitWriter Invoke(AppEnvironment environment) =>
            writer;
    }

    /// <summary>
    /// Holds no state, so the single shared Instance can be reused instead of creating a mapper for
    /// each call.
    /// </summary>
    [Serializable]
    internal sealed class ToAuthenticatedResultMapper : FSharpFunc<WhenNotAuthenticated.View, AuthenticatedResult>
    {
        internal static readonly ToAuthenticatedResultMapper Instance = new ToAuthenticatedResultMapper();

        [DebuggerNonUserCode]
        internal ToAuthenticatedResultMapper()
        {
        }

        /// <summary>
        /// A not-authenticated screen is never a success in the authenticated result: it always
        /// becomes Error(ErrorView.WhenNotAuthenticated screen), wrapping the screen unchanged.
        /// </summary>
        public override AuthenticatedResult Invoke(WhenNotAuthenticated.View screen) =>
            AuthenticatedResult.NewError(ErrorView.NewWhenNotAuthenticated(screen));
    }

    [Serializable]
    internal sealed class ToAuthenticatedResult : FSharpFunc<AppEnvironment, AuthenticatedWriter>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ScreenReader reader;

        [DebuggerNonUserCode]
        internal ToAuthenticatedResult(ScreenReader reader)
        {
            this.reader = reader;
        }

        public override AuthenticatedWriter Invoke(AppEnvironment environment)
        {
            // The reader is run once, with the same environment this function receives, and its
            // output is kept for the returned writer.
            ScreenWriter screen = reader.Reader.Invoke(environment);
            // Map changes only the outer Ok. For example, Ok(screen) becomes
            // Ok(Error(WhenNotAuthenticated screen)), while an outer Error(viewError) passes
            // through untouched, so view failures stay separate from the inner not-authenticated
            // case.
            return new AuthenticatedWriter(
                ResultModule.Map<WhenNotAuthenticated.View, AuthenticatedResult, AppViewError>(ToAuthenticatedResultMapper.Instance, screen.Value),
                screen.Output);
        }
    }

    [Serializable]
    internal sealed partial class WithValueViewInfo : FSharpFunc<Unit, AuthenticatedWriter>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ScreenViewInfo valueViewInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// The environment is captured at construction, because a function invoked with Unit cannot
        /// receive it as an argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AppEnvironment environment;

        [DebuggerNonUserCode]
        internal WithValueViewInfo(ScreenViewInfo valueViewInfo, ViewInfo.Builder builder, AppEnvironment environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }
    }
}
