/*
 * Defines an F# function value mapping a pair of a body view and a view output to a Writer over a
 * view output and a nested result. The outer result's error is a ViewError over unit and string
 * entity status views plus the status, domain and app error types. The inner result is either an
 * OkView tagged with an AuthenticatedIdentity or an ErrorView. The object carries three values
 * fixed at construction: an authenticated identity, a ViewInfo builder and a view environment.
 */
using GarteNex.T.Domain;

namespace GarteNex.Mobile.App;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
public static partial class ViewModule {
    [global::System.Serializable]
    internal sealed partial class AuthenticatedViewFunc<TStatusError, TDomainError, TAppError, TEnvironmentValue, TOutputValue, TIdentity> :
        global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.ValueTuple<
                global::GarteNex.Mobile.App.Body.View,
                global::GarteNex.Platform.Mvu.ViewOutput<
                    global::GarteNex.Mobile.App.Shared.EntityTarget,
                    TIdentity,
                    global::GarteNex.Mobile.App.Shared.AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View,
                        TOutputValue>>>,
            global::GarteNex.Platform.Domain.Writer<
                global::GarteNex.Platform.Mvu.ViewOutput<
                    global::GarteNex.Mobile.App.Shared.EntityTarget,
                    TIdentity,
                    global::GarteNex.Mobile.App.Shared.AppViewOutputValue<
                        global::GarteNex.Mobile.App.Actions.View,
                        TOutputValue>>,
                global::Microsoft.FSharp.Core.FSharpResult<
                    global::Microsoft.FSharp.Core.FSharpResult<
                        global::GarteNex.Platform.Domain.Identified<
                            global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                            OkView>,
                        ErrorView>,
                    global::GarteNex.Platform.Mvu.ViewError<
                        global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,
                        global::GarteNex.Platform.Mvu.EntityStatusView<string>,
                        TStatusError,
                        TDomainError,
                        TAppError>>>>
    {
        // The identity this function value was built for; its type is the same identity type used
        // in the environment and in the Identified wrapper of the success result.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity identity;

        // The ViewInfo builder, passed to the constructor under the parameter name g.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        // The environment's type arguments fix state as Shared.State, location as Shared.Location,
        // identity as AuthenticatedIdentity and time as DateTimeOffset, leaving only
        // TEnvironmentValue open inside AppViewEnvironmentValue.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Mvu.ViewEnvironment<
            global::GarteNex.Mobile.App.Shared.State,
            global::GarteNex.Mobile.App.Shared.Location,
            global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
            global::System.DateTimeOffset,
            global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment;

        // Stores each argument in its matching public field with no validation, so any null
        // reference argument is kept as given.
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AuthenticatedViewFunc(
            global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity identity,
            global::GarteNex.Platform.Mvu.ViewInfo.Builder g,
            global::GarteNex.Platform.Mvu.ViewEnvironment<
                global::GarteNex.Mobile.App.Shared.State,
                global::GarteNex.Mobile.App.Shared.Location,
                global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                global::System.DateTimeOffset,
                global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            this.identity = identity;
            // The parameter g is stored as builder, while the other two arguments keep their field
            // names.
            this.builder = g;
            this.environment = environment;
        }
    }
}
