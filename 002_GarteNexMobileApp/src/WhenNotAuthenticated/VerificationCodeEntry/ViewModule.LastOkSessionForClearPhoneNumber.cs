/*
 * Turns an entity's last successful session stamp into a view result, as an F# function object
 * over an (entity info, view output) pair. When a stamp exists, the session comes back as Ok with
 * no output. When it doesn't, the incoming output is emitted and the result is a NotSupported
 * error. Either branch is built as a ViewInfo wrapping a Reader, then wrapped again in a
 * VersionCheckReader with expectedVersion. The finished reader is run at once against the
 * environment member, so the returned Writer carries both the output and the result.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.T.MobileUserSession;
using static GarteNex.Shared.MobileUserSession;
using State = GarteNex.Mobile.App.Shared.State;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
    using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
    using SessionError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

    public static partial class ViewModule
    {
        internal sealed partial class RequireLastOkSession<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>
            : FSharpFunc<
                (EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>),
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>>
        {
            /// <summary>
            /// Invoke is the F# application of this function; the tuple's first item is the entity,
            /// and the second is the output, which is only emitted on the missing-session path.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>> Invoke(
                (EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>) input)
            {
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>> output = input.Item2;
                EntityInfo<string, VersionedSession> entity = input.Item1;
                // LastOk is a value option of a stamp; only its presence or absence decides which
                // branch is built below.
                FSharpValueOption<Stamp<VersionedSession>> lastOk = entity.LastOk;

                ViewInfo<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, SessionError, VersionedSession> sessionView;

                if (lastOk.IsSome)
                {
                    // The stamp wraps the versioned session, so Item.Item unwraps the option and
                    // then the stamp.
                    VersionedSession session = lastOk.Item.Item;
                    // Pairing Ok with the empty output monoid means a found session adds nothing
                    // to the accumulated view output.
                    var found = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>(
                        FSharpResult<VersionedSession, SessionError>.NewOk(session),
                        Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>>());
                    sessionView = new ViewInfo<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, SessionError, VersionedSession>(
                        new Reader<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>>(
                            new ReturnSessionState<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>(found)));
                }
                else
                {
                    // The F# unit value is represented as null in .NET, so this Writer holds unit
                    // as its value and the caller's output as the only thing it writes.
                    var told = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, Unit>(null, output);
                    // Lifting the told unit into Ok keeps the same output, so this step cannot
                    // fail and only contributes output.
                    var toldOk = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<Unit, SessionError>>(
                        FSharpResult<Unit, SessionError>.NewOk(told.Value),
                        told.Output);
                    var tellView = new ViewInfo<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, SessionError, Unit>(
                        new Reader<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<Unit, SessionError>>>(
                            new ReturnUnit<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>(toldOk)));

                    // NotSupported is built with a null payload; its Writer uses the empty output,
                    // so the caller's output on this path comes only from the tell step and is not
                    // written twice.
                    SessionError notSupportedError = SessionError.NewNotSupported(null);
                    var notSupported = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>(
                        FSharpResult<VersionedSession, SessionError>.NewError(notSupportedError),
                        Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>>());
                    var failView = new ViewInfo<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, SessionError, VersionedSession>(
                        new Reader<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>>(
                            new ReturnSessionStateAgain<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>(notSupported)));

                    // The tell view, which carries the caller's output, is passed ahead of the
                    // fail view that yields the NotSupported error.
                    sessionView = new ViewInfo<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, SessionError, VersionedSession>(
                        new Reader<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>>(
                            new SequenceThenSessionState<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>(tellView.ViewInfo, failView.ViewInfo)));
                }

                // Both branches end up here, wrapped with expectedVersion and the original output
                // in VersionCheckReader, so the found-session path passes through the same wrapper
                // as the failing one.
                var checkedView = new ViewInfo<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, SessionError, VersionedSession>(
                    new Reader<ViewEnvironment<State, TEnv1, Identity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TAppValue, TAppExtra>>, FSharpResult<VersionedSession, SessionError>>>(
                        new VersionCheckReader<TEnv1, TEnv2, TEnv3, TOutput, TAppValue, TAppExtra>(expectedVersion, output, sessionView.ViewInfo)));

                // Nothing is deferred: the reader is applied to the environment member right away,
                // and its Writer is the function's result.
                return checkedView.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
