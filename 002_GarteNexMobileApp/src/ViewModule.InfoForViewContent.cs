/*
 * Builds the view pipeline that turns the app's view environment into a ViewContent by chaining
 * typed view stages. Each stage is a ViewInfo wrapping a Reader from the same ViewEnvironment to a
 * Writer of ViewOutput around an FSharpResult that holds either the stage's value or a ViewError.
 * Each stage is constructed from the previous stage's Reader. Data moves from the identity read
 * out of the environment, through an authentication result, a pairing with header output, a
 * rendered header view and the app view output value, into a ViewContent. The method only composes
 * these stages; it holds no environment, so the chain can run only once a caller supplies one to
 * the returned reader.
 */
using System;
using Domain = GarteNex.Platform.Domain;
using Header = GarteNex.Mobile.App.Header;
using Mvu = GarteNex.Platform.Mvu;
using Shared = GarteNex.Mobile.App.Shared;
namespace GarteNex.Mobile.App;

using Microsoft.FSharp.Core;

public static partial class ViewModule
{
    /// <summary>
    /// The six type parameters pass unchanged into every stage, so the environment, output and
    /// error types stay fixed for the whole chain and only the value type changes from one stage to
    /// the next. The ViewError slots are EntityStatusView&lt;Unit&gt;,
    /// EntityStatusView&lt;string&gt; and the three caller-chosen error types TErrorA, TErrorB and
    /// TErrorC.
    /// </summary>
    public static Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ViewContent> infoForViewContent<TEnvironment, TOutput, TAction, TErrorA, TErrorB, TErrorC>()
    {
        // Both builder locals take the same Mvu.ViewInfoBuilder.viewInfo value; this one goes to
        // the stage that renders the header view.
        Mvu.ViewInfo.Builder headerBuilder = Mvu.ViewInfoBuilder.viewInfo;
        // Same builder value, handed to the stage that produces the authentication result from the
        // identity view.
        Mvu.ViewInfo.Builder authenticationBuilder = Mvu.ViewInfoBuilder.viewInfo;

        // The first link is a plain Reader that maps the environment to a Shared.Identity, taken
        // from IdentityOfRootEnvironment<TEnvironment>.ddv. It has no Writer and no error channel
        // yet, so it cannot be chained with the later stages directly.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Shared.Identity> identityReader =
            new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Shared.Identity>(
                ViewModule.IdentityOfRootEnvironment<TEnvironment>.ddv);

        // IdentityReaderAsViewStep lifts the plain reader into the full stage shape: a Reader to a
        // Writer of ViewOutput over an FSharpResult of Identity or ViewError. Its type arguments
        // list TOutput before TAction, while every later stage lists TAction before TOutput, so
        // keep each class's own order when editing.
        Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Shared.Identity> identityInfo =
            new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Shared.Identity>(
                new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<Shared.Identity, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ViewModule.IdentityReaderAsViewStep<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TAction>(identityReader)));
        // Each stage is unwrapped through its ViewInfo property because the next stage's
        // constructor takes the bare Reader, not the ViewInfo wrapper.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<Shared.Identity, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> identityView = identityInfo.ViewInfo;

        // From the identity reader this stage yields an FSharpResult of an Identified
        // AuthenticatedIdentity with OkView, or an ErrorView. That inner result is the stage's
        // value and is separate from the outer ViewError channel, so at this level an ErrorView
        // outcome is still a successful stage value that later stages receive as data.
        Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>> authenticationInfo =
            new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(
                new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ViewModule.RootViewScreenForSessionOrUser<TErrorA, TErrorB, TErrorC, TEnvironment, TAction, TOutput>(authenticationBuilder, identityView)));
        // Reader for the authentication stage, consumed by the checking stage that follows.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> authenticationView = authenticationInfo.ViewInfo;

        // RunAuthenticatedReader wraps the authentication reader and keeps exactly the same value
        // type, so the stages after it see the same authentication result type as if it were
        // absent.
        Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>> checkedAuthenticationInfo =
            new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(
                new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ViewModule.RunAuthenticatedReader<TErrorA, TErrorB, TErrorC, TEnvironment, TAction, TOutput>(authenticationView)));
        // Reader of the checked authentication result, the input for the header-output pairing.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> checkedAuthenticationView = checkedAuthenticationInfo.ViewInfo;

        // Adds a Shared.Header.Output beside the authentication result, giving the pair
        // (authentication result, header output) as this stage's value.
        Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ValueTuple<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Shared.Header.Output>> headerOutputInfo =
            new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ValueTuple<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Shared.Header.Output>>(
                new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ValueTuple<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Shared.Header.Output>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ViewModule.PairWithHeaderOutput<TErrorA, TErrorB, TErrorC, TEnvironment, TAction, TOutput>(checkedAuthenticationView)));
        // Reader of that pair, passed to the header-rendering stage together with the header
        // builder.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ValueTuple<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Shared.Header.Output>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> headerOutputView = headerOutputInfo.ViewInfo;

        // Consumes the pair using the header builder and yields (Header.View, authentication
        // result). The header output is replaced by a Header.View and the tuple order flips, so
        // the header comes first from here on.
        Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>> headerInfo =
            new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>>(
                new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ViewModule.ReadSignInResultThenRenderHeader<TErrorA, TErrorB, TErrorC, TEnvironment, TAction, TOutput>(headerBuilder, headerOutputView)));
        // Reader of the header view paired with the authentication result.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> headerView = headerInfo.ViewInfo;

        // Nests the header pair with an AppViewOutputValue over Actions.View and TAction, giving
        // ((Header.View, authentication result), output value). That AppViewOutputValue type is
        // also the third type argument of ViewOutput, so this value has the same type as the value
        // carried by the writer.
        Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ValueTuple<ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>, Shared.AppViewOutputValue<Actions.View, TAction>>> contentPartsInfo =
            new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ValueTuple<ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>, Shared.AppViewOutputValue<Actions.View, TAction>>>(
                new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ValueTuple<ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ViewModule.HeaderPairWithOutputValue<TErrorA, TErrorB, TErrorC, TEnvironment, TAction, TOutput>(headerView)));
        // Reader of the nested tuple, the last intermediate value before the final mapping.
        Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ValueTuple<ValueTuple<Header.View, FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> contentPartsView = contentPartsInfo.ViewInfo;

        // The final stage maps the nested tuple to a ViewContent, and its ViewInfo is returned as
        // it is. A caller therefore receives the whole chain as one ViewInfo and supplies the
        // environment to run it.
        return new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, ViewContent>(
            new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TAction>>, FSharpResult<ViewContent, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                new ViewModule.MapToViewContent<TErrorA, TErrorB, TErrorC, TEnvironment, TAction, TOutput>(contentPartsView)));
    }
}
