/*
 * Function objects that carry captured values through the app's view pipeline, each wrapping a
 * computation over a ViewEnvironment or a versioned mobile user state that yields a Writer of view
 * outputs around a nested result. WithAuthenticatedIdentityFunc is the adapter: it accepts an
 * environment typed with a plain Identity, swaps in an AuthenticatedIdentity it captured earlier,
 * and runs an inner reader written for authenticated environments. The other two classes hold a
 * view builder together with the view description, reader, identity or environment they need when
 * they are later invoked.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
        internal sealed partial class ProfileNotFilledViewFunc : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
          /// <summary>
          /// View description for the profile-not-filled case, parameterised over the authenticated
          /// environment, the view output, the view error and WhenProfileNotFilled.View.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenProfileNotFilled.View> valueViewInfo;
            /// <summary>
            /// Builder shared with the reader and view description captured alongside it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            /// <summary>
            /// Runs against an authenticated environment and yields a Writer whose success value is
            /// a Location, not the nested Identified/ErrorView result this function itself returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

          /// <summary>
          /// Stores the three captured values unchanged; none is checked for null here.
          /// </summary>
          [DebuggerNonUserCode]
          internal ProfileNotFilledViewFunc(
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenProfileNotFilled.View>
            valueViewInfo,
            ViewInfo.Builder builder,
            Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
            reader)
         {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
         }
    }

    /// <summary>
    /// Adapts a reader that needs an AuthenticatedIdentity in its environment into a function over
    /// the wider environment that carries only an Identity, by fixing the identity at construction
    /// time.
    /// </summary>
    [Serializable]
        internal sealed class WithAuthenticatedIdentityFunc : FSharpFunc<ViewEnvironment<State, Location, Identity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
          /// <summary>
          /// Identity substituted into every environment this function forwards, whatever identity
          /// the caller's environment holds.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AuthenticatedIdentity authenticatedIdentity;
            /// <summary>
            /// Inner computation written for authenticated environments; its Writer result is
            /// returned as is, with no further mapping.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

          /// <summary>
          /// Captures the identity and the inner reader; nothing runs until Invoke.
          /// </summary>
          [DebuggerNonUserCode]
          internal WithAuthenticatedIdentityFunc(
            AuthenticatedIdentity authenticatedIdentity,
            Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
            reader)
         {
            this.authenticatedIdentity = authenticatedIdentity;
            this.reader = reader;
         }

          /// <summary>
          /// Result type matches the inner reader's exactly, so this function only reshapes the
          /// input environment and never alters outputs or errors.
          /// </summary>
          public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>
        Invoke(
            ViewEnvironment<State, Location, Identity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
         // Unwraps the Reader to its underlying F# function so it can be called directly with the
         // rebuilt environment.
         FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> readerFunc = this.reader.Reader;
         ViewEnvironment<State, Location, Identity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>> current = environment;
         // Read from the field on each call, so every invocation uses the identity supplied at
         // construction.
         AuthenticatedIdentity fromFunc =
          this.authenticatedIdentity;
         ViewEnvironment<State, Location, Identity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>> source = current;
         // Builds a new environment that copies State, Location, Now and Value from the incoming
         // one and puts the captured AuthenticatedIdentity in the identity slot; the caller's
         // Identity is dropped, so the inner reader never sees it.
         return readerFunc.Invoke(new ViewEnvironment<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>>(source.State, source.Location, fromFunc, source.Now, source.Value));
         }
    }

    [Serializable]
        internal sealed partial class MobileUserStateViewFunc : FSharpFunc<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
          /// <summary>
          /// Builder captured for producing views from the mobile user state this function
          /// receives.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            /// <summary>
            /// Authenticated identity captured next to the environment, which itself still carries
            /// only a plain Identity.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AuthenticatedIdentity authenticatedIdentity;
            /// <summary>
            /// Environment in effect when this function was created, held so that invoking it needs
            /// only the versioned mobile user state as input.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, GarteNex.Mobile.App.Shared.Location, Identity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

          /// <summary>
          /// Captures builder, identity and environment for later use against a state versioned by
          /// Int64Version.
          /// </summary>
          [DebuggerNonUserCode]
          internal MobileUserStateViewFunc(
            ViewInfo.Builder builder,
            AuthenticatedIdentity authenticatedIdentity,
            ViewEnvironment<State, GarteNex.Mobile.App.Shared.Location, Identity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
         {
            // Fields are assigned straight from the arguments with no validation or copying.
            this.builder = builder;
            this.authenticatedIdentity = authenticatedIdentity;
            this.environment = environment;
         }
    }
}
