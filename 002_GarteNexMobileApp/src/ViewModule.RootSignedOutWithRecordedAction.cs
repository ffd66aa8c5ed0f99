/*
 * Turns an optional view action into the writer that one view step returns. When an action is
 * present, it goes into an otherwise empty app output value, so the step records it in its output.
 * When absent, the output is just Monoid.Empty. Either way the Unit-valued step is wrapped as a
 * ViewInfo, and its reader is passed, with valueViewInfo and dij, to
 * AppRecordedActionStepThenSignedOutAsError, which produces the nested result type. That combined
 * reader is run at once against environment, so callers get a finished writer rather than a
 * deferred reader.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AppRecordActionThenSignedOutView
        : FSharpFunc<FSharpValueOption<Actions.View>,
              Platform.Domain.Writer<
                  Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<
                      Actions.View,
                      Platform.Domain.MVOption<Platform.Domain.Never>>>,
                  FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>,
                      ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                      Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// This override is the FSharpFunc application, so F# code applying this function value to
        /// a ValueOption lands here. In the return type, the outer FSharpResult carries a ViewError
        /// on failure, and the inner FSharpResult separates the Identified OkView from ErrorView.
        /// </summary>
        public override Platform.Domain.Writer<
    Platform.Mvu.ViewOutput<
        Shared.EntityTarget, Shared.Location,
        Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
    FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>,
            ErrorView>,
        Platform.Mvu.ViewError<
            Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>,
            Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>
        Invoke(
            FSharpValueOption<Actions.View> viewOption
        )
        {
            // Declared outside the block but assigned only inside it, from resultInfo.ViewInfo,
            // and invoked after the block closes.
            Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                Shared.Identity, DateTimeOffset,
                Shared.AppViewEnvironmentValue<Unit>>,
            Platform.Domain.Writer<
                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                    Shared.Location,
                    Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
                FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity,
                        OkView>,
                    ErrorView>,
                    Platform.Mvu.ViewError<
                        Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>,
                        Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> reader;

            {
                // The final step, whose value is the inner Result of Identified OkView or
                // ErrorView; only its ViewInfo reader leaves the block.
                Platform.Mvu.ViewInfo<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                        Shared.Identity, DateTimeOffset,
                        Shared.AppViewEnvironmentValue<Unit>>,
                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                    Shared.Location,
                    Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
                Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                    Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit, Unit>,
                FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>
                resultInfo;

                // input, pending and selected are successive aliases of viewOption.
                // FSharpValueOption is a struct, so each is a copy, and only selected is tested
                // below.
                var input = viewOption;
                var pending = input;
                // The Unit-valued step built by either branch. Its error type is the same
                // ViewError as resultInfo's, so its reader can be handed on below without
                // conversion.
                Platform.Mvu.ViewInfo<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                    Shared.Identity, DateTimeOffset,
                    Shared.AppViewEnvironmentValue<Unit>>,
                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                    Shared.Location,
                    Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
                Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                    Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit, Unit>,
                Unit> actionInfo;

                var selected = pending;
                Actions.View someView;
                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                    Shared.Location,
                    Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>
                    output;
                // Becomes the empty app output value with only its action slot replaced.
                Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>> outputValue;
                Actions.View action;

                Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>> emptyValue;
                Actions.View chosenView;
                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                    Shared.Location,
                    Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>
                    emptyOutput;
                // Lifts the plain Unit writer into a Result-valued writer. It is only ever built
                // with Ok, so this step never reports a ViewError itself.
                Platform.Domain.Writer<
                    Platform.Mvu.ViewOutput<Shared.EntityTarget,
                        Shared.Location,
                        Shared.AppViewOutputValue<Actions.View,
                            Platform.Domain.MVOption<Platform.Domain.Never>>>,
                    FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                        Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit,
                        Unit>>> okWriter;

                // Pairs Unit with the built output; its Value and Output are then copied into
                // okWriter.
                Platform.Domain.Writer<
                    Platform.Mvu.ViewOutput<Shared.EntityTarget,
                        Shared.Location,
                        Shared.AppViewOutputValue<Actions.View,
                            Platform.Domain.MVOption<Platform.Domain.Never>>>, Unit> unitWriter;

                // Assigned in both branches of the test below; definite assignment requires that
                // before it is copied into actionInfo.
                Platform.Mvu.ViewInfo<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                    Shared.Identity, DateTimeOffset,
                    Shared.AppViewEnvironmentValue<Unit>>,
                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                    Shared.Location,
                    Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
                Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                    Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit, Unit>,
                Unit> builtInfo;

                // Example: Invoke(ValueNone) yields a step with value Ok () and output
                // Monoid.Empty, while Invoke(ValueSome v) yields Ok () with an output whose action
                // slot holds v and whose other slots are the empty defaults.
                if (selected.IsNone)
                {
                    // Unit is represented as null in compiled F#, so NewOk(null) is Ok (). The
                    // Writer constructor takes the value first and the output second.
                    var emptyWriter = new Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                            Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
                        FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                            Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit,
                            Unit>>>(
                        FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                            Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>,
                            Unit, Unit>>.NewOk(null),
                        Platform.Domain.Monoid
                            .Empty<
                                Platform.Mvu.ViewOutput<Shared.EntityTarget,
                                    Shared.Location,
                                    Shared.AppViewOutputValue<Actions.View,
                                        Platform.Domain.MVOption<
                                            Platform.Domain.Never>>>>());
                    // ConstantUnitWriter receives the prebuilt writer, and the Reader wraps it,
                    // giving this branch the same ViewInfo type as the action branch.
                    builtInfo =
                        new Platform.Mvu.ViewInfo<
                            Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity,
                                DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>,
                            Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                                Shared.AppViewOutputValue<Actions.View,
                                    Platform.Domain.MVOption<Platform.Domain.Never>>>,
                            Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                                Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit,
                                Unit>, Unit>(
                            new Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                                Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>,
                                Platform.Domain.Writer<
                                    Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                                        Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<
                                            Platform.Domain.Never>>>, FSharpResult<Unit, Platform.Mvu.ViewError<
                                    Platform.Mvu.EntityStatusView<Unit>,
                                    Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>,
                                    Unit, Unit>>>>(
                                new ViewModule.ConstantUnitWriter(emptyWriter)));
                }
                else
                {
                    // Value is read only after IsNone was false; on ValueNone this property
                    // throws.
                    someView = selected.Value;
                    action = someView;

                    // Starting from AppViewOutputValue.empty keeps every slot except the action at
                    // its default. If that type gains a slot, both this copy and the positional
                    // constructor below must change together.
                    emptyValue = Shared.AppViewOutputValue.empty<Actions.View,
                        Platform.Domain.MVOption<Platform.Domain.Never>>();
                    // Copied out so they can fill the first three positional slots of the
                    // constructor below.
                    var isPending = emptyValue.IsPending;
                    var navigationItem = emptyValue.NavigationItem;
                    var header = emptyValue.HeaderOutput;
                    chosenView = action;
                    // Arguments are positional: pending, navigation item, header output, the
                    // action wrapped as MVOption of ValueSome, then token update, unread messages
                    // and toasts. Swapping two slots of the same type would still compile.
                    outputValue = new Shared.AppViewOutputValue<Actions.View,
                            Platform.Domain.MVOption<Platform.Domain.Never>>(
                        isPending, navigationItem, header, Platform.Domain.MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(chosenView)),
                        emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
                    // The same copy-from-empty pattern applies to ViewOutput. Expiration, entity
                    // targets, connectivity issues and redirect location come from the empty
                    // output, and only the value slot receives outputValue.
                    emptyOutput = Platform.Domain.Monoid
                        .Empty<
                            Platform.Mvu.ViewOutput<Shared.EntityTarget,
                                Shared.Location,
                                Shared.AppViewOutputValue<Actions.View,
                                    Platform.Domain.MVOption<
                                        Platform.Domain.Never>>>>();
                    // Argument order is positional here too; outputValue must stay last.
                    output = new Platform.Mvu.ViewOutput<Shared.EntityTarget,
                        Shared.Location,
                        Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>(
                        emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, outputValue);
                    // The null here is the Unit value, not a missing writer; output is the second
                    // argument.
                    unitWriter = new Platform.Domain.Writer<
                        Platform.Mvu.ViewOutput<Shared.EntityTarget,
                            Shared.Location,
                            Shared.AppViewOutputValue<Actions.View,
                                Platform.Domain.MVOption<
                                    Platform.Domain.Never>>>, Unit>(null,
                        output);
                    // Ok wraps unitWriter.Value, which is Unit, and unitWriter.Output passes
                    // through unchanged, so the recorded action reaches the output channel.
                    okWriter = new Platform.Domain.Writer<Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                            Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<Platform.Domain.Never>>>,
                        FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                            Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit,
                            Unit>>>(
                        FSharpResult<Unit, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                            Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>,
                            Unit, Unit>>.NewOk(unitWriter.Value), unitWriter.Output);
                    // ConstantRecordedActionUnitWriter receives okWriter as ConstantUnitWriter
                    // receives the empty writer, so both branches end with a ViewInfo of the same
                    // type.
                    builtInfo =
                        new Platform.Mvu.ViewInfo<
                            Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity,
                                DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>,
                            Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                                Shared.AppViewOutputValue<Actions.View,
                                    Platform.Domain.MVOption<Platform.Domain.Never>>>,
                            Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                                Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit,
                                Unit>, Unit>(
                            new Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                                Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>,
                                Platform.Domain.Writer<
                                    Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                                        Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<
                                            Platform.Domain.Never>>>, FSharpResult<Unit, Platform.Mvu.ViewError<
                                    Platform.Mvu.EntityStatusView<Unit>,
                                    Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>,
                                    Unit, Unit>>>>(
                                new ViewModule.ConstantRecordedActionUnitWriter(okWriter)));
                }

                // The branch result is unwrapped to its reader so it can be passed as a
                // constructor argument.
                actionInfo = builtInfo;
                Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                        Shared.Identity, DateTimeOffset,
                        Shared.AppViewEnvironmentValue<Unit>>,
                    Platform.Domain.Writer<
                        Platform.Mvu.ViewOutput<Shared.EntityTarget,
                            Shared.Location,
                            Shared.AppViewOutputValue<Actions.View,
                                Platform.Domain.MVOption<Platform.Domain.Never>>>,
                        FSharpResult<Unit,
                            Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                                Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>,
                                Unit, Unit>>>>
                    actionReader = actionInfo.ViewInfo;
                // AppRecordedActionStepThenSignedOutAsError receives valueViewInfo, dij and the
                // action reader. Its reader yields the nested Result in place of the step's Unit,
                // under the same ViewError type.
                resultInfo = new Platform.Mvu.ViewInfo<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                        Shared.Identity, DateTimeOffset,
                        Shared.AppViewEnvironmentValue<Unit>>,
                    Platform.Mvu.ViewOutput<Shared.EntityTarget,
                        Shared.Location, Shared.AppViewOutputValue<Actions.View,
                            Platform.Domain.MVOption<
                                Platform.Domain.Never>>>,
                    Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                        Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>, Unit, Unit>,
                    FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Platform.Domain.Reader<Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location,
                            Shared.Identity, DateTimeOffset,
                            Shared.AppViewEnvironmentValue<Unit>>,
                        Platform.Domain.Writer<
                            Platform.Mvu.ViewOutput<Shared.EntityTarget, Shared.Location,
                                Shared.AppViewOutputValue<Actions.View, Platform.Domain.MVOption<
                                        Platform.Domain.Never>>>,
                            FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity,
                                    OkView>,
                                ErrorView>,
                                Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>,
                                    Platform.Mvu.EntityStatusView<string>, Platform.Mvu.EntityStatusView<string>,
                                    Unit, Unit>>>>(new ViewModule.AppRecordedActionStepThenSignedOutAsError(valueViewInfo, dij, actionReader)));
                // Only the reader escapes the block; all the intermediate locals go out of scope
                // here.
                reader = resultInfo.ViewInfo;
            }

            // The reader is run immediately against environment, and the writer it returns is the
            // function's result. Nothing built in this method is stored, so every call to Invoke
            // rebuilds the steps and runs them again.
            return reader.Reader.Invoke(environment);
        }
    }
}
