/*
 * Turns a tab bar view and an optional action view into the signed-in screen's result: a writer of
 * tab output over either an identity result or a tab error. When an action view is present, an
 * output is built that differs from the empty output only in its action slot. When there is none,
 * the empty output is used. Either one is wrapped in a reader, handed with the tab bar view,
 * identity and body to OkViewAfterRecordedAction, and that reader is run at once against the
 * current environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
    using TabEnvironment = ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using TabOutputValue = AppViewOutputValue<Actions.View, MVOption<Never>>;
    using TabOutput = ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>;
    using TabError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
    using TabIdentityResult = FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>;

    public static partial class ViewModule
    {
        internal sealed partial class RecordActionThenBodyWithTabBar : FSharpFunc<
                ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>,
                Writer<TabOutput, FSharpResult<TabIdentityResult, TabError>>>
        {
            /// <summary>
            /// The tuple pairs the tab bar view with a value option holding the action view, if
            /// there is one; only the action view decides which branch builds the action reader.
            /// </summary>
            public override Writer<TabOutput, FSharpResult<TabIdentityResult, TabError>> Invoke(
                ValueTuple<TabBar.View, FSharpValueOption<Actions.View>> views)
            {
                TabBar.View tabBarView = views.Item1;
                FSharpValueOption<Actions.View> actionView = views.Item2;
                ViewInfo<TabEnvironment, TabOutput, TabError, Unit> actionInfo;

                // handle action changes
                if (actionView.IsSome)
                {
                    // Starting from the empty output value and copying every field except the
                    // fourth means the recorded action is the only thing this output carries.
                    TabOutputValue emptyValue = AppViewOutputValue.empty<Actions.View, MVOption<Never>>();
                    TabOutputValue outputValue = new TabOutputValue(
                        emptyValue.IsPending,
                        emptyValue.NavigationItem,
                        emptyValue.HeaderOutput,
                        MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(actionView.Item)),
                        emptyValue.NotificationTokenUpdate,
                        emptyValue.UnreadOnlineMessages,
                        emptyValue.Toasts);
                    // The empty tab output's expiration, entity targets, connectivity issues and
                    // redirect location are kept, so combining this output with others adds
                    // nothing but the action value.
                    TabOutput emptyOutput = Monoid.Empty<TabOutput>();
                    TabOutput output = new TabOutput(
                        emptyOutput.Expiration,
                        emptyOutput.EntityTargets,
                        emptyOutput.ConnectivityIssues,
                        emptyOutput.RedirectLocation,
                        outputValue);
                    // The null value stands for F# unit, so this writer carries output and no
                    // meaningful result.
                    Writer<TabOutput, Unit> written = new Writer<TabOutput, Unit>(null, output);
                    // Re-wraps the unit value as Ok and keeps the same output, which matches the
                    // result type that the action reader is declared to produce.
                    Writer<TabOutput, FSharpResult<Unit, TabError>> result = new Writer<TabOutput, FSharpResult<Unit, TabError>>(
                        FSharpResult<Unit, TabError>.NewOk(written.Value),
                        written.Output);
                    actionInfo = new ViewInfo<TabEnvironment, TabOutput, TabError, Unit>(
                        new Reader<TabEnvironment, Writer<TabOutput, FSharpResult<Unit, TabError>>>(new SignedInRecordedActionWriter(result)));
                }
                else
                {
                    // With no action, the result is Ok unit over the monoid's empty output, so
                    // this branch writes nothing of its own.
                    Writer<TabOutput, FSharpResult<Unit, TabError>> result = new Writer<TabOutput, FSharpResult<Unit, TabError>>(
                        FSharpResult<Unit, TabError>.NewOk(null),
                        Monoid.Empty<TabOutput>());
                    actionInfo = new ViewInfo<TabEnvironment, TabOutput, TabError, Unit>(
                        new Reader<TabEnvironment, Writer<TabOutput, FSharpResult<Unit, TabError>>>(new SignedInNoActionWriter(result)));
                }

                Reader<TabEnvironment, Writer<TabOutput, FSharpResult<Unit, TabError>>> actionReader = actionInfo.ViewInfo;
                // The action reader is passed in rather than run here, which lets
                // OkViewAfterRecordedAction decide how its output is combined with the body's.
                ViewInfo<TabEnvironment, TabOutput, TabError, TabIdentityResult> bodyInfo =
                    new ViewInfo<TabEnvironment, TabOutput, TabError, TabIdentityResult>(
                        new Reader<TabEnvironment, Writer<TabOutput, FSharpResult<TabIdentityResult, TabError>>>(
                            new OkViewAfterRecordedAction(identity, body, tabBarView, actionReader)));
                // Running the reader immediately with the environment turns this function's result
                // into a writer instead of a deferred reader.
                return bodyInfo.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
