/*
 * Turns an optional recorded View action into the profile-form step's nested result.
 * RecordActionThenProfileForm.Invoke receives the optional View and builds a unit-returning Reader
 * step. When no View is given, that step writes the empty output. When a View is given, it writes
 * an output that carries only that View. The step is passed, together with the instance's
 * valueViewInfo and dgq fields, into RecordedActionStepThenProfileFormAsError, and the resulting
 * Reader is run against the environment field. OptionalActionReaderThenProfileForm holds a value
 * ViewInfo, a builder and a Reader that yields an optional View, which is the same type Invoke
 * takes.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class RecordActionThenProfileForm<d, e, f, a, c, b> : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Builds a Reader, runs it at once against the stored environment and returns the
            /// Writer it produces. The outer Result carries ViewError failures, and the inner
            /// Result separates an identified OkView from an ErrorView. valueViewInfo, dgq and
            /// environment are instance fields declared with the rest of the partial class.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(FSharpValueOption<GarteNex.Mobile.App.Actions.View> view)
            {
                // Each branch assigns this exactly once, so it always holds a unit-valued step
                // before the shared continuation below.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Unit> unitViewInfo;

                // ValueNone means no action was recorded, so the step must add nothing to the view
                // output.
                if (view.IsNone)
                {
                    // F# compiles unit as null, so Ok(null) is Ok(()). The output is the monoid
                    // identity, so combining it with other output leaves that output unchanged.
                    var emptyWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>.NewOk(null), GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
                    // The writer is already built, so the wrapped Reader only hands the same empty
                    // writer back for whatever environment it is given.
                    unitViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(new ViewModule.ConstantUnitViewAlternate<d, e, f, a, c, b>(emptyWriter)));
                }
                else
                {
                    // Starts from the empty output value so that every slot except the recorded
                    // action keeps its default.
                    var emptyValue = GarteNex.Mobile.App.Shared.AppViewOutputValue.empty<GarteNex.Mobile.App.Actions.View, c>();
                    // Only the fourth constructor argument changes. It becomes an MVOption
                    // wrapping ValueSome of the View, and the other six are copied unchanged from
                    // emptyValue. Putting the View in another slot would record it as a different
                    // kind of output.
                    var outputValue = new GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>(emptyValue.ctz, emptyValue.cua, emptyValue.cub, GarteNex.Platform.Domain.MVOption<GarteNex.Mobile.App.Actions.View>.NewMVOption(FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(view.Item)), emptyValue.cud, emptyValue.cue, emptyValue.cuf);
                    // The empty ViewOutput supplies default expiration, entity targets,
                    // connectivity issues and redirect location, so the recorded action adds
                    // nothing else.
                    var emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>();
                    // Same as the empty output except its value, which now holds the action.
                    // Expiration, targets, connectivity issues and redirect are copied from
                    // emptyOutput.
                    var output = new GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, outputValue);
                    // A Writer whose value is unit (null) and whose output is the action-carrying
                    // output built above.
                    var unitWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Unit>(null, output);
                    // Lifts the unit value into Ok and keeps the same output. The step then has
                    // the Result type the continuation expects, and this branch cannot fail.
                    var resultWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>.NewOk(unitWriter.Value), unitWriter.Output);
                    // As in the ValueNone branch, the Reader returns this fixed writer for any
                    // environment. Here the writer carries the recorded action instead of the
                    // empty output.
                    unitViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(new ViewModule.ConstantUnitView<d, e, f, a, c, b>(resultWriter)));
                }

                // Extracts the Reader from the ViewInfo so it can be passed on as the step that
                // runs before the profile form.
                var unitReader = unitViewInfo.ViewInfo;
                // Both branches end in the same unit-returning step. It is passed to RecordedActionStepThenProfileFormAsError together
                // with valueViewInfo and dgq, and the result is typed as the nested result of an
                // identified OkView or ErrorView.
                var resultViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(new ViewModule.RecordedActionStepThenProfileFormAsError<d, e, f, a, c, b>(valueViewInfo, dgq, unitReader)));

                // Nothing in this method is evaluated until this call. The composed Reader runs
                // against the environment field, and its Writer, holding both output and result,
                // is returned as is.
                return resultViewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class OptionalActionReaderThenProfileForm<d, e, f, a, c, b> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The ViewInfo whose value is a WhenProfileNotFilled.View. It is stored unchanged from
            /// the constructor argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo;

            /// <summary>
            /// Builder from ViewInfo, kept as given at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            /// <summary>
            /// Reader that produces a Writer whose Ok value is an optional View. The type matches
            /// the argument of RecordActionThenProfileForm.Invoke, and a ViewError can appear in
            /// the Error case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader;

            /// <summary>
            /// Stores the three arguments as they are. No argument is checked for null and nothing
            /// is evaluated, so running the reader happens only after construction.
            /// </summary>
            [DebuggerNonUserCode]
            internal OptionalActionReaderThenProfileForm(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader)
            {
                // Kept for the profile-form step, with the same type as the value ViewInfo passed
                // to RecordedActionStepThenProfileFormAsError above.
                this.valueViewInfo = valueViewInfo;

                // Assigned as passed, without copying.
                this.builder = builder;

                // Stored without being invoked, so the optional-action Reader runs only when an
                // environment is supplied later.
                this.reader = reader;
            }
        }
    }
}
