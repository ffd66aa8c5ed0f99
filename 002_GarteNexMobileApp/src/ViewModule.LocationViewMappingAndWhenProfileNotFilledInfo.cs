/*
 * Adapts the Profile page's view description so it can be served as the view of the
 * profile-not-filled state, and declares a closure that carries a builder and a reader for the
 * location view. info asks the Profile module for its ViewInfo, takes out its reader and hands it
 * to ProfileViewMapping. When that mapping is invoked with an environment, it runs the Profile
 * reader and wraps a successful Profile view into this module's View through the shared ToView
 * instance. Errors and the written output pass through untouched.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Diagnostics;
using global::System.Linq;
using global::Microsoft.FSharp.Collections;
using global::Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Output = GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>;
using Env = GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using Location = GarteNex.Mobile.App.Shared.Location;
using LocationViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class LocationViewMapping : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpValueOption<Location>, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, Env>, Writer<ViewOutput<EntityTarget, Location, Output>, FSharpResult<View, LocationViewError>>>
        {
            /// <summary>
            /// Builder captured when the closure is created and stored exactly as the caller passed
            /// it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder viewInfoBuilder;
            /// <summary>
            /// The captured reader's Ok value is an optional Location, while this closure yields a
            /// View with the same error type, so the two Ok types differ.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpValueOption<Location>, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, Env>, Writer<ViewOutput<EntityTarget, Location, Output>, FSharpResult<FSharpValueOption<Location>, LocationViewError>>> reader;

            [DebuggerNonUserCode]
            internal LocationViewMapping(GarteNex.Platform.Mvu.ViewInfo.Builder viewInfoBuilder, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpValueOption<Location>, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, Env>, Writer<ViewOutput<EntityTarget, Location, Output>, FSharpResult<FSharpValueOption<Location>, LocationViewError>>> reader)
            {
              // Both fields are public and are assigned here from the constructor arguments.
              this.viewInfoBuilder = viewInfoBuilder;
              this.reader = reader;
            }
        }
    }
}

namespace GarteNex.Mobile.App.WhenProfileNotFilled
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Generic over every part of the environment and output except state, identity and entity
        /// target, so the adapter fits any caller whose type arguments match the Profile module's;
        /// only the view type changes, from Pages.Profile.View to View.
        /// </summary>
        public static ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, Error, View> info<Route, CurrentTime, EnvironmentValue, Target, PrimaryValue, SecondaryValue, Error>()
          {
            // The type arguments are forwarded unchanged, so the Profile info is built for exactly
            // the environment and output this method promises.
            ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, Error, Pages.Profile.View> viewInfo = Pages.Profile.ViewModule.info<Route, CurrentTime, EnvironmentValue, Target, PrimaryValue, SecondaryValue, Error>();
            // Only the reader is kept, and the new ViewInfo is built around the adapted reader
            // instead of the Profile one.
            Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<Pages.Profile.View, Error>>> reader = viewInfo.ViewInfo;
            // Each call builds a new mapping closure, but the Profile reader runs only later, when
            // the returned reader is invoked with an environment.
            return new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, Error, View>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<View, Error>>>(new ViewModule.ProfileViewMapping<Route, CurrentTime, EnvironmentValue, Target, PrimaryValue, SecondaryValue, Error>(reader)));
          }

        [Serializable]
        internal sealed class ToView : FSharpFunc<Pages.Profile.View, View>
        {
            /// <summary>
            /// Holds no state, so one shared instance serves every mapping call.
            /// </summary>
            internal static readonly ToView Instance /* singleton */ = new ToView();

            [DebuggerNonUserCode]
            internal ToView()
            {
            }

            /// <summary>
            /// Every Profile view becomes a View that wraps it; there is no branch, so this
            /// conversion cannot fail.
            /// </summary>
            public override View Invoke(Pages.Profile.View _arg1)
            {
              Pages.Profile.View result = _arg1;
              return new View(result);
            }
        }

        [Serializable]
        internal sealed class ProfileViewMapping<Route, CurrentTime, EnvironmentValue, Target, PrimaryValue, SecondaryValue, Error> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<View, Error>>>
        {
            /// <summary>
            /// Profile reader captured by info; it is run once on each Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<Pages.Profile.View, Error>>> reader;

            [DebuggerNonUserCode]
            internal ProfileViewMapping(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue>, Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<Pages.Profile.View, Error>>> reader)
            {
              this.reader = reader;
            }

            public override Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<View, Error>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, Route, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, CurrentTime, EnvironmentValue> environment)
            {
              // Running the Profile reader first yields both its result and the output it has
              // written.
              Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<Pages.Profile.View, Error>> writer = this.reader.Reader.Invoke(environment);
              // ResultModule.Map converts only an Ok value, so an Error from the Profile reader
              // comes through as the same Error, and writer.Output is passed on unchanged; for
              // example Ok(p) becomes Ok(View(p)) with the same output.
              return new Writer<ViewOutput<EntityTarget, Target, GarteNex.Mobile.App.Shared.AppViewOutputValue<PrimaryValue, SecondaryValue>>, FSharpResult<View, Error>>(ResultModule.Map<Pages.Profile.View, View, Error>(ViewModule.ToView.Instance, writer.Value), writer.Output);
            }
        }
    }
}
