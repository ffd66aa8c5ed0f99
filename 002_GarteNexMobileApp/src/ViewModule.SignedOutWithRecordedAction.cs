/*
 * Turns an optional view action into a view computation that records the action in the view output
 * when one is given, then continues with a step whose result is either an identified OkView or an
 * ErrorView. Invoke builds a Reader-based ViewInfo for the recording step. It hands that Reader,
 * the captured value ViewInfo and the builder to RecordedPanelStepThenSignedOutAsError. It then
 * runs the combined Reader at once against the environment captured at construction. The three
 * fields are set only by the constructor, and Invoke only reads them.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// An F# function object from an optional action to a Writer. The Writer's result is nested: an
    /// outer Ok holds either an identified OkView or an ErrorView, and an outer Error holds a
    /// ViewError.
    /// </summary>
    [Serializable]
    internal sealed class RecordOptionalActionThenSignedOut<d, e, f, a, c, b> : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Passed unchanged to the follow-on step built in Invoke. Its last type argument is
        /// WhenNotAuthenticated.View, unlike the Unit-typed ViewInfo that Invoke builds locally.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        /// <summary>
        /// Read into a local at the start of Invoke and passed on to the follow-on step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder viewBuilder;

        /// <summary>
        /// The environment that the combined Reader is run against at the end of Invoke. Every call
        /// of this instance reads this same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Only stores the captured values, with no checks, so whatever is passed here, null
        /// included, reaches Invoke as it is.
        /// </summary>
        [DebuggerNonUserCode]
        internal RecordOptionalActionThenSignedOut(
            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder viewBuilder, ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.viewBuilder = viewBuilder;
            this.environment = environment;
        }

        public override Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(FSharpValueOption<Actions.View> action)
        {
            FSharpValueOption<Actions.View> action2 = action;
            FSharpValueOption<Actions.View> action3 = action2;
            var builder = viewBuilder;
            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, System.DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, Microsoft.FSharp.Core.Unit> viewInfo;
            // On FSharpValueOption, tag 1 is ValueSome. ValueNone (tag 0) takes the else branch
            // and records nothing.
            if (action3.Tag == 1)
            {
                Actions.View viewAction = action3.Item;
                Actions.View viewAction2 = viewAction;
                // Starts from the empty app output value and copies each of its fields into the
                // new value except the fourth. The fourth becomes the action wrapped in an
                // MVOption, so the recorded action is the only non-empty part.
                var appViewOutputValue = Shared.AppViewOutputValue.empty<Actions.View, c>();
                OrBool addToSamePage = appViewOutputValue.ctz;
                MVOption<Shared.TabBar.NavigationItem> navigationItem = appViewOutputValue.cua;
                Shared.Header.Output headerOutput = appViewOutputValue.cub;
                Actions.View item = viewAction2;
                var appViewOutputValue2 = new Shared.AppViewOutputValue<Actions.View, c>(addToSamePage, navigationItem, headerOutput, MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(item)), appViewOutputValue.cud, appViewOutputValue.cue, appViewOutputValue.cuf);
                // Only Value is replaced; expiration, entity targets, connectivity issues and
                // redirect location keep their monoid-empty values.
                ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>> viewOutput = Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>();
                var viewOutput2 = new ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>(viewOutput.Expiration, viewOutput.EntityTargets, viewOutput.ConnectivityIssues, viewOutput.RedirectLocation, appViewOutputValue2);
                // null is how compiled F# represents the unit value, so this Writer carries unit
                // plus the output that holds the action.
                var writer = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Unit>(null, viewOutput2);
                // Lifts the unit value into Ok, so this recording step itself yields no ViewError.
                // The output is carried over unchanged.
                Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer2 = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(writer.Value), writer.Output);
                // The Ok writer is captured by FirstConstantUnit, which serves as the Reader's
                // function.
                viewInfo = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, System.DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, Microsoft.FSharp.Core.Unit>(new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ViewModule.FirstConstantUnit<d, e, f, a, b, c>(writer2)));
            }
            else
            {
                // Without an action the step is still Ok(unit), but its output is the plain monoid
                // empty. The combined step below therefore runs the same way in both branches.
                var writer3 = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
                viewInfo = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, System.DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, Microsoft.FSharp.Core.Unit>(new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ViewModule.SecondConstantUnit<d, e, f, a, b, c>(writer3)));
            }
            // The Reader of whichever branch was taken, without its ViewInfo wrapper; this is the
            // form the follow-on step takes.
            Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, System.DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> viewInfo2 = viewInfo.ViewInfo;
            // Chains the unit step with the rest. RecordedPanelStepThenSignedOutAsError gets the
            // value ViewInfo, the builder and the unit step's Reader. Its result type is the
            // nested OkView/ErrorView result that Invoke returns.
            var viewInfo3 = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new RecordedPanelStepThenSignedOutAsError<d, e, f, a, b, c>(valueViewInfo, builder, viewInfo2)));
            Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> viewInfo4 = viewInfo3.ViewInfo;
            // Runs the chained Reader right away with the stored environment. The Writer it
            // returns, holding the output and the nested result, is the value of this call.
            return viewInfo4.Reader.Invoke(environment);
        }
    }
}
