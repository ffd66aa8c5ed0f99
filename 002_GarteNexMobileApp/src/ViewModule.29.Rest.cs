using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ps<d_, e_, f_, a_, b_, c_>
    {
        /// <summary>
        /// Reads the location, then shows its actions panel and the signed-out view.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d_, e_, f_>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>> environment) =>
            Then(reader.Reader.Invoke(environment), location => NotAuthenticatedAtLocation29<d_, e_, f_, a_, b_, c_>(location, valueViewInfo, das, environment));
    }

    /// <summary>
    /// The signed-out screen at a location: the actions panel of the location (terms and
    /// conditions, or the language panel; none for any other place) is written as the output's
    /// Actions, then the signed-out view is the error side of the screen result.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> NotAuthenticatedAtLocation29<d, e, f, a, b, c>(
        Location location,
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo,
        ViewInfo.Builder builder,
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View> actionsInfo = null;
        if (location.Actions.IsSome && location.Actions.Value.IsTermsAndConditions)
        {
            actionsInfo = Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
        }
        else if (location.Actions.IsSome && location.Actions.Value.IsLanguage)
        {
            actionsInfo = Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, a, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
        }
        var action = actionsInfo == null
            ? new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>())
            : Then(actionsInfo.ViewInfo.Reader.Invoke(environment), view => new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.NewValueSome(view)), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>()));
        return Then(action, view => NotAuthenticatedWithAction29<d, e, f, a, b, c>(view, valueViewInfo, builder, environment));
    }

    /// <summary>
    /// Writes the action, if any, as the output's Actions, then shows the signed-out view (qc)
    /// as the error side of the screen result.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> NotAuthenticatedWithAction29<d, e, f, a, b, c>(
        FSharpValueOption<Actions.View> action,
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo,
        ViewInfo.Builder builder,
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
        return Then(WriteOptionalAction29<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(action), _ => new qc<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(null));
    }

    /// <summary>
    /// Writes a present action as the output's Actions; no action writes nothing.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, TError>> WriteOptionalAction29<b, c, TError>(FSharpValueOption<Actions.View> action) =>
        action.IsSome
            ? WriteActions<b, c, TError>(action.Value)
            : new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, TError>>(FSharpResult<Unit, TError>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
}
