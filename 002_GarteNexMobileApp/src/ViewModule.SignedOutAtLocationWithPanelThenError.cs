/*
 * Maps a Location to the finished writer for a signed-out screen by first choosing an optional
 * actions panel and then running a combined view. The panel comes from the location's actions
 * part. Terms-and-conditions and language locations get a panel reader from the actions view
 * module, and any other or absent actions location gets a constant Ok(ValueNone) writer with empty
 * output. That panel reader, together with this instance's valueViewInfo and deh, is passed to
 * OptionalPanelThenSignedOutAsError. The resulting reader is then run against the instance's
 * environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using ActionsViewModule = GarteNex.Mobile.App.Actions.ViewModule;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class SignedOutScreenAtLocationForLocationReader<d, e, f, a, c, b> : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The class is an FSharpFunc, so F# code can call it as a function of Location. Each
            /// call rebuilds the reader chain, so the returned writer depends on the location
            /// passed in and on the environment held by this instance.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Location location)
            {
                // Starts as ValueNone so that a location with no actions part, or one that is
                // neither terms-and-conditions nor language, falls through to the no-panel branch
                // below.
                FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, ActionsView>> actionsViewInfo =
                    FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, ActionsView>>.ValueNone;

                // cts is the actions sub-location; a panel can be chosen only when it is present.
                FSharpValueOption<ActionsLocation> actionsLocation = location.cts;
                if (actionsLocation.IsSome)
                {
                    ActionsLocation value = actionsLocation.Item;
                    // Only two cases are matched here; any other ActionsLocation case leaves
                    // actionsViewInfo as ValueNone, with no error raised.
                    if (value.IsTermsAndConditions)
                    {
                        // The terms-and-conditions info takes AppViewEnvironmentValue<a> as its
                        // environment-value type argument.
                        actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, ActionsView>>.NewValueSome(
                            ActionsViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
                    }
                    else if (value.IsLanguage)
                    {
                        // The language info takes the bare a instead, so the two generic calls
                        // differ in their type arguments and are not copies of each other.
                        actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, ActionsView>>.NewValueSome(
                            ActionsViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, a, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
                    }
                }

                // Lifts the panel result to FSharpValueOption<ActionsView> so both branches
                // produce one shared type for the combined view to accept.
                ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<ActionsView>> optionalViewInfo;
                if (actionsViewInfo.IsSome)
                {
                    // Only the reader inside the chosen ViewInfo is kept; ActionsPanelAsSome wraps
                    // it so the panel's result is exposed as an optional ActionsView.
                    Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<ActionsView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> actionsReader = actionsViewInfo.Item.ViewInfo;
                    optionalViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<ActionsView>>(
                        new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new ViewModule.ActionsPanelAsSome<d, e, f, a, c, b>(actionsReader)));
                }
                else
                {
                    // With no panel, the result is fixed in advance as ValueNone rather than
                    // computed from the environment.
                    FSharpValueOption<ActionsView> noView = FSharpValueOption<ActionsView>.ValueNone;
                    // The writer holds Ok(ValueNone) and Monoid.Empty output, so on its own it
                    // adds nothing to the accumulated ViewOutput and carries no ViewError.
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> noViewWriter =
                        new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                            FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(noView),
                            Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>>());
                    // ConstantOptionalActionsPanel is built from this prebuilt writer, giving the
                    // no-panel case the same reader shape as the panel case.
                    optionalViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<ActionsView>>(
                        new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new ViewModule.ConstantOptionalActionsPanel<d, e, f, a, c, b>(noViewWriter)));
                }

                // The combined view takes the raw reader, so it is unwrapped from its ViewInfo
                // here.
                Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> optionalView = optionalViewInfo.ViewInfo;

                // Combines valueViewInfo, deh and the optional panel reader into one reader whose
                // result nests two layers: the outer FSharpResult carries ViewError failures, and
                // the inner holds either Identified<AuthenticatedIdentity, OkView> or ErrorView.
                ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> viewInfo =
                    new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                        new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new ViewModule.OptionalPanelThenSignedOutAsError<d, e, f, a, c, b>(valueViewInfo, deh, optionalView)));

                Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader = viewInfo.ViewInfo;
                // This is the one place the view is evaluated; everything above only builds
                // readers. The caller receives a Writer pairing the accumulated ViewOutput with
                // the nested result.
                return reader.Reader.Invoke(environment);
            }
        }
    }
}
