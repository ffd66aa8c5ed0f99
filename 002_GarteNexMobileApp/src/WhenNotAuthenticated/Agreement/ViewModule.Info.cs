/*
 * Builds the terms page view: info reads the authentication state and the identity from the
 * environment, adds a step that writes only a header title, and merges the three sources before
 * handing them to AgreementViewReader. Most nested classes are steps that take the same
 * ViewEnvironment and return a Writer pairing a result with the ViewOutput they produced. Where a
 * step chains others directly, it runs the first and, on error, stops there with that step's
 * output; otherwise it runs the next and appends the outputs in order. The session steps look up
 * the mobile user session and pass it through version guards. The status steps turn the agreement
 * command state into an AgreementStatus and then a View, marking the app pending while a request
 * is being sent.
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
using AgreementRequest = GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request;
using AgreementStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>;
using AgreementState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement;

public static partial class ViewModule
{
    /// <summary>
    /// The terms page: the authentication state and the identity are read, the app title is shown
    /// in the header, and the page is built from this session's agreement command.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View> info<a, b, c, d, e, f, g>()
    {
        // The same builder instance merges the sources below and is passed on to
        // AgreementViewReader.
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
        // Reads only the authentication part of the app state, so the page receives that slice
        // rather than the whole AppState.
        var authenticationState = ViewInfo.ofReader<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, AuthenticationState>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, AuthenticationState>(
                FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, AuthenticationState>.FromConverter(environment => environment.State.Authentication)));
        // Reads the identity, the third type argument of ViewEnvironment, which info fixes to
        // Identity just as it fixes the state to AppState.
        var identity = ViewInfo.ofReader<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, Identity>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Identity>(
                FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Identity>.FromConverter(environment => environment.Identity)));

        // Only the header title differs from the empty output.
        var emptyHeader = GarteNex.Mobile.App.Shared.Header.OutputModule.empty;
        // Back is copied from the empty header, and the title is set to the fixed string shown in
        // the page header, wrapped as a present value option.
        var header = new GarteNex.Mobile.App.Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("112Georgia")));
        var emptyValue = AppViewOutputValue.empty<e, f>();
        // Every field except the header is copied from the empty value, so the pending flag,
        // navigation item, actions, notification token update, unread messages and toasts all stay
        // at their empty values.
        var value = new AppViewOutputValue<e, f>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
        // Starts from the empty ViewOutput of the monoid, the same starting point that
        // AgreementStateStep and AgreementViewOfStatus use.
        var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
        // Only Value is replaced; expiration, entity targets, connectivity issues and redirect
        // stay empty, so this output contributes nothing but the header.
        var output = new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);
        // The step succeeds with unit, which is passed from C# as Ok(null) because F# represents
        // unit as null, and it writes the header output.
        var headerWriter = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>>(FSharpResult<Unit, g>.NewOk(null), output);
        // The fixed writer is wrapped as a view with a unit result, so that it can be merged with
        // the two readers below.
        var headerView = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, Unit>(ReturnWritten<a, b, c, d, e, f, FSharpResult<Unit, g>>(headerWriter));

        // The inner merge pairs the identity with the header step, and the outer merge puts the
        // authentication state in front of that pair.
        var input = builder.MergeSources(authenticationState, builder.MergeSources(identity, headerView));
        // AgreementViewReader receives the builder and the merged input's underlying reader; the
        // View and any error of type g come from its result.
        return new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View>(
            new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>>(
                new AgreementViewReader<a, b, c, g, d, e, f>(builder, input.ViewInfo)));
    }

    /// <summary>
    /// Reads the app state of the environment.
    /// </summary>
    [Serializable]
    internal sealed class AgreementStateOfEnvironment<a, b, c> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, AppState>
    {
        /// <summary>
        /// dng is the one shared instance; the class holds no fields, so one object can serve every
        /// call.
        /// </summary>
        internal static readonly AgreementStateOfEnvironment<a, b, c> dng = new AgreementStateOfEnvironment<a, b, c>();

        [DebuggerNonUserCode]
        internal AgreementStateOfEnvironment()
        {
        }

        /// <summary>
        /// Returns the whole app state, not just the authentication slice that info reads.
        /// </summary>
        public override AppState Invoke(ViewEnvironment<AppState, a, Identity, b, c> viewEnvironment) => viewEnvironment.State;
    }

    /// <summary>
    /// A step that yields the state read by ma, writes nothing and never fails.
    /// </summary>
    [Serializable]
    internal sealed class AgreementStateStep<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, AppState> ma;

        [DebuggerNonUserCode]
        internal AgreementStateStep(Reader<ViewEnvironment<AppState, a, Identity, b, c>, AppState> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Wraps the state in Ok with an empty output so that it can be chained with steps that do
        /// write and can fail; SessionViewError is only the declared error type here.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) =>
            new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, SessionViewError>>(
                FSharpResult<AppState, SessionViewError>.NewOk(ma.Reader.Invoke(environment)),
                Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
    }

    /// <summary>
    /// Asks for the session (ma), then reads the state (mb) and looks the session up in it. The
    /// outputs of both steps are kept in that order; the first error ends the lookup.
    /// </summary>
    [Serializable]
    internal sealed class AgreementSessionLookup<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SessionKey key;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, SessionViewError>>> mb;

        [DebuggerNonUserCode]
        internal AgreementSessionLookup(SessionKey key, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, SessionViewError>>> mb)
        {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            var told = ma.Reader.Invoke(environment);
            // On failure, mb is not run and ma's output is returned unchanged, so nothing ma wrote
            // is lost.
            if (told.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>>(FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>.NewError(told.Value.ErrorValue), told.Output);
            }
            var read = mb.Reader.Invoke(environment);
            // ma's output comes first; this combined output is also returned when mb fails, so an
            // error from mb still carries both outputs.
            var output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(told.Output, read.Output);
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, VersionedSession>, SessionViewError>>(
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
    internal sealed class AgreementThenSessionStep<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> mb;

        [DebuggerNonUserCode]
        internal AgreementThenSessionStep(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // Both readers get the same environment, and the lambda ignores ma's unit result, so
            // mb depends only on ma succeeding.
            return global::GarteNex.Mobile.App.ViewModule.Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
        }
    }

    /// <summary>
    /// Runs ma, then mb, both for their output; an error of ma skips mb.
    /// </summary>
    [Serializable]
    internal sealed class AgreementThenUnitStep<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> mb;

        [DebuggerNonUserCode]
        internal AgreementThenUnitStep(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // The same chaining as AgreementThenSessionStep, but with a unit result, for joining
            // two steps that only write output.
            return global::GarteNex.Mobile.App.ViewModule.Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
        }
    }

    /// <summary>
    /// Runs ma and, when it succeeds, yields item in place of its unit; the output is kept.
    /// </summary>
    [Serializable]
    internal sealed class AgreementSessionAfterCheck<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public VersionedSession item;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma;

        [DebuggerNonUserCode]
        internal AgreementSessionAfterCheck(VersionedSession item, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, SessionViewError>>> ma)
        {
            this.item = item;
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // ma's output is passed through as it is on both branches, and only the result
            // changes; for example, if ma fails with error X the step yields X and item is never
            // returned.
            var written = ma.Reader.Invoke(environment);
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>(
                written.Value.IsError ? FSharpResult<VersionedSession, SessionViewError>.NewError(written.Value.ErrorValue) : FSharpResult<VersionedSession, SessionViewError>.NewOk(item),
                written.Output);
        }
    }

    internal sealed partial class VersionGuard<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>> output;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<AppState, TEnvA, Identity, TEnvB, TEnvC> environment;

        /// <summary>
        /// VersionGuardView builds a new guard on each run, capturing its own expected version and
        /// output together with that run's environment.
        /// </summary>
        [DebuggerNonUserCode]
        internal VersionGuard(Int64Version expectedVersion, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>> output, ViewEnvironment<AppState, TEnvA, Identity, TEnvB, TEnvC> environment)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.environment = environment;
        }
    }

    internal sealed partial class VersionGuardView<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult>
    {
        /// <summary>
        /// Runs the reader for the session, then checks the session's version on the same
        /// environment; the outputs are kept in that order and an error skips the check.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, TEnvA, Identity, TEnvB, TEnvC> environment)
        {
            // The guard is created inside the continuation so that it captures this run's
            // environment, and it receives the session value produced by reader.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new VersionGuard<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult>(expectedVersion, output, environment).Invoke(value));
        }
    }

    /// <summary>
    /// Runs the reader for the session entity and the output it wrote, then requires a session at
    /// or past expectedVersion; the outputs are kept in that order and an error skips the check.
    /// </summary>
    [Serializable]
    internal sealed class AgreementSessionAtVersion<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal AgreementSessionAtVersion(Int64Version expectedVersion, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, SessionViewError>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // Unlike VersionGuardView, no fixed output is captured here; the output travels inside
            // the tuple that reader yields.
            return global::GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), value => new EntityVersionGuard<a, b, c, d, e, f>(expectedVersion, environment).Invoke(value));
        }
    }

    /// <summary>
    /// Yields status once the session step succeeds; the session itself is dropped and the output
    /// is kept.
    /// </summary>
    [Serializable]
    internal sealed class AgreementStatusAfterSession<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, SessionViewError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AgreementStatus status;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal AgreementStatusAfterSession(AgreementStatus status, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, SessionViewError>>> reader)
        {
            this.status = status;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, SessionViewError>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            // The session value only gates the result, and on error its SessionViewError and
            // output are passed through, so a caller can put a status of its own in place of the
            // error.
            var session = reader.Reader.Invoke(environment);
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, SessionViewError>>(
                session.Value.IsError ? FSharpResult<AgreementStatus, SessionViewError>.NewError(session.Value.ErrorValue) : FSharpResult<AgreementStatus, SessionViewError>.NewOk(status),
                session.Output);
        }
    }

    /// <summary>
    /// The status after a successful agreement. Until the session has caught up with the version
    /// of the response (or while it cannot be read), the request still counts as being sent; the
    /// output that asks for the session is kept either way.
    /// </summary>
    [Serializable]
    internal sealed class AgreementStatusAfterSuccess<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AgreementState commandState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, SessionViewError>>> reader;

        [DebuggerNonUserCode]
        internal AgreementStatusAfterSuccess(AgreementState commandState, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, SessionViewError>>> reader)
        {
            this.commandState = commandState;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            var written = reader.Reader.Invoke(environment);
            // Any reader error becomes a Submit status for the same request, so this step never
            // fails and its error type can be the page's g; for example, a failing reader yields
            // Ok(Submit(commandState.Request)).
            var status = written.Value.IsError
                ? AgreementStatus.NewSubmit(new SubmitCommandStatus<AgreementRequest>(commandState.Request))
                : written.Value.ResultValue;
            // The reader's output is kept on both branches, so whatever it wrote still reaches the
            // page even when its error is dropped.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>(FSharpResult<AgreementStatus, g>.NewOk(status), written.Output);
        }
    }

    internal sealed partial class AgreementStatusOfCommand<a, b, c, g, d, e, f>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SessionKey session;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpValueOption<AgreementState> commandStateOption;

        [DebuggerNonUserCode]
        internal AgreementStatusOfCommand(SessionKey session, FSharpValueOption<AgreementState> commandStateOption)
        {
            this.session = session;
            this.commandStateOption = commandStateOption;
        }
    }

    /// <summary>
    /// A step that yields the given status writer whatever the environment.
    /// </summary>
    [Serializable]
    internal sealed class ReturnAgreementStatusWriter<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>> writer;

        [DebuggerNonUserCode]
        internal ReturnAgreementStatusWriter(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>> writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// The environment is ignored, and the same writer, result and output included, is returned
        /// on every call.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) => writer;
    }

    /// <summary>
    /// The page of a status: a request being sent marks the app as pending.
    /// </summary>
    [Serializable]
    internal sealed class AgreementViewOfStatus<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>> reader;

        [DebuggerNonUserCode]
        internal AgreementViewOfStatus(ViewInfo.Builder builder, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment)
        {
            var written = reader.Reader.Invoke(environment);
            // An error becomes the page's error together with the reader's output, and no pending
            // flag is added.
            if (written.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewError(written.Value.ErrorValue), written.Output);
            }
            var status = written.Value.ResultValue;
            var output = written.Output;
            // Only a Submit status adds the pending output; for example, a successful or failed
            // command renders with the reader's output alone.
            if (status.IsSubmit)
            {
                var empty = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
                // Everything is empty except a value with IsPending set to true, so appending it
                // adds only the pending flag.
                var pending = new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(empty.Expiration, empty.EntityTargets, empty.ConnectivityIssues, empty.RedirectLocation, AppViewOutputValue.ofIsPending<e, f>(true));
                // Appended after the reader's output, so the reader's output stays first.
                output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(output, pending);
            }
            // The View wraps the status as it is, so the page sees the Submit case and every other
            // case directly.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, g>>(FSharpResult<View, g>.NewOk(new View(status)), output);
        }
    }
}
