/*
 * Function objects deriving from FSharpFunc, which together form steps of a view pipeline. Most
 * take a ViewEnvironment and return a Writer whose Value is an FSharpResult and whose Output is a
 * ViewOutput, so each step's result and the view output it emits travel together. Closures that
 * wrap another reader or writer keep it in a public field set once by the constructor and read on
 * each Invoke, so construction must come before any call. Closures without fields are shared
 * through a static Instance. MapViewToOption passes SomeViewForMapViewToOption to
 * ResultModule.Map, and ReturnLocationForNotAuthenticatedClosure lifts a reader that yields a bare
 * Location into the Writer-and-Result shape the other steps use.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class ViewModule
    {
        [Serializable()]
        internal sealed partial class ValueViewClosureForNotAuthenticated : global::Microsoft.FSharp.Core.FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, global::System.DateTimeOffset, AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<ViewOutput<EntityTarget, Shared.Location, AppViewOutputValue<Actions.View, MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<global::Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// ViewInfo captured at construction. It is typed over the same environment, output and
            /// error shapes as this closure, with WhenNotAuthenticated.View as its last type
            /// argument. The DebuggerBrowsable attribute hides this field and the other two from
            /// debugger variable windows, though they stay public and writable.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
            /// <summary>
            /// ViewInfo.Builder captured alongside valueViewInfo at construction. Like every field
            /// of this class, it is part of the state the Serializable attribute covers, so its
            /// type has to be serializable for the closure to be serialized.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
            /// <summary>
            /// Reader over the same environment type. Its writer carries an FSharpResult of
            /// Location or ViewError, the same Value shape
            /// ReturnLocationForNotAuthenticatedClosure.Invoke produces. The ViewError type here
            /// matches the outer Error case of this closure's own result type, and the ViewOutput
            /// type matches the Output of this closure's writer.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>,
                     GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>,
                     FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> reader;
            /// <summary>
            /// Takes the three values this closure depends on and stores each one in its field. No
            /// argument is validated, so a null is kept as given and only fails later, at the point
            /// some code dereferences that field.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ValueViewClosureForNotAuthenticated(global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, global::GarteNex.Platform.Mvu.ViewInfo.Builder builder, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> reader)
            {
                // Each assignment is independent of the others; they can run in any order because
                // nothing here reads a field.
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }
        
        /// <summary>
        /// Stateless projection from the environment to its Location, returning a bare value rather
        /// than a Writer or Result. It therefore cannot fail or emit output by itself. The empty
        /// internal constructor together with the static Instance means a single object can serve
        /// every caller.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GetLocationForNotAuthenticatedClosure: global::Microsoft.FSharp.Core.FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, global::System.DateTimeOffset, AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Mobile.App.Shared.Location>
        {
            /// <summary>
            /// Nothing to initialize, since the class declares no instance fields; the internal
            /// access keeps construction inside this assembly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GetLocationForNotAuthenticatedClosure()
            {
            }
            /// <summary>
            /// Reads the Location property of the given environment and hands it back unchanged,
            /// with no check and no conversion. Two environments with the same Location give the
            /// same answer, whatever their State, Identity or DateTimeOffset.
            /// </summary>
            public override global::GarteNex.Mobile.App.Shared.Location Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> viewEnvironment)
            {
                return viewEnvironment.Location;
            }

            /// <summary>
            /// Created once when the class is initialized. One object can be reused across all
            /// calls and threads because Invoke reads only its argument and touches no field.
            /// </summary>
            internal static readonly global::GarteNex.Mobile.App.ViewModule.GetLocationForNotAuthenticatedClosure Instance = new global::GarteNex.Mobile.App.ViewModule.GetLocationForNotAuthenticatedClosure();
        }

        /// <summary>
        /// Lifts a reader that returns a plain Location into the Writer-of-Result form used by the
        /// surrounding steps. The location always lands in the Ok case and the output is always the
        /// empty ViewOutput, so this step has no failure path and adds nothing to the accumulated
        /// view output.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class ReturnLocationForNotAuthenticatedClosure: global::Microsoft.FSharp.Core.FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, global::System.DateTimeOffset, AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, 
            global::GarteNex.Platform.Domain.Writer<ViewOutput<EntityTarget, Shared.Location, AppViewOutputValue<Actions.View, MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Shared.Location,
            global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// Reader from the environment to a Location. Invoke reaches its inner function through
            /// the Reader property, so both ma and ma.Reader must be set before the first call.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Mobile.App.Shared.Location> ma;
            /// <summary>
            /// Stores the given reader without running it. The reader is evaluated lazily, once per
            /// Invoke, not at construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReturnLocationForNotAuthenticatedClosure(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Mobile.App.Shared.Location> ma)
            {
                // Kept as given, without a null check.
                this.ma = ma;
            }
            /// <summary>
            /// Returns a writer built from whatever location the wrapped reader yields. For
            /// example, if ma yields location L for an environment, the result is Writer(Ok L,
            /// empty output). Errors never arise here, but an exception thrown inside ma propagates
            /// out unchanged.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment)
            {
                // Runs the wrapped reader with the very environment this closure received, so it
                // sees the same State, Location, Identity and DateTimeOffset values as the caller.
                var location = ma.Reader.Invoke(environment);
                // The Writer constructor takes the value first and the output second. The value is
                // the location wrapped by NewOk. The output is Monoid.Empty for the ViewOutput
                // type, the neutral element, so combining this step's output with others leaves
                // theirs as it was.
                return new GarteNex.Platform.Domain
                    .Writer<ViewOutput<EntityTarget, Shared.Location, AppViewOutputValue<Actions.View, MVOption<global::GarteNex.Platform.Domain.Never>>>,
                        FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>
                        (FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, Unit, Unit>>.NewOk(location),
                        Monoid.Empty<ViewOutput<EntityTarget, Shared.Location, AppViewOutputValue<Actions.View, MVOption<global::GarteNex.Platform.Domain.Never>>>>());
            }
        }

        /// <summary>
        /// Stateless function that wraps an Actions.View in the ValueSome case of
        /// FSharpValueOption. MapViewToOption passes its Instance to ResultModule.Map as the mapper
        /// for the Ok branch.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class SomeViewForMapViewToOption: global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Actions.View, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>
        {
            /// <summary>
            /// No fields to set; callers use the shared Instance instead of building new objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SomeViewForMapViewToOption()
            {
            }
            /// <summary>
            /// Total function: every input, whatever its contents, yields ValueSome of that same
            /// input, and never ValueNone.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View> Invoke(global::GarteNex.Mobile.App.Actions.View Item)
            {
                // FSharpValueOption is a struct, so the option wrapper itself needs no separate
                // heap object. The Item is wrapped as it is, with no null check.
                return FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>.NewValueSome(Item);
            }

           /// <summary>
           /// Single shared instance. It can be reused freely because Invoke depends only on its
           /// argument.
           /// </summary>
           internal static readonly global::GarteNex.Mobile.App.ViewModule.SomeViewForMapViewToOption Instance = new global::GarteNex.Mobile.App.ViewModule.SomeViewForMapViewToOption();
        }

        /// <summary>
        /// Wraps a reader that yields a Result of Actions.View and turns its Ok value into
        /// ValueSome of that view. The Error case and the writer's output pass through unchanged.
        /// This lets a step that always yields a view stand where an optional view is expected.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class MapViewToOption: global::Microsoft.FSharp.Core.FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, global::System.DateTimeOffset, AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>,
            global::GarteNex.Platform.Domain.Writer<ViewOutput<EntityTarget, Shared.Location, AppViewOutputValue<Actions.View, MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>,
            global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// Reader from the environment to a Writer whose Value is Result of Actions.View or
            /// ViewError. It is run once per Invoke, through its Reader property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, 
                     global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> ma;
            /// <summary>
            /// Stores the reader to adapt without running it. The argument is not validated.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MapViewToOption(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, 
               global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, 
                    global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> ma)
            {
                // Kept as given; Invoke dereferences it on every call.
                this.ma = ma;
            }
            /// <summary>
            /// Runs the wrapped reader, then rebuilds a writer with the mapped result and the
            /// original output. For example, Writer(Ok v, o) becomes Writer(Ok (ValueSome v), o),
            /// and Writer(Error e, o) becomes Writer(Error e, o).
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment)
            {
                // A single evaluation of ma yields both the result and the output it collected.
                // Both are taken from this one writer, so the two halves stay consistent.
                var writer = ma.Reader.Invoke(environment);
                // ResultModule.Map calls SomeViewForMapViewToOption.Instance only for an Ok value.
                // An Error value passes through with the same ViewError.
                return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>(
                    global::Microsoft.FSharp.Core.ResultModule.Map<global::GarteNex.Mobile.App.Actions.View, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(ViewModule.SomeViewForMapViewToOption.Instance, writer.Value),
                    writer.Output);
            }
        }

        /// <summary>
        /// Constant step that ignores its environment argument and returns the Writer it was built
        /// with. Its result and output are the same for every environment, so it can stand wherever
        /// an environment-dependent step of this type is expected.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class ReturnWriter: global::Microsoft.FSharp.Core.FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, global::System.DateTimeOffset, AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>,
            global::GarteNex.Platform.Domain.Writer<ViewOutput<EntityTarget, Shared.Location, AppViewOutputValue<Actions.View, MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>,
                     global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// The fixed writer returned by every Invoke. It holds an optional view result together
            /// with its output.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer;
            /// <summary>
            /// Captures the writer to return later. The writer is stored, not evaluated or checked,
            /// so whatever result and output it holds at this point is what callers will receive.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReturnWriter(global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, 
                    global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer)
            {
                // Kept as given; Invoke returns it directly.
                this.writer = writer;
            }
            /// <summary>
            /// The environment parameter is unused. For example, two calls with different
            /// environments both return this.writer, with identical Value and Output.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::GarteNex.Platform.Mvu.EntityStatusView<global::System.String>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment)
            {
                return this.writer;
            }
        }

    }
}
