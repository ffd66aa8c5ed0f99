/*
 * Builds the phone number form's view as a chain of steps. Each step takes the view environment
 * and returns a Writer that pairs a Result with the ViewOutput written along the way. The binding
 * steps run two readers on one environment and join their values and outputs. The session steps
 * read the user session and require its version to reach a given one; when the session lags, they
 * write output that asks for it again. RenderView ends the chain: it finds this session's phone
 * number command, turns it into a CommandStatus and hands that to viewForStatus.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticationState = GarteNex.Mobile.App.Shared.Authentication.State;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using SessionViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using PhoneNumberRequest = GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request;
using PhoneNumberStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string>;
using PhoneNumberState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;

public static partial class ViewModule
{
    internal sealed partial class BindIdentityUnit<TContext, TModel, TSubModel, TError, TExternalMsg, TOperation, TResult>
    {
        /// <summary>
        /// Runs both steps on the same environment and pairs their values; both outputs are kept in
        /// order and the first error wins.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<Identity, Unit>, TError>> Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> environment)
        {
            // Both readers always run, even when the first fails, so the second step's output is
            // written in every case.
            var first = ma.Reader.Invoke(environment);
            var second = mb.Reader.Invoke(environment);
            var output = ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>.Append(first.Output, second.Output);
            // If both fail, the first error is kept and the second dropped. Only when both succeed
            // are the values paired, identity first.
            var value =
                first.Value.IsError ? FSharpResult<ValueTuple<Identity, Unit>, TError>.NewError(first.Value.ErrorValue)
                : second.Value.IsError ? FSharpResult<ValueTuple<Identity, Unit>, TError>.NewError(second.Value.ErrorValue)
                : FSharpResult<ValueTuple<Identity, Unit>, TError>.NewOk((first.Value.ResultValue, second.Value.ResultValue));
            return new Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<Identity, Unit>, TError>>(value, output);
        }
    }

    internal sealed partial class BindAuthenticationState<TContext, TModel, TSubModel, TError, TExternalMsg, TOperation, TResult>
    {
        /// <summary>
        /// Runs both steps on the same environment and pairs their values; both outputs are kept in
        /// order and the first error wins.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, TError>> Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> environment)
        {
            // As in BindIdentityUnit, mb runs even after ma fails; its value is the identity pair
            // placed beside the authentication state.
            var first = ma.Reader.Invoke(environment);
            var second = mb.Reader.Invoke(environment);
            var output = ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>.Append(first.Output, second.Output);
            var value =
                first.Value.IsError ? FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, TError>.NewError(first.Value.ErrorValue)
                : second.Value.IsError ? FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, TError>.NewError(second.Value.ErrorValue)
                : FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, TError>.NewOk((first.Value.ResultValue, second.Value.ResultValue));
            return new Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, TError>>(value, output);
        }
    }

    internal sealed partial class BindSessionKey<TContext, TModel, TSubModel, TExternalMsg, TOperation, TResult>
    {
        /// <summary>
        /// Asks for the session (ma), then reads the state (mb) and looks the session up in it. The
        /// outputs of both steps are kept in that order; the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>> Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> environment)
        {
            // Unlike the pair bindings, a failing ma returns at once and mb never runs.
            var told = ma.Reader.Invoke(environment);
            if (told.Value.IsError)
            {
                // Only ma's output travels with the error.
                return new Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>>(FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>.NewError(told.Value.ErrorValue), told.Output);
            }
            var read = mb.Reader.Invoke(environment);
            // ma's output comes before mb's.
            var output = ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>.Append(told.Output, read.Output);
            return new Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>>(
                read.Value.IsError
                    ? FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>.NewError(read.Value.ErrorValue)
                    : FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>.NewOk(EntityTargetModule.T.MobileUserSession.TStoredEntityTarget.EntityInfo__(key, read.Value.ResultValue)),
                output);
        }
    }

    /// <summary>
    /// Runs ma for its output, then mb for the session; the outputs are kept in that order and an
    /// error of ma skips mb.
    /// </summary>
    [Serializable]
    internal sealed class PhoneNumberThenSessionStep<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        /// <summary>
        /// Yields Unit only, so its output and any error are what matter to the chain.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma;

        /// <summary>
        /// The reader that yields the versioned session.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> mb;

        [DebuggerNonUserCode]
        internal PhoneNumberThenSessionStep(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // The continuation ignores ma's Unit value and runs mb on the same environment.
            return global::GarteNex.Mobile.App.ViewModule.Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
        }
    }

    /// <summary>
    /// Passes a session at or past expectedVersion as it is; an older one writes the pending output
    /// (which asks for the session again) and fails with NotSupported.
    /// </summary>
    [Serializable]
    internal sealed class PhoneNumberSessionVersionGuard<a, b, c, d, e, f> : FSharpFunc<VersionedSession, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        /// <summary>
        /// The lowest session version that counts as caught up.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// Written only when the session is older than expectedVersion.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output;

        [DebuggerNonUserCode]
        internal PhoneNumberSessionVersionGuard(Int64Version expectedVersion, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
        }

        /// <summary>
        /// Each session value produced by the version check's reader comes in here.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(VersionedSession item)
        {
            // Passes when expectedVersion <= the session's version. With expectedVersion 5, a
            // session at 5 or 6 passes and one at 4 fails.
            if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<Int64Version>(expectedVersion, item.Version))
            {
                // On success nothing is written, so the pending output is dropped.
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>(FSharpResult<VersionedSession, SessionViewError>.NewOk(item), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            }
            // The error carries null, and the pending output goes along with it.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>(FSharpResult<VersionedSession, SessionViewError>.NewError(SessionViewError.NewNotSupported(null)), output);
        }
    }

    /// <summary>
    /// Runs the reader for the session, then checks the session's version; the outputs are kept in
    /// that order and an error skips the check.
    /// </summary>
    [Serializable]
    internal sealed class PhoneNumberSessionVersionCheck<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        /// <summary>
        /// Same floor and pending output as the guard takes; both are handed to a new guard on each
        /// run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output;

        /// <summary>
        /// Yields the session the guard checks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal PhoneNumberSessionVersionCheck(Int64Version expectedVersion, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // A new guard is made for each session value, carrying expectedVersion and output
            // unchanged.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new PhoneNumberSessionVersionGuard<a, b, c, d, e, f>(expectedVersion, output).Invoke(value));
        }
    }

    internal sealed partial class PhoneNumberLastOkSessionAtVersion<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>
    {
        /// <summary>
        /// The version the session must reach.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// The environment of the run that created this value, taken from
        /// PhoneNumberSessionAtVersion's Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<AppState, TViewParameter, Identity, TSerializers, TAuthenticatedIdentity> environment;

        [DebuggerNonUserCode]
        internal PhoneNumberLastOkSessionAtVersion(Int64Version expectedVersion, ViewEnvironment<AppState, TViewParameter, Identity, TSerializers, TAuthenticatedIdentity> environment)
        {
            this.expectedVersion = expectedVersion;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the reader for the session entity and the output it wrote, then requires a session at
    /// or past expectedVersion; the outputs are kept in that order and an error skips the check.
    /// </summary>
    [Serializable]
    internal sealed class PhoneNumberSessionAtVersion<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// Yields the session entity info together with an output; both go on to the step run for
        /// each value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal PhoneNumberSessionAtVersion(Int64Version expectedVersion, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, SessionViewError>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // Each read result gets a new step holding expectedVersion and the same environment
            // the reader ran on.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new PhoneNumberLastOkSessionAtVersion<a, b, c, d, e, f>(expectedVersion, environment).Invoke(value));
        }
    }

    /// <summary>
    /// Yields status once the session step succeeds; the session itself is dropped and the output
    /// is kept.
    /// </summary>
    [Serializable]
    internal sealed class PhoneNumberStatusAfterSession<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, SessionViewError>>>
    {
        /// <summary>
        /// Returned unchanged once the session step succeeds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PhoneNumberStatus status;

        /// <summary>
        /// Any step that yields a versioned session, matching the version checks above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal PhoneNumberStatusAfterSession(PhoneNumberStatus status, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> reader)
        {
            this.status = status;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // Only the session step runs here; its value decides pass or fail and is otherwise
            // discarded.
            var session = reader.Reader.Invoke(environment);
            // An error of the session step is passed on; its output is kept in both cases.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, SessionViewError>>(
                session.Value.IsError ? FSharpResult<PhoneNumberStatus, SessionViewError>.NewError(session.Value.ErrorValue) : FSharpResult<PhoneNumberStatus, SessionViewError>.NewOk(status),
                session.Output);
        }
    }

    /// <summary>
    /// The status after a successful phone number command. Until the session has caught up with
    /// the version of the response (or while it cannot be read), the request still counts as being
    /// sent; the output that asks for the session is kept either way.
    /// </summary>
    [Serializable]
    internal sealed class PhoneNumberStatusAfterSuccess<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, g>>>
    {
        /// <summary>
        /// Supplies the request that is shown as still being sent when the session step fails.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PhoneNumberState commandState;

        /// <summary>
        /// Yields the status that the session check produced, or a session error.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal PhoneNumberStatusAfterSuccess(PhoneNumberState commandState, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, SessionViewError>>> reader)
        {
            this.commandState = commandState;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // Runs the session-aware status step on the same environment.
            var written = reader.Reader.Invoke(environment);
            // A session error becomes a Submit status for the same request, so the form keeps
            // showing the request as in flight instead of failing.
            var status = written.Value.IsError
                ? PhoneNumberStatus.NewSubmit(new SubmitCommandStatus<PhoneNumberRequest>(commandState.Request))
                : written.Value.ResultValue;
            // The result is always Ok, which is why the error type g is left open; the inner
            // step's output is written either way.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, g>>(FSharpResult<PhoneNumberStatus, g>.NewOk(status), written.Output);
        }
    }

    internal sealed partial class PhoneNumberStatusOfCommand<a, b, c, g, d, e, f>
    {
        /// <summary>
        /// The session whose command state is held; it is the same key used for the lookup in
        /// RenderView.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SessionKey session;

        /// <summary>
        /// Always ValueSome when RenderView builds this, since RenderView only does so after
        /// finding a command.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpValueOption<PhoneNumberState> commandStateOption;

        [DebuggerNonUserCode]
        internal PhoneNumberStatusOfCommand(SessionKey session, FSharpValueOption<PhoneNumberState> commandStateOption)
        {
            this.session = session;
            this.commandStateOption = commandStateOption;
        }
    }

    /// <summary>
    /// Builds the form from the authentication state and the identity: the status of this
    /// session's phone number command (a fresh input when it has none), shown by viewForStatus.
    /// The outputs of the steps are kept in order; an error ends the chain.
    /// </summary>
    [Serializable]
    internal sealed class RenderView<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>>
    {
        /// <summary>
        /// Passed with the environment to viewForStatus to make the final view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Yields the authentication state and, nested, the identity; its type matches what
        /// BindAuthenticationState produces.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, g>>> reader;

        [DebuggerNonUserCode]
        internal RenderView(ViewInfo.Builder builder, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, g>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // The input step runs first. On error, its output alone is returned and no status is
            // looked up.
            var input = reader.Reader.Invoke(environment);
            if (input.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(input.Value.ErrorValue), input.Output);
            }
            // Item1 is the authentication state; the identity sits in Item2.Item1.
            var authenticationState = input.Value.ResultValue.Item1;
            // The identity's session key picks this session's entry out of the per-session command
            // map.
            var session = input.Value.ResultValue.Item2.Item1.Session;
            // A missing entry means this session has no phone number command yet; a found one is
            // wrapped in ValueSome.
            var commandStateOption = authenticationState.EnterPhoneNumberCommands.TryGetValue(session, out var commandState)
                ? FSharpValueOption<PhoneNumberState>.NewValueSome(commandState)
                : FSharpValueOption<PhoneNumberState>.ValueNone;
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, g>> status;
            if (commandStateOption.IsNone)
            {
                // No command from this session yet: an empty form with no earlier attempt.
                var inputStatus = PhoneNumberStatus.NewInput(new InputCommandStatus<PhoneNumberRequest, string>(FSharpValueOption<InputCommandStatusAttempt<PhoneNumberRequest, string>>.ValueNone));
                // Empty output: nothing needs to be fetched for a form with no command.
                status = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<PhoneNumberStatus, g>>(FSharpResult<PhoneNumberStatus, g>.NewOk(inputStatus), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            }
            else
            {
                // Only reached with ValueSome, so the status step always has a command state to
                // work from; its reader runs on the same environment.
                status = new PhoneNumberStatusOfCommand<a, b, c, g, d, e, f>(session, commandStateOption).Invoke(null).ViewInfo.Reader.Invoke(environment);
            }
            // The input step's output comes first, then the status step's.
            var output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(input.Output, status.Output);
            // A status error ends here with both outputs and no view.
            if (status.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(status.Value.ErrorValue), output);
            }
            // viewForStatus gets the builder and the environment, then the status, and returns its
            // own Writer.
            var view = viewForStatus<a, b, c, g, d, e, f>(builder, environment).Invoke(status.Value.ResultValue);
            // The view result, Ok or error, is passed on as is; its output goes after the earlier
            // two.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(view.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, view.Output));
        }
    }
}
