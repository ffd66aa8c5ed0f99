/*
 * Holds F# closure classes that a view pipeline invokes with a view environment to get a Writer
 * pairing view output with a result. ValueFunc and WhenAuthenticatedFunc ignore the environment
 * and hand back the Writer they were built with. WhenNotAuthenticatedFunc runs a stored Reader on
 * the environment. It then uses the shared mapper to turn a successful WhenNotAuthenticated.View
 * into an inner ErrorView error, keeping the accumulated output and any ViewError unchanged.
 * ValueViewInfoFunc captures a view info, a builder and an environment, and takes Unit to produce
 * the same nested result shape.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Acts as a constant function: every Invoke returns the same Writer passed to the
        /// constructor, whatever environment is given, so its output and result are fixed at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class ValueFunc : FSharpFunc<ViewEnvironment, Writer<ViewOutput, FSharpResult<Unit, ViewError>>>
        {
            public Writer<ViewOutput, FSharpResult<Unit, ViewError>> writer;

            internal ValueFunc(Writer<ViewOutput, FSharpResult<Unit, ViewError>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput, FSharpResult<Unit, ViewError>> Invoke(ViewEnvironment _arg1)
            {
                return writer;
            }
        }

        /// <summary>
        /// Has the same shape as ValueFunc: the environment argument is discarded and the stored
        /// writer is returned unchanged.
        /// </summary>
        [Serializable]
        internal sealed class WhenAuthenticatedFunc : FSharpFunc<ViewEnvironment, Writer<ViewOutput, FSharpResult<Unit, ViewError>>>
        {
            public Writer<ViewOutput, FSharpResult<Unit, ViewError>> writer;

            internal WhenAuthenticatedFunc(Writer<ViewOutput, FSharpResult<Unit, ViewError>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput, FSharpResult<Unit, ViewError>> Invoke(ViewEnvironment _arg1)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed class WhenNotAuthenticatedFuncMapper : FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>
        {
            /// <summary>
            /// The mapper keeps no state, so one shared instance serves every
            /// WhenNotAuthenticatedFunc.
            /// </summary>
            internal static readonly WhenNotAuthenticatedFuncMapper Instance = new WhenNotAuthenticatedFuncMapper();

            internal WhenNotAuthenticatedFuncMapper()
            {
            }

            public override FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenNotAuthenticated.View view)
            {
                // Always yields Error: a view v becomes Error(ErrorView.WhenNotAuthenticated v),
                // so this branch never produces an Identified value.
                return FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view));
            }
        }

        [Serializable]
        internal sealed class WhenNotAuthenticatedFunc : FSharpFunc<ViewEnvironment, Writer<ViewOutput, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError>>>
        {
            /// <summary>
            /// Given the environment, yields the not-authenticated view or a ViewError, together
            /// with view output.
            /// </summary>
            public Reader<ViewEnvironment, Writer<ViewOutput, FSharpResult<WhenNotAuthenticated.View, ViewError>>> reader;

            internal WhenNotAuthenticatedFunc(Reader<ViewEnvironment, Writer<ViewOutput, FSharpResult<WhenNotAuthenticated.View, ViewError>>> reader)
            {
                this.reader = reader;
            }

            public override Writer<ViewOutput, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError>> Invoke(ViewEnvironment environment)
            {
                // Runs the wrapped reader once; its Output is carried into the returned Writer
                // as-is.
                var a = reader.Reader.Invoke(environment);

                // Result.map touches only the Ok case: Ok v becomes Ok(Error(WhenNotAuthenticated
                // v)), while Error e stays Error e. ViewError failures therefore skip the mapper,
                // and the outer result still keeps view errors apart from the inner ErrorView.
                return new Writer<ViewOutput, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError>>(ResultModule.Map<WhenNotAuthenticated.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError>(WhenNotAuthenticatedFuncMapper.Instance, a.Value), a.Output);
            }
        }

        [Serializable]
        internal sealed partial class ValueViewInfoFunc : FSharpFunc<Unit, Writer<ViewOutput, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError>>>
        {
            public ViewInfo<ViewEnvironment, ViewOutput, ViewError, WhenNotAuthenticated.View> valueViewInfo;

            public ViewInfo.Builder builder;

            public ViewEnvironment environment;

            /// <summary>
            /// Stores the view info, builder and environment together, since the Unit argument
            /// carries no environment.
            /// </summary>
            internal ValueViewInfoFunc(ViewInfo<ViewEnvironment, ViewOutput, ViewError, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
