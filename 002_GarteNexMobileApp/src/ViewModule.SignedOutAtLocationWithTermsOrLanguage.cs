/*
 * Renders the signed-out screen for a given location, with an optional actions panel shown first.
 * The closure reads the location's cts value and picks one actions view: terms and conditions,
 * language, or none. That choice becomes a view that always yields an optional Actions.View. It is
 * then combined with valueViewInfo and ddn through OptionalPanelThenSignedOutForValueViewClosure.
 * The combined reader is run against environment straight away, so each call returns a finished
 * Writer rather than a deferred view.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App 
{
    public static partial class ViewModule 
    {
        internal sealed partial class SignedOutScreenAtLocationForValueViewClosure<d, e, f, a, b, c> : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Returns both the produced view output and a nested result: the inner result carries
            /// the authenticated identified view or an error view, while the outer Error case
            /// carries a ViewError.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                >
            > Invoke(Location location) 
            {
                // Selects the actions panel from location.cts. A tag of 1 whose item has tag 0
                // picks infoWhenTermsAndConditions, and a tag of 1 whose item has tag 1 picks
                // infoWhenLanguage. Any other shape, including tag 0, gives ValueNone. The
                // language branch passes the bare a rather than AppViewEnvironmentValue<a>, yet
                // both branches produce the same ViewInfo type.
                FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>> actionsViewInfo =
                    location.cts is {Tag: 1, Item: {Tag: 0}}
                        ? FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>())
                        : location.cts is {Tag: 1, Item: {Tag: 1}}
                            ? FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, a, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>())
                            : FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;

                // Gives both outcomes the same shape, a view of FSharpValueOption<Actions.View>,
                // so the next step can handle them alike. When a panel exists (tag 1 is
                // ValueSome), MapToValueSome wraps its view so its value comes out as ValueSome.
                // Otherwise ConstantViewOption returns a fixed Writer holding Ok(ValueNone) with
                // Monoid.Empty output, so having no panel adds nothing to the output and is not an
                // error.
                ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> optionalViewInfo =
                    actionsViewInfo is {Tag: 1, Item: var some}
                        ? new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                            new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                                new MapToValueSome<d, e, f, a, b, c>(some.ViewInfo)))
                        : new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                            new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                                new ConstantViewOption<d, e, f, a, b, c>(
                                    new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                                        FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone),
                                        Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>()))));

                // Joins the optional panel view with valueViewInfo and ddn into one view that
                // yields the signed-out screen's final result. The panel view is passed unwrapped
                // via optionalViewInfo.ViewInfo.
                var viewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new OptionalPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c>(valueViewInfo, ddn, optionalViewInfo.ViewInfo)));
                // Runs the composed reader against the closure's environment right away. Because
                // of this, the location is the only input that changes between calls.
                return viewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
