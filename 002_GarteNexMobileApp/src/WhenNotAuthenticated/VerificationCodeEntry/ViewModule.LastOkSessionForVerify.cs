/*
 * Turns an entity's last successfully stamped versioned session state into a view computation,
 * then passes it through a version check and evaluates it at once. Invoke takes the entity info
 * paired with the output gathered so far. When LastOk holds a stamp, its item becomes an Ok
 * result. When it does not, a two-step computation first re-emits the incoming output under a unit
 * result and then yields a NotSupported error. Either computation goes to VersionCheckReader
 * together with the expected version and the incoming output. The reader is then applied to the
 * stored environment, so the Writer returned is already evaluated.
 */
using Microsoft.FSharp.Core;
using global::GarteNex.Platform.Domain;
using global::GarteNex.Platform.Mvu;
using global::GarteNex.Mobile.App.Shared;
using global::GarteNex.T.MobileUserSession;
using static global::GarteNex.Shared.MobileUserSession;
using State = global::GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry {
    /// <summary>
    /// Verification Code Entry For Log In — MVU view module.
    /// </summary>
    public static partial class ViewModule {
        internal sealed partial class EntityVersionCheck<a, b, c, d, e, f> : FSharpFunc<(EntityInfo<string, Versioned<Int64Version, State<Unit, Token>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> {
            /// <summary>
            /// Item1 of the argument tuple is the entity info and Item2 is the output accumulated
            /// by earlier steps; the result pairs an output with either the session state or a
            /// ViewError.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>> Invoke((EntityInfo<string, Versioned<Int64Version, State<Unit, Token>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>) _arg) {
                Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> viewInfo8;
                ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>> viewInfo9;
                // The incoming output is used in two places: it becomes the output of the unit
                // step when no OK state exists, and it is always passed to VersionCheckReader.
                ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output3 = _arg.Item2;
                EntityInfo<string, Versioned<Int64Version, State<Unit, Token>>> entityInfo = _arg.Item1;
                // Only the last OK stamp is read here; no other part of the entity info affects
                // which branch is taken.
                FSharpValueOption<Stamp<Versioned<Int64Version, State<Unit, Token>>>> lastOk = entityInfo.LastOk;
                Stamp<Versioned<Int64Version, State<Unit, Token>>> stamp;
                Versioned<Int64Version, State<Unit, Token>> item;
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>> v;
                ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>> exprView;
                // A stamp is present, so its versioned state is returned directly as a successful
                // result.
                if (lastOk.IsSome) {
                    stamp = lastOk.Value;
                    item = stamp.Item;
                    // The Writer's output is Monoid.Empty, so this step adds no output of its own;
                    // the incoming output reaches the result only through VersionCheckReader.
                    v = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>(FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>.NewOk(item), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
                    // ReturnSessionState1 wraps the prebuilt Writer, so the stamped item is fixed
                    // now rather than looked up from the environment later.
                    exprView = new ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>>(new Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>(new ViewModule.ReturnSessionState1<a, b, c, d, e, f>(v)));
                } else {
                    ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Unit> viewInfo7;
                    // The unit step's output is taken from a temporary Writer built around the
                    // incoming output, so it equals that output; NewOk(null) is the unit value,
                    // since F# represents unit as null.
                    Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> returnA = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(FSharpResult<Unit, ViewError<object, object, object, object, Unit>>.NewOk(null), new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, Unit>((Unit)null, output3).Output);
                    // ReturnUnit1 lifts the prebuilt unit Writer into a Reader over the view
                    // environment, matching the shape that SequenceThenSessionState expects.
                    viewInfo7 = new ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Unit>(new Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>(new ViewModule.ReturnUnit1<a, b, c, d, e, f>(returnA)));
                    ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>> viewInfo6;
                    // With no OK state available, the failure is reported as NotSupported with a
                    // null payload rather than as an exception.
                    ViewError<object, object, object, object, Unit> error = ViewError<object, object, object, object, Unit>.NewNotSupported(null);
                    // The error Writer also carries empty output, so any output in the sequenced
                    // result comes from the unit step.
                    Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>> v2 = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>(FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>.NewError(error), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
                    viewInfo6 = new ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>>(new Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>(new ViewModule.ReturnSessionState2<a, b, c, d, e, f>(v2)));
                    Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> viewInfo = viewInfo7.ViewInfo;
                    Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> viewInfo1 = viewInfo6.ViewInfo;
                    // SequenceThenSessionState receives the unit step first and the error step
                    // second; the error step is what supplies the session-state result type.
                    exprView = new ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>>(new Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>(new ViewModule.SequenceThenSessionState<a, b, c, d, e, f>(viewInfo, viewInfo1)));
                }
                // Both branches meet here, and the chosen computation becomes the inner view that
                // the version check wraps.
                Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> viewModel = exprView.ViewInfo;
                // VersionCheckReader receives this.expectedVersion, the incoming output and the
                // inner view; the exact outcome of a mismatch is decided inside that reader.
                viewInfo9 = new ViewInfo<ViewEnvironment<State, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, State<Unit, Token>>>(new Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>(new ViewModule.VersionCheckReader<a, b, c, d, e, f>(this.expectedVersion, output3, viewModel)));
                viewInfo8 = viewInfo9.ViewInfo;
                // The composed Reader is applied to this.environment right away, so both
                // expectedVersion and environment must be set before Invoke is called.
                return viewInfo8.Reader.Invoke(this.environment);
            }
        }
    }
}
