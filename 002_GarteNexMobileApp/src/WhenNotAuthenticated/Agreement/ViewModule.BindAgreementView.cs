/*
 * Builds the terms-and-conditions agreement screen for a session that is not yet authenticated.
 * AgreementViewReader runs a reader on the environment to get the authentication state and
 * identity. On error it stops, keeping that error and the reader's output. Otherwise it hands the
 * pair to BindAgreementView and appends both outputs. BindAgreementView looks up the session's
 * agreement command and turns it into a command status: an empty input status when the session has
 * no command, or the result of AgreementStatusOfCommand when it has one. AgreementViewOfStatus
 * then turns that status into the view, run on the environment captured at construction.
 */
using System;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using GarteNex.Shared;
using static GarteNex.Shared.MobileUserSession;
using static GarteNex.Platform.Mvu.ViewInfo;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AgreeToTermsAndConditionsCommand = GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand;
namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ViewModule {
    /// <summary>
    /// Function object from the (authentication state, (identity, unit)) pair to the view writer;
    /// it captures builder and environment so that the later stages run on the environment that
    /// AgreementViewReader received.
    /// </summary>
    [Serializable]
    internal sealed class BindAgreementView<a, b, c, g, d, e, f> : FSharpFunc<ValueTuple<Shared.Authentication.State, ValueTuple<Identity, Unit>>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>> {
        /// <summary>
        /// Passed on unchanged to AgreementViewOfStatus, which builds the final view.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;
        /// <summary>
        /// The one value the composed view reader is run with at the end of Invoke.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewEnvironment<Shared.State, a, Identity, b, c> environment;

        [System.Diagnostics.DebuggerNonUserCode]
        internal BindAgreementView(ViewInfo.Builder builder, ViewEnvironment<Shared.State, a, Identity, b, c> environment) {
            this.builder = builder;
            this.environment = environment;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>> Invoke(ValueTuple<Shared.Authentication.State, ValueTuple<Identity, Unit>> input) {
            var state = input.Item1;
            var identity = input.Item2.Item1;
            // The identity's session is the key for the command lookup, and the same key is handed
            // to AgreementStatusOfCommand.
            var sessionKey = identity.Session;

            // The TryGetValue result is wrapped in a value option, so the branch below tests a
            // single value: a missing key gives ValueNone and selects the input branch.
            var agreementCommand = state.AgreeToTermsAndConditionsCommands.TryGetValue(sessionKey, out var commandState)
                ? FSharpValueOption<CommandState<AgreeToTermsAndConditionsCommand.Request, string, AgreeToTermsAndConditionsCommand.Response>>.NewValueSome(commandState)
                : FSharpValueOption<CommandState<AgreeToTermsAndConditionsCommand.Request, string, AgreeToTermsAndConditionsCommand.Response>>.ValueNone;

            ViewInfo<ViewEnvironment<Shared.State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<AgreeToTermsAndConditionsCommand.Request, string>> commandStatus;
            // With no command for this session, the status is an input status whose attempt is
            // ValueNone.
            if (agreementCommand.IsNone) {
                var inputStatus = CommandStatus<AgreeToTermsAndConditionsCommand.Request, string>.NewInput(
                    new InputCommandStatus<AgreeToTermsAndConditionsCommand.Request, string>(
                        FSharpValueOption<InputCommandStatusAttempt<AgreeToTermsAndConditionsCommand.Request, string>>.ValueNone));
                // The writer holds Ok with that status and empty output, so this branch adds
                // nothing to the output appended later.
                var writer = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<AgreeToTermsAndConditionsCommand.Request, string>, g>>(
                    FSharpResult<CommandStatus<AgreeToTermsAndConditionsCommand.Request, string>, g>.NewOk(inputStatus),
                    Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
                // The fixed writer is wrapped in a Reader, so this branch yields the same ViewInfo
                // shape as the AgreementStatusOfCommand branch.
                commandStatus = new ViewInfo<ViewEnvironment<Shared.State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<AgreeToTermsAndConditionsCommand.Request, string>>(
                    new Reader<ViewEnvironment<Shared.State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<AgreeToTermsAndConditionsCommand.Request, string>, g>>>(
                        new ReturnAgreementStatusWriter<a, b, c, g, d, e, f>(writer)));
            } else {
                // An existing request is turned into its status by AgreementStatusOfCommand, keyed by the same session
                // key; the null argument is the unit value for the call.
                commandStatus = new AgreementStatusOfCommand<a, b, c, g, d, e, f>(sessionKey, agreementCommand).Invoke(null);
            }

            // The final view is built from the command status by AgreementViewOfStatus, so the status must be
            // settled first on both branches.
            var view = new ViewInfo<ViewEnvironment<Shared.State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View>(
                new Reader<ViewEnvironment<Shared.State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>>(
                    new AgreementViewOfStatus<a, b, c, g, d, e, f>(builder, commandStatus.ViewInfo)));
            // Runs the composed reader once on the captured environment, giving either Ok with the
            // view or the error, plus the collected output.
            return view.ViewInfo.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// Reader-level wrapper that first gets the state and identity from its own reader, then defers
    /// to BindAgreementView for the screen.
    /// </summary>
    [Serializable]
    internal sealed class AgreementViewReader<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<Shared.State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>> {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;
        /// <summary>
        /// Yields Ok with the state-identity pair, or an error that ends the view early.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<Shared.State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<Shared.Authentication.State, ValueTuple<Identity, Unit>>, g>>> reader;

        [System.Diagnostics.DebuggerNonUserCode]
        internal AgreementViewReader(ViewInfo.Builder builder, Reader<ViewEnvironment<Shared.State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<Shared.Authentication.State, ValueTuple<Identity, Unit>>, g>>> reader) {
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// Reads the state and identity, then builds the screen from them on the same environment;
        /// the outputs of both runs are kept in that order and an error skips the screen.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>> Invoke(ViewEnvironment<Shared.State, a, Identity, b, c> environment) {
            var input = reader.Reader.Invoke(environment);
            // On error, the reader's output is still returned, so anything it wrote is not lost.
            if (input.Value.IsError) {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(input.Value.ErrorValue), input.Output);
            }
            // ResultValue is read only after the IsError check has ruled out an error.
            var view = new BindAgreementView<a, b, c, g, d, e, f>(builder, environment).Invoke(input.Value.ResultValue);
            // Append puts the reader's output first and the view's output second.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(view.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(input.Output, view.Output));
        }
    }
}
