/*
 * Function objects that adapt view computations for an actions panel shown to an authenticated
 * identity. Each class derives from FSharpFunc and keeps the values it captures in public fields.
 * Each Invoke shown takes a view environment holding state, a location, the identity, the current
 * time and an extra value. It returns a Writer that pairs accumulated view output with a Result of
 * either a view or a view error. RunWithActionsLocation runs a reader under a fixed
 * ActionsLocation, OptionalView turns a successful view into ValueSome and keeps the output, and
 * ConstantView hands back one prepared writer for any environment.
 */
using System;
using System.Diagnostics;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class ActionsViewStep : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,Mobile.App.Shared.ActionsLocation,
                                 Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                 Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                   Mobile.App.Shared.Location,
                                   Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                  MVOption<Never>>>,
                              FSharpResult<GarteNex.Mobile.App.Actions.View,
                                         GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>>
    {
        /// <summary>
        /// Builder captured together with the reader when the step is created. The closure object
        /// is where it is kept between construction and use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Mvu.ViewInfo.Builder builder;

        /// <summary>
        /// This reader's environment carries an ActionsLocation, and its Ok value is an
        /// ActionsLocation rather than a View. Its output side still uses Location and the Actions
        /// view type. That output type is the same as in every other class here, so outputs from
        /// this reader can be combined with theirs without conversion.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,Mobile.App.Shared.ActionsLocation,
                                     Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                     Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                       Mobile.App.Shared.Location,
                                       Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                      MVOption<Never>>>,
                                  FSharpResult<Mobile.App.Shared.ActionsLocation,
                                             GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                  GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                  GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>> reader;

        /// <summary>
        /// Both arguments are stored exactly as given, with no checks. A null reader or builder is
        /// not rejected here.
        /// </summary>
        [DebuggerNonUserCode()]
        internal ActionsViewStep(Platform.Mvu.ViewInfo.Builder builder,
                                   Reader<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                          Mobile.App.Shared.ActionsLocation,
                                          Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                          Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                                     Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                       Mobile.App.Shared.Location,
                                       Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                      MVOption<Never>>>,
                                     FSharpResult<Mobile.App.Shared.ActionsLocation,
                                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>> reader)
        {    this.builder = builder;
            this.reader = reader;}
    }

    /// <summary>
    /// Adapts a reader written for an environment that carries an ActionsLocation so it can run
    /// where the environment carries a general Location. The caller's location is discarded and
    /// replaced by the stored one, and everything else in the environment is passed on.
    /// </summary>
    [Serializable]
    internal sealed class RunWithActionsLocation : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,Mobile.App.Shared.Location,
                                 Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                 Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                   Mobile.App.Shared.Location,
                                   Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                  MVOption<Never>>>,
                              FSharpResult<GarteNex.Mobile.App.Actions.View,
                                         GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>>
    {
        /// <summary>
        /// The location put into every environment handed to the reader. The location in the
        /// caller's environment is not read by Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Mobile.App.Shared.ActionsLocation location;

        /// <summary>
        /// The reader's input environment uses ActionsLocation while this class's Invoke receives
        /// one using Location. Invoke exists to bridge exactly this gap. Its Ok type is View, so
        /// the result needs no further mapping.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,Mobile.App.Shared.ActionsLocation,
                                     Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                     Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                       Mobile.App.Shared.Location,
                                       Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                      MVOption<Never>>>,
                                  FSharpResult<GarteNex.Mobile.App.Actions.View,
                                             GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                  GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                  GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>> reader;

        /// <summary>
        /// Stores the location and reader without validation. The same location is then used on
        /// every call to Invoke.
        /// </summary>
        [DebuggerNonUserCode()]
        internal RunWithActionsLocation(Mobile.App.Shared.ActionsLocation location,
                                   Reader<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                          Mobile.App.Shared.ActionsLocation,
                                          Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                          Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                                     Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                       Mobile.App.Shared.Location,
                                       Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                      MVOption<Never>>>,
                                     FSharpResult<GarteNex.Mobile.App.Actions.View,
                                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>> reader)
        {
            this.location = location;
            this.reader = reader;}

        /// <summary>
        /// Builds a second environment from the incoming one and runs the wrapped reader on it.
        /// Nothing is added to or removed from the reader's result: its Writer is returned as it
        /// stands.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                        Mobile.App.Shared.Location,
                        Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                       MVOption<Never>>>,
                   FSharpResult<GarteNex.Mobile.App.Actions.View,
                              GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                                  Mobile.App.Shared.Location,
                                                  Mobile.App.Shared.AuthenticatedIdentity,
                                                  DateTimeOffset,
                                                  Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment)
        {
            // Unwraps the Reader to get the underlying function, which is what actually accepts an
            // environment.
            var run = reader.Reader;
            var outer = environment;
            // The field is read into a local once per call, so the value placed in the new
            // environment is the one read at this point.
            var actionsLocation = location;
            var current = outer;
            // State, Identity, Now and Value are copied from the caller in constructor order, and
            // only the location is swapped. For example, a caller environment with some general
            // Location and Now = t yields an environment with the stored ActionsLocation and the
            // same t. The reader therefore sees the caller's time and identity but never the
            // caller's location.
            return run.Invoke(new GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,Mobile.App.Shared.ActionsLocation,
                                     Mobile.App.Shared.AuthenticatedIdentity,
                                     DateTimeOffset,
                                     Mobile.App.Shared.AppViewEnvironmentValue<Unit>>(current.State,actionsLocation,current.Identity,current.Now,current.Value));
        }
    }

    /// <summary>
    /// Stateless mapping used to lift a view into a value option.
    /// </summary>
    [Serializable]
    internal sealed class WrapSome : FSharpFunc<GarteNex.Mobile.App.Actions.View,
                                FSharpValueOption<GarteNex.Mobile.App.Actions.View>>
    {
        [DebuggerNonUserCode()]
        internal WrapSome(){}

        public override FSharpValueOption<GarteNex.Mobile.App.Actions.View> Invoke(GarteNex.Mobile.App.Actions.View Item)
        {
            // Always produces ValueSome and never ValueNone, so results mapped through it are
            // never ValueNone.
            return FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(Item);
        }

        /// <summary>
        /// One shared instance serves every mapping because the class has no fields. Reusing it
        /// avoids allocating a new closure per call.
        /// </summary>
        internal static readonly WrapSome Instance = new WrapSome();
    }

    /// <summary>
    /// Lifts a reader that yields a View into one that yields a ValueOption of View. Its result
    /// type then matches ConstantView and LocationView, and the three can be used interchangeably.
    /// The environment type is unchanged, so no translation of the environment is needed.
    /// </summary>
    [Serializable]
    internal sealed class OptionalView : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                 Mobile.App.Shared.Location,
                                 Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                 Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                   Mobile.App.Shared.Location,
                                   Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                  MVOption<Never>>>,
                              FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                                         GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>>
    {
        /// <summary>
        /// The wrapped reader. Its input environment type equals this class's input, so the
        /// caller's environment is passed to it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                     Mobile.App.Shared.Location,
                                     Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                     Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                       Mobile.App.Shared.Location,
                                       Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                      MVOption<Never>>>,
                                  FSharpResult<GarteNex.Mobile.App.Actions.View,
                                             GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                  GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                  GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>> ma;

        /// <summary>
        /// Stores the reader as given, with no checks.
        /// </summary>
        [DebuggerNonUserCode()]
        internal OptionalView(Reader<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                          Mobile.App.Shared.Location,
                                          Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                          Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                                     Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                       Mobile.App.Shared.Location,
                                       Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                      MVOption<Never>>>,
                                     FSharpResult<GarteNex.Mobile.App.Actions.View,
                                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>> ma){this.ma = ma;}

        /// <summary>
        /// Runs the wrapped reader once on the caller's environment and rewrites only the value
        /// part of its Writer.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                        Mobile.App.Shared.Location,
                        Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                       MVOption<Never>>>,
                   FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                              GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                                  Mobile.App.Shared.Location,
                                                  Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                                  Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment)
        {
            // The wrapped reader runs exactly once per call. Its output and value are both taken
            // from this single result.
            var written = ma.Reader.Invoke(environment);
            // Result.Map applies WrapSome only on success: Ok v becomes Ok (ValueSome v), while
            // Error e stays Error e unchanged. The output is passed through untouched, so whatever
            // the wrapped reader wrote is kept whether it succeeded or failed. The Writer
            // constructor takes the value first and the output second.
            return new Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,Mobile.App.Shared.Location,
                                      Mobile.App.Shared.AppViewOutputValue<Mobile.App.Actions.View,
                                                                     MVOption<Never>>>,
                      FSharpResult<FSharpValueOption<Mobile.App.Actions.View>,GarteNex.Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                                   Platform.Mvu.EntityStatusView<String>,Platform.Mvu.EntityStatusView<String>,
                                   Unit,Unit>>>(ResultModule.Map(WrapSome.Instance,written.Value),written.Output);
        }
    }

    /// <summary>
    /// A view function that ignores its environment and always answers with one prepared writer. It
    /// has the same input and output types as OptionalView.
    /// </summary>
    [Serializable]
    internal sealed class ConstantView : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                 Mobile.App.Shared.Location,
                                 Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                 Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                   Mobile.App.Shared.Location,
                                   Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                  MVOption<Never>>>,
                              FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                                         GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,
                                              GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>>
    {
        /// <summary>
        /// The prepared result, holding both the view output and the value or error. It is returned
        /// as is on every call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                        Mobile.App.Shared.Location,
                        Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                       MVOption<Never>>>,
                   FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                              GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>> writer;

        /// <summary>
        /// Stores the writer without copying or checking it.
        /// </summary>
        [DebuggerNonUserCode()]
        internal ConstantView(Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                          Mobile.App.Shared.Location,
                                          Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                         MVOption<Never>>>,
                                     FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,
                                                     GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>> writer){this.writer = writer;}

        /// <summary>
        /// The environment argument is accepted only to satisfy the function type.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                        Mobile.App.Shared.Location,
                        Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                       MVOption<Never>>>,
                   FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                              GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,
                                   GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,
                                                  Mobile.App.Shared.Location,
                                                  Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,
                                                  Mobile.App.Shared.AppViewEnvironmentValue<Unit>> _arg1)
        {
            // Returns the same writer instance for every environment. Its output and result
            // therefore repeat identically no matter which state, identity or time is passed in.
            return writer;
        }
    }

    [Serializable]
    internal sealed partial class LocationView : FSharpFunc<Mobile.App.Shared.Location,
                                Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget,
                                  Mobile.App.Shared.Location,
                                  Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                                                                 MVOption<Never>>>,
                             FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                             GarteNex.Platform.Mvu.EntityStatusView<String>,
                                             GarteNex.Platform.Mvu.EntityStatusView<String>,Unit,Unit>>>>
    {
        /// <summary>
        /// Builder held by this function object. It is stored as a field so the object carries it
        /// until it is invoked with a Location.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Mvu.ViewInfo.Builder builder;

        /// <summary>
        /// A full environment stored with the builder; it still uses the general Location type. The
        /// Location later passed as this function's argument is a separate value from the Location
        /// inside this environment, and nothing here requires the two to be equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Platform.Mvu.ViewEnvironment<Mobile.App.Shared.State,Mobile.App.Shared.Location,
                                 Mobile.App.Shared.AuthenticatedIdentity,
                                 DateTimeOffset,
                                 Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment;
    }
}
