/*
 * Provides small function objects that each take the app's view environment and return a Writer, a
 * value paired with view output, with the value wrapped in an F# Result whose error side is a
 * Platform.Mvu.ViewError. CheckMobileUser holds a view-info builder, an authenticated identity and
 * a reader that yields the versioned mobile user state. LiftLocation, MapToValueSome and the three
 * constant types adapt plain readers, Ok values and fixed writers into that shared
 * Writer-of-Result shape. GetSignedOutLocation, ToValueSome and SignedOutViewToErrorView keep no
 * state and each expose one shared Instance. The other types keep only the values handed to their
 * constructors.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class CheckMobileUser<d,e,f,a,b,c> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > >
    {
        /// <summary>
        /// Hidden from debugger variable windows by the attribute, like reader below;
        /// authenticatedIdentity has no such attribute and stays visible when inspecting an
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// Identity kept for this check; its type matches the first type argument of the Identified
        /// value on the Ok side of the result this function type produces.
        /// </summary>
        public Shared.AuthenticatedIdentity authenticatedIdentity;

        /// <summary>
        /// Environment-dependent step that yields a Writer whose Ok value is the mobile user state
        /// from GarteNex.P.MobileUser, tagged with an Int64Version, or a ViewError on failure.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Platform.Domain.Versioned<Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > > reader;

        /// <summary>
        /// Only stores its three arguments in the public fields of the same names; nothing is
        /// checked or run here.
        /// </summary>
        [DebuggerNonUserCode]
        internal CheckMobileUser(Platform.Mvu.ViewInfo.Builder builder, Shared.AuthenticatedIdentity authenticatedIdentity, Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Platform.Domain.Versioned<Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > > reader) : base()
        {
            this.builder = builder;
            this.authenticatedIdentity = authenticatedIdentity;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Reads the current location straight out of the view environment, with no output and no
    /// chance of error.
    /// </summary>
    [Serializable]
    internal sealed class GetSignedOutLocation<a> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Shared.Location>
    {
        [DebuggerNonUserCode]
        internal GetSignedOutLocation() : base() { }

        /// <summary>
        /// Returns the environment's Location as is; for an environment whose Location is L, the
        /// result is L.
        /// </summary>
        public override Shared.Location Invoke(Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> > viewEnvironment) => viewEnvironment.Location;

        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each type argument a
        /// gets its own single shared instance; safe to share because the class has no fields.
        /// </summary>
        internal static readonly GetSignedOutLocation<a> Instance = new GetSignedOutLocation<a>();
    }

    /// <summary>
    /// Lifts a plain environment-to-location reader into the Writer-of-Result shape, so the
    /// location can be combined with steps that can fail or write output.
    /// </summary>
    [Serializable]
    internal sealed class LiftLocation<d,e,f,a,b,c> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > >
    {
        /// <summary>
        /// Plain reader from environment to location, such as the one GetSignedOutLocation
        /// represents; it has no output or error of its own.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Shared.Location> ma;

        /// <summary>
        /// Keeps the reader for later; nothing runs until Invoke is called with an environment.
        /// </summary>
        [DebuggerNonUserCode]
        internal LiftLocation(Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Shared.Location> ma) : base() { this.ma = ma; }

        public override Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > Invoke(Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> > environment) {
            // Runs the wrapped reader function once against the given environment.
            Shared.Location location = ma.Reader.Invoke(environment);

            // Always returns Ok, since the reader cannot fail, paired with the Empty output from
            // Platform.Domain.Monoid rather than any real output; for location L the result is Ok
            // L with that empty output.
            return new Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > >(FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> >.NewOk(location), Platform.Domain.Monoid.Empty<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> > >());
        }
    }

    /// <summary>
    /// Wraps an Actions.View in ValueSome, turning a definite view into an optional one.
    /// </summary>
    [Serializable]
    internal sealed class ToValueSome : FSharpFunc<Actions.View, FSharpValueOption<Actions.View> >
    {
        [DebuggerNonUserCode]
        internal ToValueSome() : base() { }

        /// <summary>
        /// Never yields ValueNone; each input view v becomes ValueSome v.
        /// </summary>
        public override FSharpValueOption<Actions.View> Invoke(Actions.View Item) => FSharpValueOption<Actions.View>.NewValueSome(Item);

        /// <summary>
        /// One shared instance is enough, because the class keeps no state.
        /// </summary>
        internal static readonly ToValueSome Instance = new ToValueSome();
    }

    /// <summary>
    /// Turns a step that yields a view into one that yields an optional view, keeping its output
    /// and errors.
    /// </summary>
    [Serializable]
    internal sealed class MapToValueSome<d,e,f,a,b,c> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > >
    {
        /// <summary>
        /// Wrapped step whose Ok value is a definite Actions.View; Invoke changes only the Ok
        /// value's type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Actions.View, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > > ma;

        /// <summary>
        /// Stores the step to run later; it is not run here.
        /// </summary>
        [DebuggerNonUserCode]
        internal MapToValueSome(Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Actions.View, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > > ma) : base() { this.ma = ma; }

        public override Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > Invoke(Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a> > environment) {
            // Runs the wrapped step once; its value and its output are read separately below.
            Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Actions.View, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > written = ma.Reader.Invoke(environment);

            // ResultModule.Map applies ToValueSome only to an Ok value and passes an Error through
            // unchanged, and written.Output is reused as is. So Ok v with output o becomes Ok
            // (ValueSome v) with o, and Error x with o stays Error x with o.
            return new Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > >(ResultModule.Map<Actions.View, FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> >(ToValueSome.Instance, written.Value), written.Output);
        }
    }

    /// <summary>
    /// Returns the same prebuilt writer for every environment, for places that need an
    /// optional-view step but already know its result.
    /// </summary>
    [Serializable]
    internal sealed class ConstantViewOption<d,e,f,T3,b,c> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > >
    {
        /// <summary>
        /// Fixed result handed out by every Invoke call, with its output and its Ok or Error value
        /// unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > value;

        [DebuggerNonUserCode]
        internal ConstantViewOption(Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > value) : base() { this.value = value; }

        /// <summary>
        /// Ignores the environment entirely, so calling it twice yields the same stored writer both
        /// times.
        /// </summary>
        public override Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > Invoke(Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3> > environment) => value;
    }

    /// <summary>
    /// Returns one fixed writer with a Unit value for every environment, for a step that yields no
    /// value beyond its output or error.
    /// </summary>
    [Serializable]
    internal sealed class FirstConstantUnit<d,e,f,T3,b,c> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > >
    {
        /// <summary>
        /// Stored writer returned by every Invoke; its output, Ok or Error, is kept as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > value;

        [DebuggerNonUserCode]
        internal FirstConstantUnit(Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > value) : base() { this.value = value; }

        /// <summary>
        /// Ignores the environment and returns the stored writer.
        /// </summary>
        public override Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > Invoke(Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3> > environment) => value;
    }

    /// <summary>
    /// Has the same fields and behaviour as FirstConstantUnit: one fixed Unit writer returned
    /// whatever the environment is.
    /// </summary>
    [Serializable]
    internal sealed class SecondConstantUnit<d,e,f,T3,b,c> : FSharpFunc<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3> >, Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > >
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > value;

        [DebuggerNonUserCode]
        internal SecondConstantUnit(Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > value) : base() { this.value = value; }

        /// <summary>
        /// Ignores the environment, so the stored writer's output and result come back unchanged on
        /// every call.
        /// </summary>
        public override Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c> >, FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f> > > Invoke(Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3> > environment) => value;
    }

    /// <summary>
    /// Turns the signed-out view into the error side of the authenticated-or-error result, so an
    /// unauthenticated user shows up as an ErrorView and not an OkView.
    /// </summary>
    [Serializable]
    internal sealed class SignedOutViewToErrorView : FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> >
    {
        [DebuggerNonUserCode]
        internal SignedOutViewToErrorView() : base() { }

        /// <summary>
        /// Never yields Ok: every input view, whatever its content, ends up on the Error side.
        /// </summary>
        public override FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenNotAuthenticated.View notAuthenticatedView) {
            WhenNotAuthenticated.View view = notAuthenticatedView;

            // The view is first wrapped in the WhenNotAuthenticated case of ErrorView, then placed
            // in Error; an input view v gives Error (WhenNotAuthenticated v).
            return FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view));
        }

        /// <summary>
        /// One shared instance is enough, because the class keeps no state and is not generic.
        /// </summary>
        internal static readonly SignedOutViewToErrorView Instance = new SignedOutViewToErrorView();
    }
}
