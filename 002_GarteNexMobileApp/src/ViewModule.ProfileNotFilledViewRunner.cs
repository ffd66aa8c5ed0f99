/*
 * Adapts a reader whose Ok value is a WhenProfileNotFilled.View so that it yields the page result:
 * an identified OkView or an ErrorView, still inside the outer AppError result.
 * AppProfileFormReaderAsErrorView does the conversion. It runs the inner reader against an
 * environment and maps only the Ok value through ProfileNotFilledViewAsError.dkr, while carrying
 * the written output along unchanged. ProfileViewRunner captures a ViewInfo and an environment,
 * and on each Invoke it builds that adapter around the ViewInfo's reader and runs it at once.
 * ProfileViewBinder captures a ViewInfo, a builder and a reader whose Ok value is Unit. The using
 * aliases name the long environment, output, error, reader and writer types that all three classes
 * share.
 */
namespace GarteNex.Mobile.App;

using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using ProfileViewInfo = GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, GarteNex.Mobile.App.WhenProfileNotFilled.View>;
using ProfileReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
using ProfileWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using UnitReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;

public static partial class ViewModule
{
    internal sealed partial class AppProfileFormReaderAsErrorView
        : FSharpFunc<ViewEnv, Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>>
    {
        /// <summary>
        /// Each call runs the inner reader once with the given environment. The result keeps two
        /// layers: the outer layer is the AppError result, and the inner layer is whatever
        /// ProfileNotFilledViewAsError.dkr returns.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>
            Invoke(ViewEnv environment)
        {
            // The environment is passed through untouched, so the inner reader sees exactly the
            // environment value the caller supplied.
            ProfileWriter profileWriter = ma.Reader.Invoke(environment);
            // ResultModule.Map calls ProfileNotFilledViewAsError.dkr only on an Ok value. An AppError from the sub-screen
            // is passed through unchanged and ProfileNotFilledViewAsError.dkr is not called. The output is copied across
            // either way, so nothing the sub-screen wrote is dropped when it fails.
            return new Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>(
                ResultModule.Map(ProfileNotFilledViewAsError.dkr, profileWriter.Value),
                profileWriter.Output);
        }
    }

    /// <summary>
    /// Taking Unit defers the work until Invoke is called. This wraps the profile sub-screen's
    /// reader in AppProfileFormReaderAsErrorView so its result type becomes the page's identified result.
    /// </summary>
    internal sealed class ProfileViewRunner
        : FSharpFunc<Unit, Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>>
    {
        /// <summary>
        /// Invoke reads this field on every call and nothing here copies it. The field is public
        /// and not readonly, so replacing it before Invoke changes which inner reader runs.
        /// </summary>
        public ProfileViewInfo valueViewInfo;

        public ViewInfo.Builder builder;

        /// <summary>
        /// The Unit argument of Invoke carries no data, so this stored environment is the only
        /// input that the wrapped reader receives.
        /// </summary>
        public ViewEnv environment;

        /// <summary>
        /// The constructor stores its three arguments as given and checks none of them. Any problem
        /// with valueViewInfo shows up only when Invoke reads it.
        /// </summary>
        internal ProfileViewRunner(ProfileViewInfo valueViewInfo, ViewInfo.Builder builder, ViewEnv environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }

        public override Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>
            Invoke(Unit unit)
        {
            // The Ok type of this reader is WhenProfileNotFilled.View rather than the page result,
            // which is why it is wrapped in AppProfileFormReaderAsErrorView below.
            ProfileReader profileReader = valueViewInfo.ViewInfo;

            // A new adapter, Reader and ViewInfo are built on every Invoke, so nothing is cached
            // between calls. Two calls rerun the inner reader twice and produce two separate
            // output writers.
            var viewInfo =
                new ViewInfo<ViewEnv, AppOutput, AppError, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Reader<ViewEnv, Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>>(
                        new AppProfileFormReaderAsErrorView(profileReader)));

            // Running the reader right away returns one Writer, so the caller gets the mapped
            // result and the inner reader's output together.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    internal sealed partial class ProfileViewBinder
        : FSharpFunc<ViewEnv, Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>>
    {
        /// <summary>
        /// This is the source of the view reader, stored alongside the Unit reader below. Like the
        /// fields of ProfileViewRunner, it is public and mutable.
        /// </summary>
        public ProfileViewInfo valueViewInfo;

        public ViewInfo.Builder builder;

        /// <summary>
        /// This reader's Ok value is Unit, not a view. Its error and output types match those of
        /// the page result, so its failures are the same AppError type.
        /// </summary>
        public UnitReader reader;

        /// <summary>
        /// The constructor stores its arguments without checks. Unlike ProfileViewRunner, it
        /// captures no environment: as an FSharpFunc over ViewEnv, it receives one as the argument
        /// of each call.
        /// </summary>
        internal ProfileViewBinder(ProfileViewInfo valueViewInfo, ViewInfo.Builder builder, UnitReader reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }
    }
}
