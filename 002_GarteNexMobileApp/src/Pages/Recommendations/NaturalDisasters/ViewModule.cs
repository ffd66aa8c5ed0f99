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
// The page helpers (headerOutput, output, ok, map, create, fun) are those of EarlyMarriage.ViewModule.
using static GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.ViewModule;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters
{
    public static class ViewModule
    {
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
            var builder = ViewInfoBuilder.viewInfo;

            // Reads the location from the environment without writing any output.
            var locationInfo =
                create((ViewEnvironment<TState, FSharpValueOption<NaturalDisastersLocation>, TIdentity, TNow, TValue> environment) =>
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<NaturalDisastersLocation>>(
                        environment.Location,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>()));

            var titleHeader = Shared.Header.OutputModule.empty;
            // Only the title is set here. The back target is copied from the empty header, and the
            // back link is written later as a separate output.
            var titleInfo =
                output<
                    ViewEnvironment<TState, FSharpValueOption<NaturalDisastersLocation>, TIdentity, TNow, TValue>,
                    ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                    TMessage>(
                    headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                        new Shared.Header.Output(
                            titleHeader.Back,
                            MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("naturalDisasters")))));

            var sources = builder.MergeSources(locationInfo, titleInfo);

            // Steps run in order: read the location and write the title, then build the chosen
            // topic page, then write the back link. The back link depends on whether a topic was
            // found.
            return builder.Bind(sources, fun((ValueTuple<FSharpValueOption<NaturalDisastersLocation>, Unit> source) =>
            {
                var naturalDisastersInfo =
                    withoutLocation(
                        naturalDisastersOption<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>(
                            source.Item1));

                return builder.Bind(naturalDisastersInfo, fun((FSharpValueOption<NaturalDisasters> naturalDisastersOption) =>
                {
                    // The overview (no topic) links back to the general recommendations list. A
                    // chosen topic links back to the natural-disasters overview.
                    var back =
                        naturalDisastersOption.IsNone ?
                        Shared.Header.Back.Recommendations :
                        Shared.Header.Back.NaturalDisasters;

                    var backHeader = Shared.Header.OutputModule.empty;
                    // Only the back target is set here. The title is copied from the empty header,
                    // so the title written earlier is not repeated.
                    var backInfo =
                        output<
                            ViewEnvironment<TState, FSharpValueOption<NaturalDisastersLocation>, TIdentity, TNow, TValue>,
                            ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                            TMessage>(
                            headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                                new Shared.Header.Output(
                                    MVOption<Shared.Header.Back>.NewMVOption(FSharpValueOption<Shared.Header.Back>.NewValueSome(back)),
                                    backHeader.Title)));

                    // backInfo adds only output. The view itself comes from the topic option, so
                    // the back link never affects what is shown.
                    return map(backInfo, (Unit _) => new View(naturalDisastersOption));
                }));
            }));
        }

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
            // With no location, no sub-page is built. The result is Ok(ValueNone) with empty
            // output for any environment.
            if (locationOption.IsNone)
            {
                var none =
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<NaturalDisasters>>(
                        FSharpValueOption<NaturalDisasters>.ValueNone,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>());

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

            // A matched location always produces ValueSome. ValueNone comes only from the
            // no-location branch.
            return map(naturalDisastersInfo, naturalDisasters => FSharpValueOption<NaturalDisasters>.NewValueSome(naturalDisasters));
        }

        /// <summary>
        /// Lets a page built for a Unit-location environment run inside this page's environment,
        /// which carries an optional natural-disasters location.
        /// </summary>
        private static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<NaturalDisastersLocation>,
                TIdentity,
                TNow,
                TValue>,
            TOut,
            TMessage,
            T>
            withoutLocation<TState, TIdentity, TNow, TValue, TOut, TMessage, T>
            (ViewInfo<ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>, TOut, TMessage, T> info)
        {
            // Sub-pages are built against an environment whose location is Unit, so they never see
            // the natural-disasters location. F# unit appears as null from C#, which is why null is
            // passed. State, identity, time and value are passed through unchanged.
            return create((ViewEnvironment<TState, FSharpValueOption<NaturalDisastersLocation>, TIdentity, TNow, TValue> environment) =>
                info.ViewInfo.Reader.Invoke(
                    new ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>(
                        environment.State,
                        null,
                        environment.Identity,
                        environment.Now,
                        environment.Value)));
        }
    }
}
