/*
 * Builds the root application view for one requested location and identity as a chain of
 * reader-based view stages. Each stage is a ViewInfo whose reader takes a view environment and
 * yields a Writer pairing accumulated output with either a value or a ViewErr. The chain starts
 * from the identity in the environment, derives an authentication result, joins it with the header
 * and actions, turns that into view content, then binds the content to the requested location and
 * identity. Each stage is built from the previous stage's ViewInfo, so construction order is
 * nesting order and the last stage built is the one invoked.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using Env = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using OptionalLocationEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.Location>, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using ActionsOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using ActionsValue = GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>;
    using ViewErr = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
    using AuthResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;
    using HeaderView = GarteNex.Mobile.App.Header.View;
    using HeaderOutput = GarteNex.Mobile.App.Shared.Header.Output;
    using AppLocation = GarteNex.Mobile.App.Shared.Location;
    using AppIdentity = GarteNex.Mobile.App.Shared.Identity;

    public static partial class ViewModule
    {
        internal sealed partial class RootViewForLocationAndIdentity : FSharpFunc<ValueTuple<AppLocation, AppIdentity>, Writer<AppOutput, FSharpResult<View, ViewErr>>>
        {
            /// <summary>
            /// The location and identity arrive as one tuple because the class is an F# function of
            /// a single argument.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<View, ViewErr>> Invoke(ValueTuple<AppLocation, AppIdentity> a)
            {
                // The inner stages are typed over Env, whose location is a plain Location; this
                // value is used only when the optional-location stage is built.
                AppLocation location = a.Item1;
                // Used only by the outermost stage; the chain's starting identity comes from
                // identityReader instead.
                AppIdentity requestedUserInfo = a.Item2;

                // Reads the identity out of the root environment; this is the start of the chain.
                var identityReader = new Reader<Env, AppIdentity>(ViewModule.IdentityOfRootEnvironment<Microsoft.FSharp.Core.Unit>.ddv);
                // Lifts the plain reader into the Writer-and-Result shape so it can be passed to
                // the next stage.
                var identityView = new ViewInfo<Env, ActionsOutput, ViewErr, AppIdentity>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<AppIdentity, ViewErr>>>(new ViewModule.IdentityReaderAsViewStep<GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, AppLocation, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>(identityReader)));

                // Produces an AuthResult from the identity stage: either an identified
                // authenticated identity with an OkView, or an ErrorView.
                var authView = new ViewInfo<Env, ActionsOutput, ViewErr, AuthResult>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<AuthResult, ViewErr>>>(new ViewModule.RootViewScreenForSessionOrUser<GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, AppLocation>(ViewInfoBuilder.viewInfo, identityView.ViewInfo)));
                // Keeps the value, output and error types of the auth stage unchanged, so the same
                // AuthResult flows on.
                var checkedAuthView = new ViewInfo<Env, ActionsOutput, ViewErr, AuthResult>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<AuthResult, ViewErr>>>(new ViewModule.RunAuthenticatedReader<GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, AppLocation>(authView.ViewInfo)));

                // Pairs the AuthResult with a HeaderOutput so the header stage can read it as a
                // value.
                var authWithHeaderOutput = new ViewInfo<Env, ActionsOutput, ViewErr, (AuthResult, HeaderOutput)>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<(AuthResult, HeaderOutput), ViewErr>>>(new ViewModule.PairWithHeaderOutput<GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, AppLocation>(checkedAuthView.ViewInfo)));
                // The HeaderOutput leaves the value here and a HeaderView takes its place; the
                // AuthResult passes through with its type unchanged.
                var headerWithAuth = new ViewInfo<Env, ActionsOutput, ViewErr, (HeaderView, AuthResult)>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<(HeaderView, AuthResult), ViewErr>>>(new ViewModule.ReadSignInResultThenRenderHeader<GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, AppLocation>(ViewInfoBuilder.viewInfo, authWithHeaderOutput.ViewInfo)));
                // Attaches an ActionsValue, whose first slot is Actions.View, so the page's
                // actions travel beside the header and auth result.
                var pageWithActions = new ViewInfo<Env, ActionsOutput, ViewErr, ((HeaderView, AuthResult), ActionsValue)>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<((HeaderView, AuthResult), ActionsValue), ViewErr>>>(new ViewModule.HeaderPairWithOutputValue<GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, AppLocation>(headerWithAuth.ViewInfo)));

                // Collapses the nested tuple into one ViewContent; later stages no longer see
                // header, auth result or actions separately.
                var content = new ViewInfo<Env, ActionsOutput, ViewErr, ViewContent>(
                    new Reader<Env, Writer<ActionsOutput, FSharpResult<ViewContent, ViewErr>>>(new ViewModule.PageWithActionsToViewContent(pageWithActions.ViewInfo)));
                // Read with OptionalLocationEnv, where the location is an FSharpValueOption, while
                // the wrapped content expects Env with a definite Location.
                var locatedContent = new ViewInfo<OptionalLocationEnv, ActionsOutput, ViewErr, ViewContent>(
                    new Reader<OptionalLocationEnv, Writer<ActionsOutput, FSharpResult<ViewContent, ViewErr>>>(new ViewModule.ContentAtRequestedLocation(location, content.ViewInfo)));
                // Changes output from ActionsOutput to AppOutput, whose value slots are both
                // MVOption<Never>, so no action-typed output passes beyond this stage.
                var appContent = new ViewInfo<OptionalLocationEnv, AppOutput, ViewErr, ViewContent>(
                    new Reader<OptionalLocationEnv, Writer<AppOutput, FSharpResult<ViewContent, ViewErr>>>(new ViewModule.ContentWithoutPendingActions(locatedContent.ViewInfo)));
                var appView = new ViewInfo<OptionalLocationEnv, AppOutput, ViewErr, View>(
                    new Reader<OptionalLocationEnv, Writer<AppOutput, FSharpResult<View, ViewErr>>>(new ViewModule.ContentViewForRequestedIdentity(requestedUserInfo, appContent.ViewInfo)));

                // The only explicit reader call in this method; environment must be an
                // OptionalLocationEnv for it to compile.
                return appView.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
