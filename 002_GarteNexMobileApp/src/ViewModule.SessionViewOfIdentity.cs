/*
 * Builds, for one identity, a chain of environment readers that yields the session screen view.
 * Each stage is a ViewInfo whose reader is passed to the next stage: a writer that records the
 * session as an output entity target, a reader of the app state, a session entity-info lookup that
 * takes both, a stage that yields the versioned session state from that info, and the screen
 * reader. The last reader is invoked with environment, and its writer carries the output together
 * with a nested result.
 */
namespace GarteNex.Mobile.App;

using System.Collections.Immutable;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using AppState = GarteNex.Mobile.App.Shared.State;
using Env = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using Identity = GarteNex.Mobile.App.Shared.Identity;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using SessionInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using ViewResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;

public static partial class ViewModule
{
    internal sealed partial class AppSessionScreenForIdentity : FSharpFunc<Identity, Writer<Output, FSharpResult<ViewResult, ViewErr>>>
    {
        /// <summary>
        /// Each stage takes the ViewInfo of an earlier stage, so the stages are built in
        /// data-dependency order and none can be built before its inputs.
        /// </summary>
        public override Writer<Output, FSharpResult<ViewResult, ViewErr>> Invoke(Identity identity)
        {
            // This one value names the entity target and is also passed to the lookup and the
            // screen reader, so all three refer to the same session.
            var tSession = identity.ctt;

            var target = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewMobileUserSession(tSession));
            var empty = Monoid.Empty<Output>();
            // Starts from the monoid's empty output and replaces only the entity-target list with
            // a one-element list holding the session target; expiration, connectivity issues,
            // redirect and value stay empty.
            var output = new Output(
                empty.Expiration,
                MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)),
                empty.ConnectivityIssues,
                empty.RedirectLocation,
                empty.Value);
            // Null is the runtime value of F# unit, so this writer carries no real result, only
            // the output.
            var writer = new Writer<Output, Unit>(null, output);
            // Because the result is always Ok, this stage reports no view error and contributes
            // only the session target.
            var invalidation = new Writer<Output, FSharpResult<Unit, ViewErr>>(
                FSharpResult<Unit, ViewErr>.NewOk(writer.Value),
                writer.Output);
            var invalidationInfo = new ViewInfo<Env, Output, ViewErr, Unit>(
                new Reader<Env, Writer<Output, FSharpResult<Unit, ViewErr>>>(new ConstantSessionTargetWriter(invalidation)));

            var stateReader = new Reader<Env, AppState>(RootContentStateSelector.Instance);
            var stateInfo = new ViewInfo<Env, Output, ViewErr, AppState>(
                new Reader<Env, Writer<Output, FSharpResult<AppState, ViewErr>>>(new StateReader(stateReader)));

            // The lookup receives the invalidation and state readers themselves, not values
            // computed from them.
            var sessionInfo = new ViewInfo<Env, Output, ViewErr, SessionInfo>(
                new Reader<Env, Writer<Output, FSharpResult<SessionInfo, ViewErr>>>(
                    new RootSessionEntityInfoLookup(tSession, invalidationInfo.ViewInfo, stateInfo.ViewInfo)));

            // Turns the lookup's entity info into the versioned session state that the screen
            // reader consumes.
            var sessionStateInfo = new ViewInfo<Env, Output, ViewErr, SessionState>(
                new Reader<Env, Writer<Output, FSharpResult<SessionState, ViewErr>>>(new SessionStateOfEntityInfoReader<EntityStatusView<string>, Unit, Unit, Unit, GarteNex.Mobile.App.Shared.Location, MVOption<Never>>(sessionInfo.ViewInfo)));

            // The result has two layers: the outer Result holds a ViewErr, and the inner
            // ViewResult is either an identified OkView or an ErrorView.
            var c = new ViewInfo<Env, Output, ViewErr, ViewResult>(
                new Reader<Env, Writer<Output, FSharpResult<ViewResult, ViewErr>>>(
                    new AppSessionScreenFromStateReader(dln, tSession, sessionStateInfo.ViewInfo)));
            var b = c.ViewInfo;
            // Invokes the composed reader with environment and returns its writer unchanged.
            return b.Reader.Invoke(environment);
        }
    }
}
