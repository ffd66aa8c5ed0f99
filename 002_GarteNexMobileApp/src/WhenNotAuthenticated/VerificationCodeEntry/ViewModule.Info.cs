/*
 * Builds the view for the verification-code screen as a reader over the view environment, which
 * yields either a View for the given phone number or the first error met, together with all view
 * output written up to that point. It first reads the authentication state, the identity and a
 * fixed header. Then, for each of the session's clear, new code and verify commands, it looks up
 * the command's state, runs a status reader, appends that reader's output and stops on an error.
 * The nested classes wrap readers so that a command's status can depend on the session reaching a
 * given version, while the output of every step is kept in order.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticationState = GarteNex.Mobile.App.Shared.Authentication.State;
using PhoneNumber = GarteNex.Shared.PhoneNumber;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using SessionEntity = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;
using SessionViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using ClearRequest = GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request;
using ClearStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>;
using ClearState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>;
using RefreshRequest = GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request;
using RefreshStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>;
using RefreshState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>;
using VerifyRequest = GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request;
using VerifyStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>;
using VerifyState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

public static partial class ViewModule
{
    /// <summary>
    /// The code form for phoneNumber: the authentication state and the identity are read, the app
    /// title is shown in the header, and the status of this session's clear, new code and verify
    /// commands is worked out (a fresh input for a command the session has not sent). A command
    /// being sent marks the app as pending.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View> info<a, b, c, d, e, f, g>(PhoneNumber phoneNumber)
    {
        // Passed to the renderers of the new code and verify statuses further down.
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
        // Lifts a plain read of State.Authentication into a view step so that it can be paired
        // with the other steps.
        var authenticationState = ViewInfo.ofReader<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, AuthenticationState>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, AuthenticationState>(FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, AuthenticationState>.FromConverter(environment => environment.State.Authentication)));
        // The identity is read through VerificationIdentityStep, which keeps the plain reader of
        // environment.Identity in its ma field.
        var identity = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, Identity>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identity, g>>>(
                new VerificationIdentityStep<a, b, c, g, d, e, f>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Identity>(FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Identity>.FromConverter(environment => environment.Identity)))));

        // Only the header title differs from the empty output.
        var emptyHeader = GarteNex.Mobile.App.Shared.Header.OutputModule.empty;
        // Back is copied from the empty header, so the title literal is the only change.
        var header = new GarteNex.Mobile.App.Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("112Georgia")));
        var emptyValue = AppViewOutputValue.empty<e, f>();
        // Every field except the header is copied from the empty value, so appending this output
        // to others changes only the header.
        var value = new AppViewOutputValue<e, f>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
        var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
        // Likewise, only Value differs from the empty output, so the header is the only thing this
        // step contributes.
        var headerOutput = new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);
        // The header step ignores the environment and always succeeds with no value and
        // headerOutput.
        var headerView = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, Unit>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>>>(
                new ReturnVerificationHeaderWriter<a, b, c, g, d, e, f>(new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>>(FSharpResult<Unit, g>.NewOk(null), headerOutput))));

        // The identity and the header are paired first, and input then pairs the authentication
        // state with that pair, giving (state, (identity, ())).
        var identityAndHeader = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, (Identity, Unit)>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(Identity, Unit), g>>>(
                new VerificationIdentityAndHeader<a, b, c, g, d, e, f>(identity.ViewInfo, headerView.ViewInfo)));
        var input = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, (AuthenticationState, (Identity, Unit))>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(AuthenticationState, (Identity, Unit)), g>>>(
                new VerificationAuthenticationWithIdentityAndHeader<a, b, c, g, d, e, f>(authenticationState.ViewInfo, identityAndHeader.ViewInfo)));

        // Everything below runs each time the reader is invoked, so the command lookups always
        // reflect the current state.
        return ViewInfo.Generate<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View>(environment =>
        {
            // An error here returns at once, with read.Output as the only output.
            var read = input.ViewInfo.Reader.Invoke(environment);
            if (read.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(read.Value.ErrorValue), read.Output);
            }
            var state = read.Value.ResultValue.Item1;
            // Item2.Item1 is the Identity; its Session is the key for all three command lookups
            // below.
            var session = read.Value.ResultValue.Item2.Item1.Session;
            var output = read.Output;

            // Clearing the phone number.
            var clearOption = state.ClearPhoneNumberCommands.TryGetValue(session, out var clearState)
                ? FSharpValueOption<ClearState>.NewValueSome(clearState)
                : FSharpValueOption<ClearState>.ValueNone;
            // A fresh input status with no attempt and empty output, used when the session has no
            // clear command in the state.
            var clearInput = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ClearStatus, g>>(
                FSharpResult<ClearStatus, g>.NewOk(ClearStatus.NewInput(new InputCommandStatus<ClearRequest, string>(FSharpValueOption<InputCommandStatusAttempt<ClearRequest, string>>.ValueNone))),
                Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            // When a clear command state exists, ViewInfoThunk builds its status reader from the
            // session and that state, and it is called with null as its only argument.
            var clear = (clearOption.IsNone
                ? ViewInfo.Generate<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, ClearStatus>(_ => clearInput)
                : new ViewInfoThunk<a, b, c, g, d, e, f>(session, clearOption).Invoke(null)).ViewInfo.Reader.Invoke(environment);
            // The output is appended before the error check, so an error return still carries what
            // the clear step wrote.
            output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, clear.Output);
            if (clear.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(clear.Value.ErrorValue), output);
            }
            // A clear that is still being sent marks the whole screen as pending. The only field
            // that differs from the empty output is the IsPending value.
            if (clear.Value.ResultValue.IsSubmit)
            {
                output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, AppViewOutputValue.ofIsPending<e, f>(true)));
            }

            // Asking for a new code.
            var refreshOption = state.RefreshVerificationTokenCommands.TryGetValue(session, out var refreshState)
                ? FSharpValueOption<RefreshState>.NewValueSome(refreshState)
                : FSharpValueOption<RefreshState>.ValueNone;
            // The same default as clearInput, applied to the new code command.
            var refreshInput = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<RefreshStatus, g>>(
                FSharpResult<RefreshStatus, g>.NewOk(RefreshStatus.NewInput(new InputCommandStatus<RefreshRequest, string>(FSharpValueOption<InputCommandStatusAttempt<RefreshRequest, string>>.ValueNone))),
                Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            // With no entry, ConstStatusResultFunc returns refreshInput whatever the environment
            // is. Otherwise, ViewInfoFactory builds the status reader from the session and its
            // command state.
            var refresh = (refreshOption.IsNone
                ? new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, RefreshStatus>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<RefreshStatus, g>>>(new ConstStatusResultFunc<a, b, c, g, d, e, f>(refreshInput)))
                : new ViewInfoFactory<a, b, c, g, d, e, f>(session, refreshOption).Invoke(null)).ViewInfo.Reader.Invoke(environment);
            output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, refresh.Output);
            if (refresh.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(refresh.Value.ErrorValue), output);
            }
            // Unlike clear, the new code status is passed on to ViewStatusFunc, and its result
            // goes into the View. For example, with no refresh entry the status is Input with no
            // attempt and the output is unchanged, so that plain input is what gets rendered.
            var refreshView = new ViewStatusFunc<a, b, c, g, d, e, f>(builder, environment).Invoke(refresh.Value.ResultValue);
            output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, refreshView.Output);
            if (refreshView.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(refreshView.Value.ErrorValue), output);
            }

            // Checking the code.
            var verifyOption = state.VerifyCommands.TryGetValue(session, out var verifyState)
                ? FSharpValueOption<VerifyState>.NewValueSome(verifyState)
                : FSharpValueOption<VerifyState>.ValueNone;
            // The same default once more, applied to the verify command.
            var verifyInput = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>(
                FSharpResult<VerifyStatus, g>.NewOk(VerifyStatus.NewInput(new InputCommandStatus<VerifyRequest, string>(FSharpValueOption<InputCommandStatusAttempt<VerifyRequest, string>>.ValueNone))),
                Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            // With no entry, ConstantStatusWriter returns verifyInput. Otherwise,
            // VerifyStatusOfCommand builds the reader from the session and its verify state.
            var verify = (verifyOption.IsNone
                ? new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>>(new ConstantStatusWriter<a, b, c, g, d, e, f>(verifyInput)))
                : new VerifyStatusOfCommand<a, b, c, g, d, e, f>(session, verifyOption).Invoke(null)).ViewInfo.Reader.Invoke(environment);
            output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, verify.Output);
            if (verify.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(verify.Value.ErrorValue), output);
            }
            // Rendered in the same way as the new code status, with the builder and environment of
            // this invocation.
            var verifyView = new RenderStatus<a, b, c, g, d, e, f>(builder, environment).Invoke(verify.Value.ResultValue);
            output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, verifyView.Output);
            if (verifyView.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(verifyView.Value.ErrorValue), output);
            }

            // The View takes the raw clear status but the rendered new code and verify results.
            // The output holds, in order: input, clear, the pending marker if any, refresh, the
            // rendered refresh, verify and the rendered verify.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(
                FSharpResult<View, g>.NewOk(new View(phoneNumber, clear.Value.ResultValue, refreshView.Value.ResultValue, verifyView.Value.ResultValue)),
                output);
        });
    }

    internal sealed partial class VerificationIdentityStep<a, b, c, g, d, e, f>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Identity> ma;

        [DebuggerNonUserCode]
        internal VerificationIdentityStep(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Identity> ma)
        {
            this.ma = ma;
        }
    }

    internal sealed partial class RequireLastOkSession<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment;

        [DebuggerNonUserCode]
        internal RequireLastOkSession(Int64Version expectedVersion, ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // A new instance is built for each session value that SessionWithExpectedVersion
            // checks.
            this.expectedVersion = expectedVersion;
            this.environment = environment;
        }
    }

    internal sealed partial class VersionCheckReader<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>
    {
        /// <summary>
        /// Runs the reader for the session, then checks the session's version on the same
        /// environment; the outputs are kept in that order and an error skips the check.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState> environment)
        {
            // A new VersionCheck is built for each value, and it also receives this reader's
            // output field, unlike the sibling readers, which pass only the version and the
            // environment.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new VersionCheck<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>(expectedVersion, output, environment).Invoke(value));
        }
    }

    internal sealed partial class SessionWithExpectedVersion<TArg1, TArg2, TArg3, TOutput, TLevelOutput, TAppOutput>
    {
        /// <summary>
        /// Runs the reader for the session entity and the output it wrote, then requires a session
        /// at or past expectedVersion; the outputs are kept in that order and an error skips the
        /// check.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, TArg1, Identity, TArg2, TArg3> environment)
        {
            // A fresh RequireLastOkSession receives the expected version and the environment for
            // each session value.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new RequireLastOkSession<TArg1, TArg2, TArg3, TOutput, TLevelOutput, TAppOutput>(expectedVersion, environment).Invoke(value));
        }
    }

    internal sealed partial class ExpectedVersionReader<a, b, c, d, e, f>
    {
        /// <summary>
        /// Runs the reader for the session entity and the output it wrote, then requires a session
        /// at or past expectedVersion; the outputs are kept in that order and an error skips the
        /// check.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // Same shape as SessionWithExpectedVersion, but it delegates the check to
            // NewCodeLastOkSessionAtVersion.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new NewCodeLastOkSessionAtVersion<a, b, c, d, e, f>(expectedVersion, environment).Invoke(value));
        }
    }

    internal sealed partial class ReadSessionState<T0, T1, T2, T3, T4, T5>
    {
        /// <summary>
        /// Runs the reader for the session entity and the output it wrote, then requires a session
        /// at or past expectedVersion; the outputs are kept in that order and an error skips the
        /// check.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> environment)
        {
            // Same shape again, but it delegates the check to EntityVersionCheck.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new EntityVersionCheck<T0, T1, T2, T3, T4, T5>(expectedVersion, environment).Invoke(value));
        }
    }

    internal sealed partial class StatusFromCommandState<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>
    {
        /// <summary>
        /// The status after a successful clearing of the phone number. Until the session has caught up
        /// with the version of the response (or while it cannot be read), the request still counts as
        /// being sent; the output that asks for the session is kept either way.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> Invoke(ViewEnvironment<AppState, TArg1, Identity, TArg2, TArg3> environment)
        {
            // The session-dependent status read. Its error is not propagated, because TError and
            // the reader's error need not match.
            var written = reader.Reader.Invoke(environment);
            // For example, if the session cannot be read, the status becomes Submit with the
            // original clear request, which makes info mark the screen as pending. Otherwise the
            // reader's status is passed through as Ok; both branches add empty output.
            var step = written.Value.IsError
                ? new ConstantWriter2<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>(new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>(FSharpResult<ClearStatus, TError>.NewOk(ClearStatus.NewSubmit(new SubmitCommandStatus<ClearRequest>(commandState.Request))), Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>>())).Invoke(environment)
                : new ConstantWriter1<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>(new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>(FSharpResult<ClearStatus, TError>.NewOk(written.Value.ResultValue), Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>>())).Invoke(environment);
            // written.Output comes first, so the output that asks for the session survives even
            // when the read failed.
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>(step.Value, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>.Append(written.Output, step.Output));
        }
    }

    internal sealed partial class CommandStateReader<a, b, c, g, d, e, f>
    {
        /// <summary>
        /// The status after a successful request for a new code. Until the session has caught up with
        /// the version of the response (or while it cannot be read), the request still counts as being
        /// sent; the output that asks for the session is kept either way.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<RefreshStatus, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // The session-dependent read for the new code request; its error is absorbed below
            // rather than returned.
            var written = reader.Reader.Invoke(environment);
            // A failed read turns into Submit with commandState.Request, so the new code is still
            // shown as being sent. A successful read passes its status on unchanged.
            var step = written.Value.IsError
                ? new ReturnWriter2<a, b, c, g, d, e, f>(new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<RefreshStatus, g>>(FSharpResult<RefreshStatus, g>.NewOk(RefreshStatus.NewSubmit(new SubmitCommandStatus<RefreshRequest>(commandState.Request))), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>())).Invoke(environment)
                : new ReturnWriter1<a, b, c, g, d, e, f>(new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<RefreshStatus, g>>(FSharpResult<RefreshStatus, g>.NewOk(written.Value.ResultValue), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>())).Invoke(environment);
            // The read's output is kept ahead of the step's empty output in both cases.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<RefreshStatus, g>>(step.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(written.Output, step.Output));
        }
    }

    internal sealed partial class CommandStateStatus<T0, T1, T2, TError, T3, T4, T5>
    {
        /// <summary>
        /// The status after a successful check of the code. Until the session has caught up with the
        /// version of the response (or while it cannot be read), the request still counts as being
        /// sent; the output that asks for the session is kept either way.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>, FSharpResult<VerifyStatus, TError>> Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> environment)
        {
            // The session-dependent read for the verify request; its error is absorbed below
            // rather than returned.
            var written = reader.Reader.Invoke(environment);
            // A failed read gives Submit with the verify request. A successful read keeps its
            // status; neither branch adds output.
            var step = written.Value.IsError
                ? new ReturnStatusWriter2<T0, T1, T2, TError, T3, T4, T5>(new Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>, FSharpResult<VerifyStatus, TError>>(FSharpResult<VerifyStatus, TError>.NewOk(VerifyStatus.NewSubmit(new SubmitCommandStatus<VerifyRequest>(commandState.Request))), Monoid.Empty<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>>())).Invoke(environment)
                : new ReturnStatusWriter1<T0, T1, T2, TError, T3, T4, T5>(new Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>, FSharpResult<VerifyStatus, TError>>(FSharpResult<VerifyStatus, TError>.NewOk(written.Value.ResultValue), Monoid.Empty<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>>())).Invoke(environment);
            // Keeps the read's output so that the request for the session stays in place while the
            // check is still being sent.
            return new Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>, FSharpResult<VerifyStatus, TError>>(step.Value, ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>.Append(written.Output, step.Output));
        }
    }

    internal sealed partial class SequenceThenSessionState<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
    {
        /// <summary>
        /// Runs ma for its output, then mb for the session; the outputs are kept in that order and
        /// an error of ma skips mb.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // mb does not receive ma's value, since the underscore discards it, so ma matters only
            // for its output and for a possible error.
            return global::GarteNex.Mobile.App.ViewModule.Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
        }
    }

    internal sealed partial class CombineReaders<a, b, c, d, e, f>
    {
        /// <summary>
        /// Runs ma, then mb, both for their output; an error of ma skips mb.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // The Unit result comes from mb; ma contributes only its output, or an error that
            // stops the run before mb.
            return global::GarteNex.Mobile.App.ViewModule.Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
        }
    }
}
