/*
 * Turns an optional picked action into a view step that records the action in the view output and
 * then continues into a signed-out view step, returning the resulting Writer for the given
 * environment. RecordPickedActionThenSignedOut picks one of two Unit steps depending on whether an
 * action is present. It then takes that step's Reader and chains it with valueViewInfo and dap
 * through UnitStepThenSignedOutForPickedAction. ValuePattern only stores three values: a
 * signed-out view step, a builder, and a reader whose Ok value is the same optional action type
 * that Invoke accepts.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class RecordPickedActionThenSignedOut<d, e, f, a, b, c> : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Invoke builds the whole chained step afresh on each call and runs it against
            /// environment at once, so nothing built here is kept between calls.
            /// </summary>
            public override Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(FSharpValueOption<Actions.View> arg)
            {
                var selected = arg;
                ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                    ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Unit> forwardPattern;
                // Both branches end with a ViewInfo of Unit, so the chaining below does not depend
                // on which case was taken; only the output they carry differs.
                if (selected.IsSome)
                {
                    var view = selected.Item;
                    var emptyValue = Shared.AppViewOutputValue.empty<Actions.View, c>();
                    // Starts from the empty AppViewOutputValue and replaces only its fourth field
                    // with the picked view wrapped in MVOption, so every other field keeps its
                    // empty value; picking a view X gives an output that is empty except for that
                    // field holding ValueSome X.
                    var outputValue = new Shared.AppViewOutputValue<Actions.View, c>(emptyValue.ctz, emptyValue.cua, emptyValue.cub, MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(view)), emptyValue.cud, emptyValue.cue, emptyValue.cuf);
                    var emptyOutput = Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>();
                    // The surrounding ViewOutput likewise keeps the empty expiration, entity
                    // targets, connectivity issues and redirect location and swaps in only the
                    // value built above, so the picked action is the only thing this output sets.
                    var output = new ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, outputValue);
                    // Null is how F# represents unit at runtime, so this writer carries no
                    // meaningful value, only the output.
                    var writer = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Unit>(null, output);
                    // Re-wraps the writer so its value becomes Ok of unit, the result shape the
                    // Reader below expects; the output passes through unchanged.
                    var valueViewInfo1 = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(writer.Value), writer.Output);
                    // Places the prepared Ok writer inside a Reader through
                    // ConstantPickedActionUnitStep, giving a ViewInfo of Unit that the chaining
                    // step can consume like any other view step.
                    var valueViewInfo2 = new ViewInfo<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                        ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        Unit>(new Reader<
                            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                            Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantPickedActionUnitStep<d, e, f, a, b, c>(valueViewInfo1)));
                    forwardPattern = valueViewInfo2;
                }
                else
                {
                    // With no action picked, the step still succeeds: the result is Ok of unit and
                    // the output is the plain empty value, so nothing is recorded and the chained
                    // step below still runs.
                    var valueViewInfo3 = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
                    // A separate step type is used for the empty case, but it yields the same
                    // ViewInfo shape as the other branch, which lets forwardPattern hold either
                    // one.
                    var valueViewInfo4 = new ViewInfo<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                        ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        Unit>(new Reader<
                            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                            Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantPickedActionUnitStepForOptionalActionAndErrorView<d, e, f, a, b, c>(valueViewInfo3)));
                    forwardPattern = valueViewInfo4;
                }
                // Only the Reader of the chosen step is kept; it is handed to
                // UnitStepThenSignedOutForPickedAction together with valueViewInfo and dap.
                var reader1 = forwardPattern.ViewInfo;
                // The result type widens from Unit to a Result of an Identified
                // AuthenticatedIdentity with OkView, or ErrorView, nested inside the outer Result
                // whose error side is the ViewError. This keeps two failure levels apart: an
                // ErrorView inside Ok, and a ViewError at the outer level.
                var valueViewInfo5 = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                    ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new UnitStepThenSignedOutForPickedAction<d, e, f, a, b, c>(valueViewInfo, dap, reader1)));
                var forwardPattern2 = valueViewInfo5;
                // Runs the combined Reader against environment; the Writer it returns is the
                // result of Invoke.
                return forwardPattern2.ViewInfo.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class ValuePattern<T1, T2, T3, T4, T5, T6> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T4>>, Writer<ViewOutput<Shared.EntityTarget, T5, Shared.AppViewOutputValue<Actions.View, T6>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T1, T2, T3>>>>
        {
            /// <summary>
            /// Holds a view step whose value is a WhenNotAuthenticated.View; the debugger
            /// attributes on these fields only hide them from debugger displays.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo<
                ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T4>>,
                ViewOutput<Shared.EntityTarget, T5, Shared.AppViewOutputValue<Actions.View, T6>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T1, T2, T3>,
                WhenNotAuthenticated.View> valueViewInfo;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            /// <summary>
            /// A reader that yields either the optional picked action or a ViewError; its Ok value
            /// has the same ValueOption type that RecordPickedActionThenSignedOut.Invoke accepts.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T4>>,
                Writer<ViewOutput<Shared.EntityTarget, T5, Shared.AppViewOutputValue<Actions.View, T6>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T1, T2, T3>>>> reader;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ValuePattern(
                ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T4>>,
                    ViewOutput<Shared.EntityTarget, T5, Shared.AppViewOutputValue<Actions.View, T6>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T1, T2, T3>,
                    WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T4>>,
                    Writer<ViewOutput<Shared.EntityTarget, T5, Shared.AppViewOutputValue<Actions.View, T6>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T1, T2, T3>>>> reader)
            {
                // The constructor only stores its three arguments, with no checks, so any null
                // passed in is kept as it is.
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }
    }
}
