/*
 * Turns an entity's last successful session, plus the view output gathered so far, into a finished
 * Writer that holds either that session or an error, after a version check. Invoke chooses one of
 * two sub-views. When the entity has a LastOk value, the sub-view returns it with empty output.
 * Otherwise it joins a reader that writes the incoming output with a reader that yields a
 * NotSupported error, using PhoneNumberThenSessionStep. Either sub-view is then wrapped by
 * PhoneNumberSessionVersionCheck and run at once against environment, so the caller gets a Writer
 * rather than a deferred view.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using AppState = GarteNex.Mobile.App.Shared.State;
using AppIdentity = GarteNex.Mobile.App.Shared.Identity;
using AppEntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using SessionViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;


namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry
{
    public static partial class ViewModule
    {
        internal sealed partial class PhoneNumberLastOkSessionAtVersion<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>
            : FSharpFunc<
                ValueTuple<
                    EntityInfo<string, VersionedSession>,
                    ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>>,
                Writer<
                    ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                    FSharpResult<VersionedSession, SessionViewError>>>
        {
            /// <summary>
            /// Builds the chosen view, wraps it in the version check and runs it. expectedVersion
            /// and environment are neither parameters nor locals of Invoke, so every call uses the
            /// same two values for any entity passed in.
            /// </summary>
            public override Writer<
                ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                FSharpResult<VersionedSession, SessionViewError>> Invoke(
                ValueTuple<
                    EntityInfo<string, VersionedSession>,
                    ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>> entityAndOutput)
            {
                // Item2 is the ViewOutput that arrives with the entity. Item1 is the entity
                // record, and its LastOk alone decides which branch builds sessionView.
                var okOutput = entityAndOutput.Item2;
                var entityInfo = entityAndOutput.Item1;

                // sessionView is declared without a value, and each branch of the if assigns it,
                // so C# definite assignment holds by the time it is read below.
                ViewInfo<
                    ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                    ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                    SessionViewError,
                    VersionedSession> sessionView;

                // LastOk is an F# option. Some takes the shortcut that returns the stored session,
                // and None takes the else branch that builds a NotSupported result.
                var lastOk = entityInfo.LastOk;
                if (lastOk.IsSome)
                {
                    // The session is read from the Item of the option's payload, not from the
                    // payload itself. Its version is not looked at here and is left to
                    // PhoneNumberSessionVersionCheck.
                    var session = lastOk.Item.Item;
                    // The result is Ok with Monoid.Empty as output, so this branch adds nothing to
                    // the output log and okOutput is not written by it.
                    var sessionWriter = new Writer<
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        FSharpResult<VersionedSession, SessionViewError>>(
                        FSharpResult<VersionedSession, SessionViewError>.NewOk(session),
                        Monoid.Empty<ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>>());
                    // ReturnSession is built from the ready writer, which gives the Reader shape
                    // that ViewInfo needs. This fixes the result before any environment is
                    // supplied.
                    sessionView = new ViewInfo<
                        ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        SessionViewError,
                        VersionedSession>(
                        new Reader<
                            ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                            Writer<
                                ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                                FSharpResult<VersionedSession, SessionViewError>>>(
                            new ReturnSession<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>(sessionWriter)));
                }
                else
                {
                    // null is how the F# unit value is represented in .NET, so this writer carries
                    // no real value, only okOutput as its output.
                    var unitWriter = new Writer<
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        Unit>(null, okOutput);
                    // The unit writer is lifted into an Ok result with the same output, so it fits
                    // the view shape that PhoneNumberThenSessionStep expects.
                    var outputWriter = new Writer<
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        FSharpResult<Unit, SessionViewError>>(
                        FSharpResult<Unit, SessionViewError>.NewOk(unitWriter.Value),
                        unitWriter.Output);
                    // outputView has result type Unit, unlike sessionView. For that reason it
                    // cannot be assigned to sessionView directly and is only used as one input to
                    // the combined step.
                    var outputView = new ViewInfo<
                        ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        SessionViewError,
                        Unit>(
                        new Reader<
                            ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                            Writer<
                                ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                                FSharpResult<Unit, SessionViewError>>>(
                            new ReturnUnit<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>(outputWriter)));

                    // NotSupported is built with a null payload. This is the error that the
                    // no-LastOk path reports in place of a session.
                    var notSupported = SessionViewError.NewNotSupported(null);
                    // The output here is Monoid.Empty, so in this branch okOutput reaches the
                    // output only through outputWriter and not through the error writer as well.
                    var errorWriter = new Writer<
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        FSharpResult<VersionedSession, SessionViewError>>(
                        FSharpResult<VersionedSession, SessionViewError>.NewError(notSupported),
                        Monoid.Empty<ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>>());
                    // ReturnSessionResult wraps the error writer as a view over VersionedSession.
                    // Its types then match sessionView, even though the result it holds is always
                    // an Error.
                    var errorView = new ViewInfo<
                        ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        SessionViewError,
                        VersionedSession>(
                        new Reader<
                            ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                            Writer<
                                ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                                FSharpResult<VersionedSession, SessionViewError>>>(
                            new ReturnSessionResult<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>(errorWriter)));

                    // The raw Reader values are taken out of each ViewInfo because
                    // PhoneNumberThenSessionStep is constructed from readers, not from views.
                    var outputReader = outputView.ViewInfo;
                    var errorReader = errorView.ViewInfo;
                    // PhoneNumberThenSessionStep gets the output reader and the not-supported reader as one view. The
                    // result type stays VersionedSession, so the version check below needs no
                    // special case for this branch.
                    sessionView = new ViewInfo<
                        ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                        ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                        SessionViewError,
                        VersionedSession>(
                        new Reader<
                            ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                            Writer<
                                ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                                FSharpResult<VersionedSession, SessionViewError>>>(
                            new PhoneNumberThenSessionStep<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>(outputReader, errorReader)));
                }

                // As with the branch readers, the version check is built from the bare Reader
                // inside sessionView rather than from the ViewInfo wrapper.
                var sessionReader = sessionView.ViewInfo;
                // Both branches end in sessionView, so the check built from expectedVersion wraps
                // the session result whether it came from LastOk or from the not-supported path.
                // okOutput is handed to PhoneNumberSessionVersionCheck here as well as being kept in the else branch.
                var versionCheckedView = new ViewInfo<
                    ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                    ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                    SessionViewError,
                    VersionedSession>(
                    new Reader<
                        ViewEnvironment<AppState, TViewParameter, AppIdentity, TSerializers, TAuthenticatedIdentity>,
                        Writer<
                            ViewOutput<AppEntityTarget, TOutputParameter, GarteNex.Mobile.App.Shared.AppViewOutputValue<TFirstKey, TSecondKey>>,
                            FSharpResult<VersionedSession, SessionViewError>>>(
                        new PhoneNumberSessionVersionCheck<TViewParameter, TSerializers, TAuthenticatedIdentity, TOutputParameter, TFirstKey, TSecondKey>(expectedVersion, okOutput, sessionReader)));

                // Only the outermost reader is run; the branch readers are reached through it by
                // PhoneNumberSessionVersionCheck and PhoneNumberThenSessionStep.
                var reader = versionCheckedView.ViewInfo;
                // Invoking with environment evaluates the chain now and returns its Writer. The
                // Writer pairs the accumulated ViewOutput with either the session or a
                // SessionViewError.
                return reader.Reader.Invoke(environment);
            }
        }
    }
}
