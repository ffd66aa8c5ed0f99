/*
 * Turns the status of the verification-token refresh command into view output. A Submit status
 * marks the view as pending, and any other status gives empty output; in both cases the status
 * itself comes back as the Ok value. Small FSharpFunc subclasses act as closures. The constant
 * functions ignore the environment and return a prebuilt Writer, and ReturnStatusFunc swaps Unit
 * for a captured status. MapToStatusFunc runs a Unit view and relabels its result, while
 * ViewStatusFunc picks which Unit view to build and runs the composed reader against the
 * environment it captured.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using Microsoft.FSharp.Core;

    using State = GarteNex.Mobile.App.Shared.State;
    using Identity = GarteNex.Mobile.App.Shared.Identity;
    using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
    using AppViewOutputValue = GarteNex.Mobile.App.Shared.AppViewOutputValue;
    using TokenStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>;

    public static partial class ViewModule
    {
        /// <summary>
        /// A reader body that ignores the view environment and returns the Writer given to its
        /// constructor, so every invocation yields the same status result and output.
        /// </summary>
        internal sealed class ConstStatusResultFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>
            : FSharpFunc<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>>>
        {
            /// <summary>
            /// The fixed Writer returned by Invoke; its output and its Ok or Error status are
            /// settled when the instance is built.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>> result;

            internal ConstStatusResultFunc(Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>> result)
            {
                this.result = result;
            }

            /// <summary>
            /// The environment argument is not read, so two calls with different environments
            /// return the same Writer object.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>> Invoke(ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC> environment)
            {
                return result;
            }
        }

        /// <summary>
        /// Same constant shape as ConstStatusResultFunc but over a Unit result; ViewStatusFunc
        /// builds it for each non-Submit status, where the stored Writer is Ok with empty output.
        /// </summary>
        internal sealed class ConstInputUnitFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>
            : FSharpFunc<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>>
        {
            public Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>> result;

            internal ConstInputUnitFunc(Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>> result)
            {
                this.result = result;
            }

            public override Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>> Invoke(ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC> environment)
            {
                return result;
            }
        }

        /// <summary>
        /// Behaves exactly like ConstInputUnitFunc; ViewStatusFunc builds it only for the Submit
        /// status, where the stored Writer carries the pending flag.
        /// </summary>
        internal sealed class ConstSubmitUnitFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>
            : FSharpFunc<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>>
        {
            public Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>> result;

            internal ConstSubmitUnitFunc(Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>> result)
            {
                this.result = result;
            }

            public override Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>> Invoke(ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC> environment)
            {
                return result;
            }
        }

        /// <summary>
        /// Mapping function handed to ResultModule.Map: it discards the Unit success value and
        /// substitutes the captured status, turning Ok(()) into Ok(status).
        /// </summary>
        internal sealed class ReturnStatusFunc : FSharpFunc<Unit, TokenStatus>
        {
            public TokenStatus status;

            internal ReturnStatusFunc(TokenStatus status)
            {
                this.status = status;
            }

            public override TokenStatus Invoke(Unit _)
            {
                return status;
            }
        }

        /// <summary>
        /// Runs a Unit-valued view and relabels its success with a fixed status while keeping its
        /// output, so the inner view's errors and output pass through unchanged.
        /// </summary>
        internal sealed class MapToStatusFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>
            : FSharpFunc<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>>>
        {
            public TokenStatus status;
            public Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>> unitView;

            internal MapToStatusFunc(TokenStatus status, Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>> unitView)
            {
                this.status = status;
                this.unitView = unitView;
            }

            public override Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>> Invoke(ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC> environment)
            {
                // The inner reader runs first with the caller's environment; its Writer supplies
                // both the result to map and the output to keep.
                var returnStatus = unitView.Reader.Invoke(environment);
                // ResultModule.Map only touches an Ok value, so an Error from unitView stays the
                // same Error, and the inner output is reused as is rather than combined with
                // anything.
                return new Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>>(
                    ResultModule.Map<Unit, TokenStatus, TError>(new ReturnStatusFunc(status), returnStatus.Value),
                    returnStatus.Output);
            }
        }

        /// <summary>
        /// Continuation that receives a token status and produces the view for it, evaluated
        /// against the environment captured at construction rather than one passed to Invoke.
        /// </summary>
        internal sealed class ViewStatusFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>
            : FSharpFunc<TokenStatus, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>>>
        {
            public ViewInfo.Builder builder;
            /// <summary>
            /// The environment that Invoke runs the composed reader against; set once by the
            /// constructor.
            /// </summary>
            public ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC> environment;

            internal ViewStatusFunc(ViewInfo.Builder h, ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC> environment)
            {
                builder = h;
                this.environment = environment;
            }

            public override Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>> Invoke(TokenStatus status)
            {
                ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, TError, Unit> unitView;

                // Only the Submit case of the status sets the pending flag; every other case falls
                // to the else branch.
                if (status is TokenStatus.Submit)
                {
                    // Starts from the monoid's empty output and copies its expiration, entity
                    // targets, connectivity issues and redirect location, so the app value is the
                    // only field that differs from empty.
                    var empty = Monoid.Empty<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>>();
                    var output = new ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>(
                        empty.Expiration,
                        empty.EntityTargets,
                        empty.ConnectivityIssues,
                        empty.RedirectLocation,
                        AppViewOutputValue.ofIsPending<TAppA, TAppB>(true));
                    // F# Unit is represented as null in C#, so the value slot holds null and the
                    // Ok built next wraps that same null.
                    var pending = new Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, Unit>(null, output);
                    var submitted = new Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>(
                        FSharpResult<Unit, TError>.NewOk(pending.Value),
                        pending.Output);
                    unitView = new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, TError, Unit>(
                        new Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>>(
                            new ConstSubmitUnitFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>(submitted)));
                }
                else
                {
                    // Non-Submit statuses produce Ok(()) with the plain empty output, so no
                    // pending flag is raised.
                    var typing = new Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>(
                        FSharpResult<Unit, TError>.NewOk(null),
                        Monoid.Empty<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>>());
                    unitView = new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, TError, Unit>(
                        new Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<Unit, TError>>>(
                            new ConstInputUnitFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>(typing)));
                }

                // Wraps the chosen Unit view so that its success becomes the incoming status. For
                // Submit the final Writer is Ok(Submit) with isPending true; for any other status
                // it is Ok(status) with empty output.
                var statusView = new ViewInfo<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, TError, TokenStatus>(
                    new Reader<ViewEnvironment<State, TEnvA, Identity, TEnvB, TEnvC>, Writer<ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TAppA, TAppB>>, FSharpResult<TokenStatus, TError>>>(
                        new MapToStatusFunc<TEnvA, TEnvB, TEnvC, TError, TOutput, TAppA, TAppB>(status, unitView.ViewInfo)));
                // The reader is run here rather than returned, so the Writer is computed at once
                // against the captured environment.
                return statusView.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
