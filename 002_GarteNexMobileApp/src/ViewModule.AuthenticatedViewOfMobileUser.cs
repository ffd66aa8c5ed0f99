/*
 * Holds the small function objects that a mobile-user view is built from. Each class is an F#
 * function from the view environment (state, location, identity, time) to a value or to a writer,
 * which pairs a Result with accumulated view output. Readers are run by invoking their inner
 * function on the environment, and the result is rewrapped so later steps can compose it. Location
 * is read straight from the environment and lifted into an Ok writer with empty output. A view
 * result is widened to an optional view by mapping its Ok value into ValueSome and keeping its
 * output. Constants ignore the environment.
 */
namespace GarteNex.Mobile.App
{
    using System;
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Domain;
    using ActionsView = GarteNex.Mobile.App.Actions.View;
    using Location = GarteNex.Mobile.App.Shared.Location;
    using AuthenticatedIdentity = GarteNex.Mobile.App.Shared.AuthenticatedIdentity;
    using Builder = GarteNex.Platform.Mvu.ViewInfo.Builder;
    using AppViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
    using LocationWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Location, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using ViewWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using ViewOptionWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using AuthenticatedViewWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using LocationReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Mobile.App.Shared.Location>;
    using ViewReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
    using MobileUserReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;

    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class AuthenticatedView : FSharpFunc<AppViewEnvironment, AuthenticatedViewWriter>
        {
            /// <summary>
            /// Builder given at construction and stored as is; the constructor does no null check
            /// on it or on the other two fields.
            /// </summary>
            public Builder builder;
            /// <summary>
            /// The identity the view is evaluated for. The result type pairs it with the OK view
            /// through Identified, inside an inner Result whose error side is ErrorView.
            /// </summary>
            public AuthenticatedIdentity authenticatedIdentity;
            /// <summary>
            /// Produces a versioned mobile-user state from the environment. Its own Writer output
            /// and any ViewError come along with that state.
            /// </summary>
            public MobileUserReader reader;

            /// <summary>
            /// Copies all three arguments into public fields, so the object depends only on what it
            /// was built with plus the environment passed when it is invoked.
            /// </summary>
            internal AuthenticatedView(Builder builder, AuthenticatedIdentity authenticatedIdentity, MobileUserReader reader)
            {
                this.builder = builder;
                this.authenticatedIdentity = authenticatedIdentity;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Function that projects the current Location out of the environment, with no state of its
        /// own.
        /// </summary>
        [Serializable]
        internal sealed class LocationSelector : FSharpFunc<AppViewEnvironment, Location>
        {
            /// <summary>
            /// Shared instance, usable anywhere because the class holds no fields.
            /// </summary>
            internal static readonly LocationSelector Instance = new LocationSelector();

            internal LocationSelector()
            {
            }

            /// <summary>
            /// Reads the property directly, so the result is whatever location the environment
            /// carries at invocation time.
            /// </summary>
            public override Location Invoke(AppViewEnvironment viewEnvironment)
            {
                return viewEnvironment.Location;
            }
        }

        /// <summary>
        /// Lifts a plain location reader into the writer form, so that reading the location can be
        /// chained with steps that may fail or emit output.
        /// </summary>
        [Serializable]
        internal sealed class OkLocation : FSharpFunc<AppViewEnvironment, LocationWriter>
        {
            /// <summary>
            /// Reader that yields a bare Location with no output or error channel of its own.
            /// </summary>
            public LocationReader ma;

            internal OkLocation(LocationReader ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Cannot produce an error: the outcome is built from the reader's value only.
            /// </summary>
            public override LocationWriter Invoke(AppViewEnvironment environment)
            {
                // Runs the wrapped reader against the same environment this function receives.
                Location location = ma.Reader.Invoke(environment);
                // Wraps the location as Ok and pairs it with the monoid's empty output, so
                // combining this writer with others leaves their output unchanged.
                return new LocationWriter(FSharpResult<Location, AppViewError>.NewOk(location), Monoid.Empty<AppViewOutput>());
            }
        }

        /// <summary>
        /// Turns a view into ValueSome of that view. It serves as the mapping function for
        /// Result.Map below.
        /// </summary>
        [Serializable]
        internal sealed class ValueSomeViewForUserScreen : FSharpFunc<ActionsView, FSharpValueOption<ActionsView>>
        {
            internal static readonly ValueSomeViewForUserScreen Instance = new ValueSomeViewForUserScreen();

            internal ValueSomeViewForUserScreen()
            {
            }

            /// <summary>
            /// Wraps the item as given, never producing ValueNone; absence has to come from another
            /// branch such as ConstantViewOption.
            /// </summary>
            public override FSharpValueOption<ActionsView> Invoke(ActionsView item)
            {
                return FSharpValueOption<ActionsView>.NewValueSome(item);
            }
        }

        /// <summary>
        /// Adapts a reader of a definite view to one of an optional view, so it can stand in for
        /// branches where no view may exist.
        /// </summary>
        [Serializable]
        internal sealed class OptionalViewForUserScreen : FSharpFunc<AppViewEnvironment, ViewOptionWriter>
        {
            public ViewReader ma;

            internal OptionalViewForUserScreen(ViewReader ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Example: an Ok view v becomes Ok(ValueSome v), while an Error e stays Error e. In
            /// both cases the output is passed through untouched.
            /// </summary>
            public override ViewOptionWriter Invoke(AppViewEnvironment environment)
            {
                // Evaluates the inner reader once; the value and output below come from this
                // single run.
                ViewWriter writer = ma.Reader.Invoke(environment);
                // Result.Map touches only the Ok case, so view errors pass through unchanged.
                // Reusing writer.Output keeps any output the inner reader emitted.
                return new ViewOptionWriter(ResultModule.Map<ActionsView, FSharpValueOption<ActionsView>, AppViewError>(ValueSomeViewForUserScreen.Instance, writer.Value), writer.Output);
            }
        }

        /// <summary>
        /// Lifts a ready-made writer into a function of the environment, so a fixed optional-view
        /// outcome composes like the computed ones.
        /// </summary>
        [Serializable]
        internal sealed class ConstantViewOption : FSharpFunc<AppViewEnvironment, ViewOptionWriter>
        {
            public ViewOptionWriter writer;

            internal ConstantViewOption(ViewOptionWriter writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment is ignored. Each call returns the same stored writer, including its
            /// result and its output.
            /// </summary>
            public override ViewOptionWriter Invoke(AppViewEnvironment environment)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed partial class ConstantUnit : FSharpFunc<AppViewEnvironment, UnitWriter>
        {
            /// <summary>
            /// Precomputed writer whose value is a Result of unit, holding only success or a view
            /// error together with its output.
            /// </summary>
            public UnitWriter writer;
        }
    }
}
