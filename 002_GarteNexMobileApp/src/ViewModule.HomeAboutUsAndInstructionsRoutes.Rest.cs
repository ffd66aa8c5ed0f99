/*
 * Steps for the route views of the signed-in area, all run on an environment with a Unit location
 * and an authenticated identity. HomeRoute holds a reader whose writer yields an Actions.View or a
 * RouteError. InstructionsResultMapper runs its reader ma, which yields an instructions view. It
 * lifts an Ok value into Actions.View through InstructionsViewWrapper.Instance, so the
 * instructions route gives the same result type as the other routes. The error and the written
 * output are passed through unchanged.
 */
using global::System;
using global::GarteNex.Mobile.App.Shared;
using global::GarteNex.Platform.Domain;
using global::GarteNex.Platform.Mvu;
using global::Microsoft.FSharp.Core;
using UnitEnvironment = global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>;
using RouteError = global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>;
using ViewWriter = global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>;
using ViewReader = global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class HomeRoute
        {
            /// <summary>
            /// Reader for the home route. It already yields an Actions.View, so it needs no mapping
            /// step like the instructions route.
            /// </summary>
            public ViewReader reader;

            /// <summary>
            /// Only stores the reader; nothing runs until the route is invoked.
            /// </summary>
            internal HomeRoute(ViewReader reader)
            {
                this.reader = reader;
            }
        }

        /// <summary>
        /// Runs the instructions reader and lifts its Ok value into the Instructions case.
        /// </summary>
        internal sealed partial class InstructionsResultMapper
        {
            /// <summary>
            /// Runs ma once per call. Only the Ok side of the result changes; the error type
            /// RouteError stays the same.
            /// </summary>
            public override ViewWriter Invoke(UnitEnvironment environment)
            {
                // Judging by the Map type arguments, the Value is a Result of Instructions.View or
                // RouteError, and Output is the writer's accumulated view output.
                var written = ma.Reader.Invoke(environment);
                // For example, Ok(v) becomes Ok(InstructionsViewWrapper.Instance applied to v) and
                // Error(e) stays Error(e). The Output is reused as it is, so the mapping adds
                // nothing to it.
                return new ViewWriter(ResultModule.Map<global::GarteNex.Mobile.App.Actions.Instructions.View, global::GarteNex.Mobile.App.Actions.View, RouteError>(InstructionsViewWrapper.Instance, written.Value), written.Output);
            }
        }
    }
}
