/*
 * Builds the view description for phone-number entry as a chain of steps that read from the view
 * environment and produce a Writer, pairing an FSharpResult with a ViewOutput. Small FSharpFunc
 * subclasses read pieces of the environment, such as the authentication state held in State and
 * the identity, and AuthenticationStateView lifts its value into an Ok result with an empty
 * ViewOutput. A separate constant step carries a ViewOutput whose only non-empty part is a header
 * holding a fixed string. The info method nests the steps: identity is paired with the header
 * step, that pair is paired with the authentication state, and the result goes with the shared
 * builder into RenderView to produce a View.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Each call allocates a fresh graph of wrappers. Only the two reader functions are reused,
        /// through their static Instance fields. Every step shares the same environment type and
        /// the same ViewOutput type, so they can be composed by the bind and render classes further
        /// down.
        /// </summary>
        public static ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, View> info<TInput, TAppViewOutputValue, TAppViewOutput, TTargetIdentity, TInputOutput, TRowOutput, TOutput>()
        {
            // The builder is not used directly here. It is handed to RenderView in the final step.
            ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;

            // Wrapped in a Reader so that AuthenticationStateView can reach the function through
            // reader.Reader.
            var authenticationStateReader =
                new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Authentication.State>(
                    ReadAuthenticationState<TInput, TAppViewOutputValue, TAppViewOutput>.Instance);

            // This step cannot fail: for any environment it yields Ok with the authentication
            // state and an empty ViewOutput.
            var authenticationStateView =
                new ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, Shared.Authentication.State>(
                    new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Shared.Authentication.State, TOutput>>>(
                        new AuthenticationStateView<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>(authenticationStateReader)));

            // Same shape as the authentication reader, but it returns the environment's Identity
            // instead of a field of State.
            var identityReader =
                new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Identity>(
                    ReadIdentity<TInput, TAppViewOutputValue, TAppViewOutput>.Instance);

            // Built exactly like authenticationStateView, with IdentityView taking identityReader.
            var identityView =
                new ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, Shared.Identity>(
                    new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Shared.Identity, TOutput>>>(
                        new IdentityView<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>(identityReader)));

            // Starts from the empty header so that Back keeps its default and only the second
            // field is replaced.
            Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
            // The second field is set to a present value wrapped in MVOption and
            // FSharpValueOption, holding a fixed string rather than anything read from the
            // environment.
            var header = new Shared.Header.Output(
                emptyHeader.Back,
                MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("112Georgia")));

            // Every field is copied from the empty value except the header, so this value differs
            // from empty only in the header built above.
            var emptyValue = Shared.AppViewOutputValue.empty<TInputOutput, TRowOutput>();
            var value = new Shared.AppViewOutputValue<TInputOutput, TRowOutput>(
                emptyValue.IsPending,
                emptyValue.NavigationItem,
                header,
                emptyValue.Actions,
                emptyValue.NotificationTokenUpdate,
                emptyValue.UnreadOnlineMessages,
                emptyValue.Toasts);

            // Same pattern one level up: Expiration, EntityTargets, ConnectivityIssues and
            // RedirectLocation keep their empty values, and only the value slot carries the
            // header.
            var emptyOutput = Monoid.Empty<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>>();
            var output = new ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>(
                emptyOutput.Expiration,
                emptyOutput.EntityTargets,
                emptyOutput.ConnectivityIssues,
                emptyOutput.RedirectLocation,
                value);

            // F# represents unit as null at runtime, so null is the Unit payload here, paired with
            // the header-carrying output.
            var unitWriter = new Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, Unit>(null, output);
            // Repackages the unit as Ok(unit) over the same output, because ViewInfo steps must
            // produce an FSharpResult with TOutput as the error type.
            var headerWriter = new Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Unit, TOutput>>(
                FSharpResult<Unit, TOutput>.NewOk(unitWriter.Value),
                unitWriter.Output);

            // The header step is built from the precomputed headerWriter, which was created
            // without reading any environment.
            var headerView =
                new ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, Unit>(
                    new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Unit, TOutput>>>(
                        new ConstantUnitResult<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>(headerWriter)));

            // Pairs the identity step with the header step. The result type (Identity, Unit) puts
            // the identity first and the header's unit second.
            var identityAndHeaderView =
                new ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, (Shared.Identity, Unit)>(
                    new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<(Shared.Identity, Unit), TOutput>>>(
                        new BindIdentityUnit<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>(identityView.ViewInfo, headerView.ViewInfo)));

            // Nests one level further, so the combined result has the shape (authentication state,
            // (identity, unit)).
            var authenticationStateAndIdentityView =
                new ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, (Shared.Authentication.State, (Shared.Identity, Unit))>(
                    new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<(Shared.Authentication.State, (Shared.Identity, Unit)), TOutput>>>(
                        new BindAuthenticationState<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>(authenticationStateView.ViewInfo, identityAndHeaderView.ViewInfo)));

            // The final step takes the builder and the nested view and produces a View. Its error
            // type stays TOutput, as in every earlier step.
            return
                new ViewInfo<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, TOutput, View>(
                    new Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<View, TOutput>>>(
                        new RenderView<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>(builder, authenticationStateAndIdentityView.ViewInfo)));
        }

        /// <summary>
        /// A stateless function from the environment to its authentication state. Because it keeps
        /// no state, one shared instance is enough.
        /// </summary>
        internal sealed class ReadAuthenticationState<TInput, TAppViewOutputValue, TAppViewOutput>
            : FSharpFunc<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Authentication.State>
        {
            /// <summary>
            /// Static fields of a generic class exist once per closed generic type, so each
            /// combination of type arguments gets its own instance.
            /// </summary>
            internal static readonly ReadAuthenticationState<TInput, TAppViewOutputValue, TAppViewOutput> Instance =
                new ReadAuthenticationState<TInput, TAppViewOutputValue, TAppViewOutput>();

            /// <summary>
            /// Internal, so instances come from Instance within this assembly.
            /// </summary>
            internal ReadAuthenticationState()
            {
            }

            /// <summary>
            /// There is no null check, so environment.State must be non-null or this call throws.
            /// </summary>
            public override Shared.Authentication.State Invoke(ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput> environment)
            {
                // Reads only the Authentication member of the shared State and ignores the input
                // and output type parameters.
                return environment.State.Authentication;
            }
        }

        /// <summary>
        /// Adapts a plain reader into a view step. Whatever the reader returns becomes an Ok
        /// result, and the step contributes nothing to the output.
        /// </summary>
        internal sealed class AuthenticationStateView<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>
            : FSharpFunc<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Shared.Authentication.State, TOutput>>>
        {
            /// <summary>
            /// This is a public field set by the constructor. Invoke reads it on every call, so
            /// reassigning it changes later results.
            /// </summary>
            public Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Authentication.State> reader;

            /// <summary>
            /// Stores the given reader without checking it. A null reader fails later, when Invoke
            /// is called.
            /// </summary>
            internal AuthenticationStateView(Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Authentication.State> reader)
            {
                this.reader = reader;
            }

            /// <summary>
            /// Produces a fresh Writer on every call and does not cache the state between
            /// environments.
            /// </summary>
            public override Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Shared.Authentication.State, TOutput>> Invoke(ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput> environment)
            {
                // reader.Reader is the underlying FSharpFunc, and calling Invoke on it applies it
                // to the environment.
                Shared.Authentication.State authenticationState = reader.Reader.Invoke(environment);
                // Monoid.Empty supplies the neutral ViewOutput, so this step adds no expiration,
                // targets, redirect or value of its own.
                return new Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Shared.Authentication.State, TOutput>>(
                    FSharpResult<Shared.Authentication.State, TOutput>.NewOk(authenticationState),
                    Monoid.Empty<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>>());
            }
        }

        /// <summary>
        /// The identity counterpart of ReadAuthenticationState: it is stateless and shared through
        /// a per-type singleton.
        /// </summary>
        internal sealed class ReadIdentity<TInput, TAppViewOutputValue, TAppViewOutput>
            : FSharpFunc<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Identity>
        {
            /// <summary>
            /// One instance exists per closed generic type, for the same reason as
            /// ReadAuthenticationState.Instance.
            /// </summary>
            internal static readonly ReadIdentity<TInput, TAppViewOutputValue, TAppViewOutput> Instance =
                new ReadIdentity<TInput, TAppViewOutputValue, TAppViewOutput>();

            internal ReadIdentity()
            {
            }

            /// <summary>
            /// There is no null check on viewEnvironment; a null argument throws on member access.
            /// </summary>
            public override Shared.Identity Invoke(ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput> viewEnvironment)
            {
                // Returns the environment's Identity as it is, without consulting State.
                return viewEnvironment.Identity;
            }
        }

        internal sealed partial class IdentityView<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>
            : FSharpFunc<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<Shared.EntityTarget, TTargetIdentity, Shared.AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Shared.Identity, TOutput>>>
        {
            /// <summary>
            /// Holds the identity reader passed in by info. Like the field in
            /// AuthenticationStateView, it is public and can be reassigned.
            /// </summary>
            public Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Identity> reader;

            /// <summary>
            /// Stores the reader without validation; a null value is accepted here.
            /// </summary>
            internal IdentityView(Reader<ViewEnvironment<Shared.State, TInput, Shared.Identity, TAppViewOutputValue, TAppViewOutput>, Shared.Identity> reader)
            {
                this.reader = reader;
            }
        }
    }
}
