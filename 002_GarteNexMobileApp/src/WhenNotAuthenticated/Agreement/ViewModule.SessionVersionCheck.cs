/*
 * Guards an agreement-session value by its version. A function object compares a stored expected
 * version with the version carried by a Versioned session state, then builds a reader-writer view
 * step for the outcome. If the actual version is at least the expected one, the check succeeds and
 * writes nothing; otherwise the stored output step and a NotSupported failure are composed through
 * AgreementThenUnitStep. Either check is wrapped with the original item in
 * AgreementSessionAfterCheck and run at once against the stored environment, so callers get a
 * finished Writer rather than a deferred reader. Two more function objects carry the expected
 * version with an output and reader, or with an environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.MobileUserSession;
using GarteNex.T.MobileUserSession;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement
{
    public static partial class ViewModule
    {
        internal sealed partial class VersionGuard<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult> :
            FSharpFunc<Versioned<Int64Version, State<Unit, Token>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                    FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// Uses the instance's expectedVersion, output and environment. The item is not changed
            /// here; it goes, together with whichever check is built, to
            /// AgreementSessionAfterCheck.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>
                Invoke(Versioned<Int64Version, State<Unit, Token>> item)
            {
                var actualVersion = item.Version;
                // Assigned on both branches below. It is a unit-valued step, so only its written
                // output and its Ok or Error outcome feed what follows.
                ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                    ViewError<object, object, object, object, Unit>,
                    Unit> check;
                // F# generic comparison lets Int64Version's own ordering decide, and equal
                // versions pass. For example, with expected 3, an actual version of 5 or 3 takes
                // the accepted branch, while an actual 2 falls to the rejection branch.
                if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<Int64Version>(expectedVersion, actualVersion))
                {
                    // Ok with unit (null in C#) and the empty output from Monoid.Empty, so an
                    // accepted check adds nothing to the view output.
                    var accepted =
                        new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(
                            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>.NewOk(null),
                            Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>>());
                    check =
                        new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                            ViewError<object, object, object, object, Unit>,
                            Unit>(
                            ReturnWritten<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(accepted));
                }
                else
                {
                    // A Writer whose value is unit and whose log is the stored output; this is how
                    // that output enters the rejection path.
                    var results =
                        new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, Unit>(
                            null,
                            output);
                    // Re-wraps the unit value as Ok while keeping the same output, so the step has
                    // the Result-typed writer shape that ReturnWritten is instantiated with.
                    var viewResult =
                        new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(
                            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>.NewOk(results.Value),
                            results.Output);
                    var operation =
                        new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                            ViewError<object, object, object, object, Unit>,
                            Unit>(
                            ReturnWritten<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(viewResult));

                    // The rejection error, built as NotSupported with a unit (null) payload.
                    var viewError = ViewError<object, object, object, object, Unit>.NewNotSupported(null);
                    // Error result paired with empty output, so the failing step itself
                    // contributes nothing to the written output.
                    var viewFailed =
                        new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(
                            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>.NewError(viewError),
                            Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>>());
                    var viewResultFailure =
                        new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                            ViewError<object, object, object, object, Unit>,
                            Unit>(
                            ReturnWritten<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(viewFailed));

                    // The raw readers are unwrapped from their ViewInfo wrappers.
                    // AgreementThenUnitStep receives the output-writing step first and the failing
                    // step second.
                    var operationReader = operation.ViewInfo;
                    var failureReader = viewResultFailure.ViewInfo;
                    check =
                        new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                            ViewError<object, object, object, object, Unit>,
                            Unit>(
                            new Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>(
                                new AgreementThenUnitStep<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult>(operationReader, failureReader)));
                }

                // Both branches meet here. The check's reader and the original item go to
                // AgreementSessionAfterCheck, which produces the versioned-session result type
                // this method returns.
                var checkReader = check.ViewInfo;
                var itemView =
                    new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                        ViewError<object, object, object, object, Unit>,
                        Versioned<Int64Version, State<Unit, Token>>>(
                        new Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>(
                            new AgreementSessionAfterCheck<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult>(item, checkReader)));
                var itemReader = itemView.ViewInfo;
                // Runs the composed reader immediately with the stored environment, so the
                // returned Writer already holds the outcome of the version check.
                return itemReader.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class VersionGuardView<TEnvA, TEnvB, TEnvC, TOutput, TValue, TResult> :
            FSharpFunc<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                    FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// Version threshold carried alongside the output and reader. It has the same name and
            /// type as the threshold VersionGuard compares against.
            /// </summary>
            public Int64Version expectedVersion;
            /// <summary>
            /// Output value carried with the threshold. Its type matches the log type of the
            /// writers built in VersionGuard.Invoke.
            /// </summary>
            public ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>> output;
            /// <summary>
            /// Reader from the view environment to a Writer over the versioned session result. This
            /// is the same result type that VersionGuard.Invoke returns.
            /// </summary>
            public Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                    FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> reader;

            /// <summary>
            /// Stores the three arguments as given, without validation.
            /// </summary>
            internal VersionGuardView(
                Int64Version expectedVersion,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>> output,
                Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TResult>>,
                        FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> reader)
            {
                this.expectedVersion = expectedVersion;
                this.output = output;
                this.reader = reader;
            }
        }

        [Serializable]
        internal sealed partial class EntityVersionGuard<a, b, c, d, e, f> :
            FSharpFunc<ValueTuple<EntityInfo<string, Versioned<Int64Version, State<Unit, Token>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>,
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// Threshold held by a function over a pair: an entity whose value is a versioned
            /// session state, and a view output.
            /// </summary>
            public Int64Version expectedVersion;
            /// <summary>
            /// Environment stored with the threshold. It has the same ViewEnvironment shape that
            /// VersionGuard runs its composed reader against.
            /// </summary>
            public ViewEnvironment<State, a, Identity, b, c> environment;

            /// <summary>
            /// Only assigns the two fields, with no validation.
            /// </summary>
            internal EntityVersionGuard(
                Int64Version expectedVersion,
                ViewEnvironment<State, a, Identity, b, c> environment)
            {
                this.expectedVersion = expectedVersion;
                this.environment = environment;
            }
        }
    }
}
