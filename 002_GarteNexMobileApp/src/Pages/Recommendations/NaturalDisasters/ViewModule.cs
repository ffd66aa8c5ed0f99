/*
 * Builds the view info for the natural disasters topic. info hands topicInfo the string
 * "naturalDisasters", the back-header entry and naturalDisastersOption, then wraps the resulting
 * option in View. naturalDisastersOption turns an optional location into view info: no location
 * yields ValueNone with empty output, while a location's tag picks one of nine page infos. Each
 * page info is mapped into the matching NaturalDisasters case and then into ValueSome. The page
 * infos run with Unit in their location slot, so the location affects them only through this
 * choice.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using EarthquakePage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake;
using FloodsPage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods;
using FirePage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire;
using LandslidePage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide;
using WindPage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind;
using ThunderstormPage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm;
using ChemicalPage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical;
using NaturalGasPage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas;
using MudflowPage = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow;
// The page helpers (topicInfo, ok, map, create) are those of EarlyMarriage.ViewModule.
using static GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.ViewModule;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters
{
    /// <summary>
    /// Holds only static methods and no fields, so it keeps no state of its own between calls.
    /// </summary>
    public static class ViewModule
    {
        /// <summary>
        /// Generic over every part of the environment and output, so the caller fixes the concrete
        /// types. Its environment carries the optional location, while its result type is this
        /// topic's View.
        /// </summary>
        public static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<NaturalDisastersLocation>,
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
            // The last two arguments are the step from a location to page info and the wrap of the
            // optional page into View. The location and page types are given explicitly as
            // NaturalDisastersLocation and NaturalDisasters.
            return topicInfo<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage, NaturalDisastersLocation, NaturalDisasters, View>(
                "naturalDisasters", Shared.Header.Back.NaturalDisasters, naturalDisastersOption<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>, option => new View(option));
        }

        /// <summary>
        /// Takes the location as an argument rather than reading it from its environment, whose
        /// location slot is Unit. The returned info produces ValueNone when there is no location
        /// and ValueSome of a page otherwise.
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
            FSharpValueOption<NaturalDisasters>>
            naturalDisastersOption<
                TState,
                TIdentity,
                TNow,
                TValue,
                TTarget,
                TRedirect,
                TTranslation,
                TNavigationLabel,
                TMessage>
            (FSharpValueOption<NaturalDisastersLocation> locationOption)
        {
            // Item is read only after this check, since a ValueNone carries no location.
            if (locationOption.IsNone)
            {
                // Built once per call and shared by every run of the returned info: a ValueNone
                // result paired with Monoid.Empty's output for this output type.
                var none =
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<NaturalDisasters>>(
                        FSharpValueOption<NaturalDisasters>.ValueNone,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>());

                // The environment is discarded, so every run without a location gives the same
                // result whatever the state, identity, time or value.
                return create((ViewEnvironment<TState, Unit, TIdentity, TNow, TValue> _) => none);
            }

            // Every tag but the first has its own arm here; the first, and any tag not listed,
            // falls to the default and shows the Earthquake page.
            var naturalDisastersInfo = locationOption.Item.Tag switch
            {
                NaturalDisastersLocation.Tags.Floods =>
                    map(
                        FloodsPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewFloods(view)),
                NaturalDisastersLocation.Tags.Fire =>
                    map(
                        FirePage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewFire(view)),
                NaturalDisastersLocation.Tags.Landslide =>
                    map(
                        LandslidePage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewLandslide(view)),
                NaturalDisastersLocation.Tags.Wind =>
                    map(
                        WindPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewWind(view)),
                NaturalDisastersLocation.Tags.Thunderstorm =>
                    map(
                        ThunderstormPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewThunderstorm(view)),
                NaturalDisastersLocation.Tags.Chemical =>
                    map(
                        ChemicalPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewChemical(view)),
                NaturalDisastersLocation.Tags.NaturalGas =>
                    map(
                        NaturalGasPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewNaturalGas(view)),
                NaturalDisastersLocation.Tags.Mudflow =>
                    map(
                        MudflowPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewMudflow(view)),
                _ =>
                    map(
                        EarthquakePage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => NaturalDisasters.NewEarthquake(view))
            };

            // Lifts whichever page was chosen into ValueSome, so both branches return
            // FSharpValueOption<NaturalDisasters>. For a Wind location, the Wind page's view v
            // becomes NewWind(v) in the switch, ValueSome(NewWind(v)) here, and new
            // View(ValueSome(NewWind(v))) once info wraps it.
            return map(naturalDisastersInfo, naturalDisasters => FSharpValueOption<NaturalDisasters>.NewValueSome(naturalDisasters));
        }
    }
}
