/*
 * Turns a location into the result of running a signed-out screen view whose actions panel is
 * chosen by the location's actions tag. Invoke reads the location's optional actions location. It
 * maps the TermsAndConditions and Language tags to the matching Actions view info, and every other
 * case to no panel. It then lifts that choice into a reader that yields an optional Actions.View,
 * passes it with the instance's valueViewInfo and dbj to OptionalPanelThenRecordPickedAction, and
 * runs the combined reader against the instance's environment. Only the actions tag comes from the
 * argument; the environment and the other inputs are instance state.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationByActionsTag<d, e, f, a, b, c> : FSharpFunc<Shared.Location, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Builds the whole reader chain again on each call and runs it at once. The returned
        /// Writer therefore carries both the nested result and the view output gathered during that
        /// run, and nothing built here is kept between calls.
        /// </summary>
        public override Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Shared.Location location)
        {
            // A ValueNone here means the location has no actions part, and it leads to the
            // no-panel path below.
            FSharpValueOption<Shared.ActionsLocation> actionsLocation = location.cts;
            FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>> actionsInfo;
            if (actionsLocation.IsSome)
            {
                // Only two tags pick a panel. A tag added to ActionsLocation needs its own case
                // here, or it falls to default and shows no panel.
                switch (actionsLocation.Value.Tag)
                {
                    case Shared.ActionsLocation.Tags.TermsAndConditions:
                        // The Terms and Conditions info takes the full AppViewEnvironmentValue<a>
                        // as its fifth type argument, while the Language info below takes a alone.
                        // The two calls are not interchangeable even though both yield the same
                        // ViewInfo type.
                        actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenTermsAndConditions<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
                        break;
                    case Shared.ActionsLocation.Tags.Language:
                        actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenLanguage<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, a, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
                        break;
                    // Any other tag is handled the same way as a missing actions location.
                    default:
                        actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;
                        break;
                }
            }
            else
            {
                actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;
            }

            // Both branches below fill this with a reader of one type that yields an optional
            // Actions.View. Because of that, the step after them doesn't depend on whether a panel
            // was chosen.
            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> optionalInfo;
            if (actionsInfo.IsSome)
            {
                // Unwraps the chosen info's reader so it can be adapted. Its result type is a
                // plain Actions.View, not the optional form needed downstream.
                Platform.Domain.Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> actionsReader = actionsInfo.Value.ViewInfo;
                // ActionReaderAsOptionalForActionsTag takes the chosen reader and becomes the
                // function inside the new Reader. This is how that reader gets the
                // FSharpValueOption<Actions.View> result type that this branch must produce.
                optionalInfo = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(new Platform.Domain.Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ActionReaderAsOptionalForActionsTag<d, e, f, a, b, c>(actionsReader)));
            }
            else
            {
                // With no panel, the result is fixed as Ok(ValueNone), paired with the Monoid's
                // empty view output. This path adds no output of its own and its result is never
                // an Error.
                Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> emptyWriter = new Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Platform.Domain.Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
                // The prebuilt writer is handed to ConstantOptionalActionForActionsTag, which
                // becomes the function inside this branch's reader. No Actions view info is
                // involved here.
                optionalInfo = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(new Platform.Domain.Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantOptionalActionForActionsTag<d, e, f, a, b, c>(emptyWriter)));
            }

            // The optional reader is the only input to the next step that depends on the tag.
            // valueViewInfo and dbj are the same for every call on this instance.
            Platform.Domain.Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> optionalReader = optionalInfo.ViewInfo;
            // OptionalPanelThenRecordPickedAction receives valueViewInfo, dbj and the optional
            // reader as the function of the final Reader. Its result is a two-level Result. The
            // outer level keeps the ViewError from the earlier steps, and the inner level holds
            // either an Identified<AuthenticatedIdentity, OkView> or an ErrorView.
            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>> info = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(new Platform.Domain.Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new OptionalPanelThenRecordPickedAction<d, e, f, a, b, c>(valueViewInfo, dbj, optionalReader)));
            Platform.Domain.Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Platform.Domain.Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Platform.Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader = info.ViewInfo;
            // The combined reader runs against this instance's environment, not one built from the
            // location argument. The location only decides which panel, if any, takes part.
            return reader.Reader.Invoke(environment);
        }
    }
}
