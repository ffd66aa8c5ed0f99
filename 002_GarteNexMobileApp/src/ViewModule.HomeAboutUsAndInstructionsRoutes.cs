/*
 * Adapts the screen views of the mobile app to the shape the routes expect. The two environment
 * aliases differ only in their location type argument: routes receive an ActionsLocation
 * environment, and the views below them take a unit one. A route rebuilds the environment with a
 * unit location and runs its reader. The result mappers run a section reader for About Us or
 * Instructions and lift a successful section view into the top-level Actions.View union through a
 * singleton wrapper, leaving errors and writer output as they came. A mapper has the same function
 * shape as the one inside a ViewReader.
 */
using global::System;
using global::GarteNex.Mobile.App.Shared;
using global::GarteNex.Platform.Domain;
using global::GarteNex.Platform.Mvu;
using global::Microsoft.FSharp.Core;
using ActionsEnvironment = global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.ActionsLocation, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>;
using UnitEnvironment = global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>;
using RouteError = global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>;
using ViewWriter = global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>;
using AboutUsWriter = global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.AboutUs.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>;
using ViewReader = global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>;
using AboutUsReader = global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.AboutUs.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>;
using InstructionsReader = global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Instructions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class HomeRoute : FSharpFunc<ActionsEnvironment, ViewWriter>
        {
            /// <summary>
            /// Runs the held reader against a copy of the incoming environment that has no
            /// location, so the view never depends on where in the actions area it was reached.
            /// </summary>
            public override ViewWriter Invoke(ActionsEnvironment environment)
            {
                FSharpFunc<UnitEnvironment, ViewWriter> view = reader.Reader;
                // Null is how F# represents the unit value, so it fills the location slot of
                // UnitEnvironment; state, identity, the current time and the environment value
                // pass through unchanged.
                return view.Invoke(
                    new UnitEnvironment(
                        environment.State,
                        null,
                        environment.Identity,
                        environment.Now,
                        environment.Value
                    )
                );
            }
        }

        /// <summary>
        /// Stateless F# function that tags an About Us section view as the AboutUs case of the
        /// top-level Actions.View union.
        /// </summary>
        internal sealed class AboutUsViewWrapper : FSharpFunc<global::GarteNex.Mobile.App.Actions.AboutUs.View, global::GarteNex.Mobile.App.Actions.View>
        {
            /// <summary>
            /// Shared instance handed to ResultModule.Map; the wrapper holds no state, so one
            /// object can serve every call.
            /// </summary>
            internal static readonly AboutUsViewWrapper Instance = new AboutUsViewWrapper();

            internal AboutUsViewWrapper()
            {
            }

            /// <summary>
            /// For example, an About Us view v becomes Actions.View.AboutUs(v), which lets it
            /// travel in a ViewWriter alongside other screens.
            /// </summary>
            public override global::GarteNex.Mobile.App.Actions.View Invoke(global::GarteNex.Mobile.App.Actions.AboutUs.View item) =>
                global::GarteNex.Mobile.App.Actions.View.NewAboutUs(item);
        }

        /// <summary>
        /// Turns a reader producing an About Us result into a function producing a top-level view
        /// result, so About Us can sit where a ViewReader is expected.
        /// </summary>
        internal sealed class AboutUsResultMapper : FSharpFunc<UnitEnvironment, ViewWriter>
        {
            /// <summary>
            /// Section reader whose success type is AboutUs.View; it is run on every Invoke, and
            /// nothing is cached between calls.
            /// </summary>
            public AboutUsReader ma;

            /// <summary>
            /// Stores the reader only; nothing runs until Invoke is called.
            /// </summary>
            internal AboutUsResultMapper(AboutUsReader ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Produces the writer for one environment by running the section reader and then
            /// widening its result type.
            /// </summary>
            public override ViewWriter Invoke(UnitEnvironment environment)
            {
                // The environment is passed straight through, so the section reader sees the same
                // unit location, state, identity and time as the caller.
                AboutUsWriter written = ma.Reader.Invoke(environment);
                // The wrapper is applied only to an Ok value; an Error keeps its RouteError
                // untouched, since both result types share that error type. The Output from the
                // section writer is reused as is, so entity targets and locations it emitted
                // survive the mapping.
                return new ViewWriter(
                    ResultModule.Map<global::GarteNex.Mobile.App.Actions.AboutUs.View, global::GarteNex.Mobile.App.Actions.View, RouteError>(
                        AboutUsViewWrapper.Instance,
                        written.Value
                    ),
                    written.Output
                );
            }
        }

        /// <summary>
        /// Route for the About Us screen that accepts the actions-area environment and delegates to
        /// a unit-location reader.
        /// </summary>
        internal sealed class AboutUsRoute : FSharpFunc<ActionsEnvironment, ViewWriter>
        {
            /// <summary>
            /// Reader already producing a top-level Actions.View result; a mapper such as
            /// AboutUsResultMapper has the matching function shape.
            /// </summary>
            public ViewReader reader;

            /// <summary>
            /// Keeps the reader for later use; each Invoke runs it afresh.
            /// </summary>
            internal AboutUsRoute(ViewReader reader)
            {
                this.reader = reader;
            }

            /// <summary>
            /// Same adaptation as HomeRoute: the location is dropped and the rest of the
            /// environment is forwarded.
            /// </summary>
            public override ViewWriter Invoke(ActionsEnvironment environment)
            {
                // Reads the function out of the reader at call time, so a change to the public
                // reader field takes effect on the next Invoke.
                FSharpFunc<UnitEnvironment, ViewWriter> view = reader.Reader;
                // The null argument is the F# unit value for the location, matching the type
                // argument of UnitEnvironment.
                return view.Invoke(
                    new UnitEnvironment(
                        environment.State,
                        null,
                        environment.Identity,
                        environment.Now,
                        environment.Value
                    )
                );
            }
        }

        /// <summary>
        /// Instructions counterpart of AboutUsViewWrapper, tagging a section view as the
        /// Instructions case of Actions.View.
        /// </summary>
        internal sealed class InstructionsViewWrapper : FSharpFunc<global::GarteNex.Mobile.App.Actions.Instructions.View, global::GarteNex.Mobile.App.Actions.View>
        {
            /// <summary>
            /// Single shared instance; the wrapper has no fields, so reuse is harmless.
            /// </summary>
            internal static readonly InstructionsViewWrapper Instance = new InstructionsViewWrapper();

            internal InstructionsViewWrapper()
            {
            }

            /// <summary>
            /// For example, an Instructions view v becomes Actions.View.Instructions(v).
            /// </summary>
            public override global::GarteNex.Mobile.App.Actions.View Invoke(global::GarteNex.Mobile.App.Actions.Instructions.View item) =>
                global::GarteNex.Mobile.App.Actions.View.NewInstructions(item);
        }

        [Serializable]
        internal sealed partial class InstructionsResultMapper : FSharpFunc<UnitEnvironment, ViewWriter>
        {
            /// <summary>
            /// Section reader whose success type is Instructions.View, kept for widening into a
            /// top-level view result.
            /// </summary>
            public InstructionsReader ma;

            /// <summary>
            /// Only stores the reader; it is not run during construction.
            /// </summary>
            internal InstructionsResultMapper(InstructionsReader ma)
            {
                this.ma = ma;
            }
        }
    }
}
