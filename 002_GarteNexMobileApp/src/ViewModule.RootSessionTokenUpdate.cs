/*
 * Turns a change in the session's token into view output for the mobile app. The token carried in
 * the environment value is compared with the token held by an active session. When they differ,
 * the output carries an identity built from the environment's token. Otherwise the output is
 * empty. Either way the step is wrapped in a reader, and that reader is run against the stored
 * environment.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using OutputValue = GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
    GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
    GarteNex.Mobile.App.Shared.Location,
    GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using Result = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
    GarteNex.Platform.Mvu.ViewError<
        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        Microsoft.FSharp.Core.Unit,
        Microsoft.FSharp.Core.Unit>>;
using Step = GarteNex.Platform.Domain.Writer<
    GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
        GarteNex.Mobile.App.Shared.Location,
        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>,
    Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
        GarteNex.Platform.Mvu.ViewError<
            GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
            GarteNex.Platform.Mvu.EntityStatusView<string>,
            GarteNex.Platform.Mvu.EntityStatusView<string>,
            Microsoft.FSharp.Core.Unit,
            Microsoft.FSharp.Core.Unit>>>;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
    GarteNex.Mobile.App.Shared.Location,
    GarteNex.Mobile.App.Shared.Identity,
    System.DateTimeOffset,
    GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using Info = GarteNex.Platform.Mvu.ViewInfo<
    GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
        GarteNex.Mobile.App.Shared.Location,
        GarteNex.Mobile.App.Shared.Identity,
        System.DateTimeOffset,
        GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>,
    GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
        GarteNex.Mobile.App.Shared.Location,
        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>,
    GarteNex.Platform.Mvu.ViewError<
        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        Microsoft.FSharp.Core.Unit,
        Microsoft.FSharp.Core.Unit>,
    Microsoft.FSharp.Core.Unit>;
using SessionToken = GarteNex.Shared.MobileUserSession.Token;
using SessionState = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit,
    GarteNex.Shared.MobileUserSession.Token>;
using SessionIdentity = GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUserSession.Key,
    GarteNex.Shared.MobileUserSession.Token>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AppSessionNotificationTokenUpdate : FSharpFunc<AppViewEnvironmentValue<Unit>, Step>
    {
        /// <summary>
        /// Reads two fields of the enclosing class, sessionVersionedState and environment, besides
        /// its argument, so its result depends on their state when it is called.
        /// </summary>
        public override Step Invoke(AppViewEnvironmentValue<Unit> envValue)
        {
            // The environment's token is optional; ValueNone is a valid input and still leads down
            // the change branch if the session is active.
            FSharpValueOption<SessionToken> ctx = envValue.ctx;
            // Only the Active case of the session state can produce output; every other case falls
            // through to the empty branch.
            SessionState state = sessionVersionedState.Item;

            Info info;
            // F# structural equality is used so that tokens compare by value rather than by
            // reference.
            if (state is SessionState.Active active &&
                !active.Item.Token.Equals(ctx, LanguagePrimitives.GenericEqualityComparer))
            {
                // The identify function is built from the session field and applied only when a
                // token is present.
                FSharpFunc<SessionToken, SessionIdentity> identify = new IdentifyTokenBySession(session);
                // A present token becomes ValueSome of its identity and an absent one stays
                // ValueNone, so clearing the token is reported as well as replacing it.
                FSharpValueOption<SessionIdentity> identified = ctx.IsSome
                    ? FSharpValueOption<SessionIdentity>.NewValueSome(identify.Invoke(ctx.Item))
                    : FSharpValueOption<SessionIdentity>.ValueNone;
                MVOption<SessionIdentity> option = MVOption<SessionIdentity>.NewMVOption(identified);

                // Every slot is copied from the empty value except the fifth, which receives the
                // identity option.
                OutputValue empty = AppViewOutputValue.empty<Actions.View, MVOption<Never>>();
                OutputValue value = new OutputValue(empty.ctz, empty.cua, empty.cub, empty.cuc, option,
                    empty.cue, empty.cuf);

                // The same pattern applies here: only the value slot differs from the monoid's
                // empty output, so expiration, targets, connectivity issues and redirect stay
                // neutral.
                Output emptyOutput = Monoid.Empty<Output>();
                Output output = new Output(emptyOutput.Expiration, emptyOutput.EntityTargets,
                    emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

                // The null value is F#'s compiled unit.
                var written = new Writer<Output, Unit>(null, output);
                // The step pairs an Ok unit result with the output that carries the identity.
                var step = new Step(Result.NewOk(written.Value), written.Output);
                info = new Info(new Reader<ViewEnv, Step>(new ConstantNotificationTokenUpdateWriter<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(step)));
            }
            else
            {
                // No change yields Ok unit with the empty output, which contributes nothing when
                // combined with other outputs.
                var step = new Step(Result.NewOk(null), Monoid.Empty<Output>());
                info = new Info(new Reader<ViewEnv, Step>(new ConstantNoNotificationTokenUpdateWriter<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(step)));
            }

            // The step built in either branch is returned by running the reader against the
            // environment field.
            return info.ViewInfo.Reader.Invoke(environment);
        }
    }
}
