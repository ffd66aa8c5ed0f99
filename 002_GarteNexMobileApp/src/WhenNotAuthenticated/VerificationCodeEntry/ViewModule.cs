/*
 * Builds the steps of a view computation for the verification-code entry screen. Each class is a
 * function from a ViewEnvironment, which carries the app state and an Identity, to a Writer that
 * pairs accumulated ViewOutput with an FSharpResult. Lifting steps wrap a plain read from the
 * environment in Ok with empty output. Constant steps return a prepared Writer whatever the
 * environment holds. The pairing steps run two steps on the same environment, append their outputs
 * first-then-second and keep the first error. The session lookup short-circuits on its first
 * step's error, then reads the state and builds an EntityInfo from a stored key.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex;
using GarteNex.Mobile;
using GarteNex.Platform;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;
using GarteNex.Mobile.App.WhenNotAuthenticated;
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticationState = GarteNex.Mobile.App.Shared.Authentication.State;

#nullable enable
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry {
    public static partial class ViewModule {
        internal sealed partial class VerificationIdentityStep<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identity, g>>>
        {
            /// <summary>
            /// Turns a plain Identity read into the Writer-Result form. The value is wrapped in Ok
            /// and given an empty output, so this step never fails and never adds output of its
            /// own.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identity, g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) {
                Identity action = this.ma.Reader.Invoke(environment);
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identity, g>>(FSharpResult<Identity, g>.NewOk(action), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            }
        }

        /// <summary>
        /// Constant step that ignores the environment and returns the Writer it was built with.
        /// Every call yields the same output and result, which lets a fixed result such as Unit be
        /// combined with environment-dependent steps.
        /// </summary>
        [Serializable]
        internal sealed class ReturnVerificationHeaderWriter<T0, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, T0, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>>>
        {
            /// <summary>
            /// The Writer returned by every Invoke. It is set once in the constructor and never
            /// changed afterwards.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>> @output;

            [DebuggerNonUserCode]
            internal ReturnVerificationHeaderWriter(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>> output) {
                this.@output = output;
            }

            /// <summary>
            /// The environment argument is deliberately unused, because this step's result does not
            /// depend on it.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>> Invoke(ViewEnvironment<AppState, T0, Identity, b, c> _arg1) {
                return this.@output;
            }
        }

        /// <summary>
        /// Pairs an Identity-producing step with a Unit-producing step into one step whose value is
        /// (Identity, Unit). The error type g is shared by both steps, so either step's error can
        /// become the pair's error.
        /// </summary>
        [Serializable]
        internal sealed class VerificationIdentityAndHeader<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(Identity, Unit), g>>>
        {
            /// <summary>
            /// Step whose Ok value becomes the first element of the pair. Its error takes
            /// precedence over the second step's error.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identity, g>>> ma;

            /// <summary>
            /// Step whose Ok value becomes the second element of the pair. It still runs and
            /// contributes output when the first step fails.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>>> mb;

            [DebuggerNonUserCode]
            internal VerificationIdentityAndHeader(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identity, g>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, g>>> mb) {
                this.ma = ma;
                this.mb = mb;
            }

            /// <summary>
            /// Runs both steps on the same environment and pairs their values; both outputs are kept
            /// in order and the first error wins.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(Identity, Unit), g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) {
                // Both steps are invoked before either result is inspected, so there is no
                // short-circuit. The second step's output is collected even when the first step
                // has already failed.
                var first = this.ma.Reader.Invoke(environment);
                var second = this.mb.Reader.Invoke(environment);
                // The first step's output comes before the second's, so anything emitted in order
                // appears in the same order the steps are declared.
                var output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(first.Output, second.Output);
                // For example, if first gives Error e1 and second gives Error e2, the result is
                // Error e1. If first gives Ok id and second gives Ok (), the result is Ok (id,
                // ()). In both cases the Writer carries the appended output.
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(Identity, Unit), g>>(
                    first.Value.IsError ? FSharpResult<(Identity, Unit), g>.NewError(first.Value.ErrorValue)
                    : second.Value.IsError ? FSharpResult<(Identity, Unit), g>.NewError(second.Value.ErrorValue)
                    : FSharpResult<(Identity, Unit), g>.NewOk((first.Value.ResultValue, second.Value.ResultValue)),
                    output);
            }
        }

        /// <summary>
        /// Adds an AuthenticationState in front of the (Identity, Unit) pair built by
        /// VerificationIdentityAndHeader. Success therefore nests as (auth, (id, ())), and callers
        /// must unpack it in that shape.
        /// </summary>
        [Serializable]
        internal sealed class VerificationAuthenticationWithIdentityAndHeader<a, b, c, g, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(AuthenticationState, (Identity, Unit)), g>>>
        {
            /// <summary>
            /// Step producing the AuthenticationState. Its error wins over any error from the
            /// paired step.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AuthenticationState, g>>> ma;

            /// <summary>
            /// Step producing the inner (Identity, Unit) pair, typically a
            /// VerificationIdentityAndHeader given its matching Reader type.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(Identity, Unit), g>>> mb;

            [DebuggerNonUserCode]
            internal VerificationAuthenticationWithIdentityAndHeader(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AuthenticationState, g>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(Identity, Unit), g>>> mb) {
                this.ma = ma;
                this.mb = mb;
            }

            /// <summary>
            /// Runs both steps on the same environment and pairs their values; both outputs are kept
            /// in order and the first error wins.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(AuthenticationState, (Identity, Unit)), g>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) {
                // As in the inner pairing, both steps run unconditionally.
                // VerificationSessionLookup differs here: it stops before its second step when the
                // first one fails.
                var first = this.ma.Reader.Invoke(environment);
                var second = this.mb.Reader.Invoke(environment);
                var output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(first.Output, second.Output);
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(AuthenticationState, (Identity, Unit)), g>>(
                    first.Value.IsError ? FSharpResult<(AuthenticationState, (Identity, Unit)), g>.NewError(first.Value.ErrorValue)
                    : second.Value.IsError ? FSharpResult<(AuthenticationState, (Identity, Unit)), g>.NewError(second.Value.ErrorValue)
                    : FSharpResult<(AuthenticationState, (Identity, Unit)), g>.NewOk((first.Value.ResultValue, second.Value.ResultValue)),
                    output);
            }
        }

        /// <summary>
        /// Constant step like ReturnVerificationHeaderWriter, but its error type is fixed to
        /// ViewError&lt;object, object, object, object, Unit&gt;. That error type matches the first
        /// step that VerificationSessionLookup expects.
        /// </summary>
        [Serializable]
        internal sealed class ReturnSessionTargetWriter<T0, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, T0, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// The prepared Writer returned on every call. It is assigned once in the constructor.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> @output;

            [DebuggerNonUserCode]
            internal ReturnSessionTargetWriter(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> output) {
                this.@output = output;
            }

            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<AppState, T0, Identity, b, c> _arg1) {
                return this.@output;
            }
        }

        /// <summary>
        /// Projects the app state out of the environment. It is the plain read that
        /// VerificationStateStep lifts into the Writer-Result form.
        /// </summary>
        [Serializable]
        internal sealed class VerificationStateOfEnvironment<a, b, c> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, AppState>
        {
            [DebuggerNonUserCode]
            internal VerificationStateOfEnvironment() {
            }

            /// <summary>
            /// Returns the environment's State as it is held, with no copy or validation.
            /// </summary>
            public override AppState Invoke(ViewEnvironment<AppState, a, Identity, b, c> viewEnvironment) {
                return viewEnvironment.State;
            }

            /// <summary>
            /// One shared instance per combination of type arguments. The class has no fields, so a
            /// single object can serve every caller.
            /// </summary>
            internal static readonly ViewModule.VerificationStateOfEnvironment<a, b, c> dmm = new ViewModule.VerificationStateOfEnvironment<a, b, c>();
        }

        /// <summary>
        /// Lifts a plain AppState read into a Writer with Ok and empty output. This gives the
        /// session lookup a state step with the same shape as its other steps.
        /// </summary>
        [Serializable]
        internal sealed class VerificationStateStep<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, AppState> ma;

            [DebuggerNonUserCode]
            internal VerificationStateStep(Reader<ViewEnvironment<AppState, a, Identity, b, c>, AppState> ma) {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) {
                // Reads the state through the held Reader. Nothing here can produce an error, so
                // the Result is always Ok.
                AppState action = this.ma.Reader.Invoke(environment);
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>>(FSharpResult<AppState, ViewError<object, object, object, object, Unit>>.NewOk(action), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            }
        }

        /// <summary>
        /// Looks up the mobile user session for a fixed key. The first step produces only Unit and
        /// output, and the state step supplies the AppState from which the EntityInfo is built.
        /// </summary>
        [Serializable]
        internal sealed class VerificationSessionLookup<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// Session key combined with the state to build the EntityInfo. It is fixed at
            /// construction, so each instance looks up exactly one session.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public GarteNex.Shared.MobileUserSession.Key key;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>>> mb;

            [DebuggerNonUserCode]
            internal VerificationSessionLookup(GarteNex.Shared.MobileUserSession.Key key, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma, Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>>> mb) {
                this.key = key;
                this.ma = ma;
                this.mb = mb;
            }

            /// <summary>
            /// Asks for the session (ma), then reads the state (mb) and looks the session up in it.
            /// The outputs of both steps are kept in that order; the first error ends the lookup.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<AppState, a, Identity, b, c> environment) {
                // Runs the first step before touching the state, so any output it emits comes
                // ahead of the state step's output.
                var told = this.ma.Reader.Invoke(environment);
                // When the first step fails, the lookup returns its error with only its own
                // output. The state step is never invoked, and no EntityInfo is built.
                if (told.Value.IsError) {
                    return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>>(FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>.NewError(told.Value.ErrorValue), told.Output);
                }
                // Reached only after the first step succeeded. Its Unit value is discarded, and
                // only its output is carried forward.
                var read = this.mb.Reader.Invoke(environment);
                // Output order is the first step's output, then the state step's output, matching
                // the order in which the steps ran.
                var output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(told.Output, read.Output);
                // On success, EntityInfo__ receives the stored key and the AppState read by the
                // state step. For example, a key k with state s gives Ok(EntityInfo__(k, s))
                // together with the appended output. An error from the state step is passed
                // through unchanged.
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>>(
                    read.Value.IsError
                        ? FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>.NewError(read.Value.ErrorValue)
                        : FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>.NewOk(EntityTargetModule.T.MobileUserSession.TStoredEntityTarget.EntityInfo__(this.key, read.Value.ResultValue)),
                    output);
            }
        }

        [Serializable]
        internal sealed partial class ListenVerificationSession<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// Step producing the session's EntityInfo or a ViewError. Its Reader type matches
            /// VerificationSessionLookup's Invoke, and the class pairs that result with a
            /// ViewOutput.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>>> ma;

            /// <summary>
            /// Only stores the step; nothing runs until the function is invoked with an
            /// environment.
            /// </summary>
            [DebuggerNonUserCode]
            internal ListenVerificationSession(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<object, object, object, object, Unit>>>> ma) {
                this.ma = ma;
            }
        }
    }
}
