/*
 * Builds the view info for the domestic violence topic by handing topicInfo its name, the header
 * back target, a per-location builder and the View constructor. The builder turns an optional
 * DomesticViolenceLocation into a view info over an environment whose location slot is Unit. No
 * location gives Ok ValueNone with empty output, and a location picks the matching child page's
 * info by its tag. Each child's page view is wrapped in its DomesticViolence case and then in
 * ValueSome, so the option that reaches View tells which page is open.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using WhatIsDomesticViolencePage = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence;
using DomesticViolenceVariationsPage = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations;
using WhatToDoPage = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo;
using ViolatorPage = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator;
using PublicServicesPage = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices;
using HotLinePage = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine;
// The page helpers (topicInfo, ok, map, create) are those of EarlyMarriage.ViewModule.
using static GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.ViewModule;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence
{
    /// <summary>
    /// Only info is public; domesticViolenceOption is the per-location builder it passes on.
    /// </summary>
    public static class ViewModule
    {
        /// <summary>
        /// Here the environment's location slot is an optional DomesticViolenceLocation, while the
        /// builder yields view infos over Unit; topicInfo, from EarlyMarriage.ViewModule, joins the
        /// two, and the last lambda wraps the resulting option in View.
        /// </summary>
        public static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<DomesticViolenceLocation>,
                TIdentity,
                TNow,
                TValue>,
            ViewOutput<
                TTarget,
                TRedirect,
                AppViewOutputValue<
                    TTranslation,
                    TNavigationLabel>>,
            TMessage,
            View>
            info<
                TState,
                TIdentity,
                TNow,
                TValue,
                TTarget,
                TRedirect,
                TTranslation,
                TNavigationLabel,
                TMessage>
            ()
        {
            // The type arguments follow topicInfo's order: the nine pass-through parameters, then
            // the location type, the page union and the topic View.
            return topicInfo<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage, DomesticViolenceLocation, DomesticViolence, View>(
                "domesticViolence", Shared.Header.Back.DomesticViolence, domesticViolenceOption<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>, option => new View(option));
        }

        /// <summary>
        /// Receives the location as an argument; the view infos it returns read an environment
        /// whose location slot is Unit.
        /// </summary>
        private static ViewInfo<
            ViewEnvironment<
                TState,
                Unit,
                TIdentity,
                TNow,
                TValue>,
            ViewOutput<
                TTarget,
                TRedirect,
                AppViewOutputValue<
                    TTranslation,
                    TNavigationLabel>>,
            TMessage,
            FSharpValueOption<DomesticViolence>>
            domesticViolenceOption<
                TState,
                TIdentity,
                TNow,
                TValue,
                TTarget,
                TRedirect,
                TTranslation,
                TNavigationLabel,
                TMessage>
            (FSharpValueOption<DomesticViolenceLocation> locationOption)
        {
            // No location means the topic's own list: the result is Ok ValueNone with the monoid
            // empty output, so no child page header is written.
            if (locationOption.IsNone)
            {
                var none =
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<DomesticViolence>>(
                        FSharpValueOption<DomesticViolence>.ValueNone,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>());

                // The lambda ignores its environment and returns the one prebuilt value; its typed
                // parameter lets C# infer the environment type for create.
                return create((ViewEnvironment<TState, Unit, TIdentity, TNow, TValue> _) => none);
            }

            // Every tag but the first has its own arm here; the first, and any tag not listed,
            // falls to the default and shows the WhatIsDomesticViolence page.
            var domesticViolenceInfo = locationOption.Item.Tag switch
            {
                DomesticViolenceLocation.Tags.DomesticViolenceVariations =>
                    map(
                        DomesticViolenceVariationsPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => DomesticViolence.NewDomesticViolenceVariations(view)),
                DomesticViolenceLocation.Tags.WhatToDo =>
                    map(
                        WhatToDoPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => DomesticViolence.NewWhatToDo(view)),
                DomesticViolenceLocation.Tags.Violator =>
                    map(
                        ViolatorPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => DomesticViolence.NewViolator(view)),
                DomesticViolenceLocation.Tags.PublicServices =>
                    map(
                        PublicServicesPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => DomesticViolence.NewPublicServices(view)),
                DomesticViolenceLocation.Tags.HotLine =>
                    map(
                        HotLinePage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => DomesticViolence.NewHotLine(view)),
                _ =>
                    map(
                        WhatIsDomesticViolencePage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => DomesticViolence.NewWhatIsDomesticViolence(view))
            };

            // Example: a PublicServices location takes that arm, whose child reader yields Ok
            // View.PublicServices with the header output built in PublicServices.ViewModule; the
            // arm's map turns that into DomesticViolence.NewPublicServices, and this map into
            // ValueSome of it. The child info calls pass type arguments by position, so TTarget,
            // TRedirect, TTranslation, TNavigationLabel and TMessage fill the child's TNavigation,
            // TViewOut, TAction, TExternal and TError slots.
            return map(domesticViolenceInfo, domesticViolence => FSharpValueOption<DomesticViolence>.NewValueSome(domesticViolence));
        }
    }
}
