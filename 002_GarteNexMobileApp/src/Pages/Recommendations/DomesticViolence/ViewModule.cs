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
// The page helpers (headerOutput, output, ok, map, create, fun) are those of EarlyMarriage.ViewModule.
using static GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.ViewModule;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence
{
    public static class ViewModule
    {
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
            var builder = ViewInfoBuilder.viewInfo;

            // Reads the location from the environment without writing any output.
            var locationInfo =
                create((ViewEnvironment<TState, FSharpValueOption<DomesticViolenceLocation>, TIdentity, TNow, TValue> environment) =>
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<DomesticViolenceLocation>>(
                        environment.Location,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>()));

            var titleHeader = Shared.Header.OutputModule.empty;
            // Only the title is set here. The back target is copied from the empty header, and the
            // back link is written later as a separate output.
            var titleInfo =
                output<
                    ViewEnvironment<TState, FSharpValueOption<DomesticViolenceLocation>, TIdentity, TNow, TValue>,
                    ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                    TMessage>(
                    headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                        new Shared.Header.Output(
                            titleHeader.Back,
                            MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("domesticViolence")))));

            var sources = builder.MergeSources(locationInfo, titleInfo);

            // Steps run in order: read the location and write the title, then build the chosen
            // topic page, then write the back link. The back link depends on whether a topic was
            // found.
            return builder.Bind(sources, fun((ValueTuple<FSharpValueOption<DomesticViolenceLocation>, Unit> source) =>
            {
                var domesticViolenceInfo =
                    withoutLocation(
                        domesticViolenceOption<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>(
                            source.Item1));

                return builder.Bind(domesticViolenceInfo, fun((FSharpValueOption<DomesticViolence> domesticViolenceOption) =>
                {
                    // The overview (no topic) links back to the general recommendations list. A
                    // chosen topic links back to the domestic-violence overview.
                    var back =
                        domesticViolenceOption.IsNone ?
                        Shared.Header.Back.Recommendations :
                        Shared.Header.Back.DomesticViolence;

                    var backHeader = Shared.Header.OutputModule.empty;
                    // Only the back target is set here. The title is copied from the empty header,
                    // so the title written earlier is not repeated.
                    var backInfo =
                        output<
                            ViewEnvironment<TState, FSharpValueOption<DomesticViolenceLocation>, TIdentity, TNow, TValue>,
                            ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                            TMessage>(
                            headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                                new Shared.Header.Output(
                                    MVOption<Shared.Header.Back>.NewMVOption(FSharpValueOption<Shared.Header.Back>.NewValueSome(back)),
                                    backHeader.Title)));

                    // backInfo adds only output. The view itself comes from the topic option, so
                    // the back link never affects what is shown.
                    return map(backInfo, (Unit _) => new View(domesticViolenceOption));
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
            // With no location, no sub-page is built. The result is Ok(ValueNone) with empty
            // output for any environment.
            if (locationOption.IsNone)
            {
                var none =
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<DomesticViolence>>(
                        FSharpValueOption<DomesticViolence>.ValueNone,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>());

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

            // A matched location always produces ValueSome. ValueNone comes only from the
            // no-location branch.
            return map(domesticViolenceInfo, domesticViolence => FSharpValueOption<DomesticViolence>.NewValueSome(domesticViolence));
        }

        /// <summary>
        /// Lets a page built for a Unit-location environment run inside this page's environment,
        /// which carries an optional domestic-violence location.
        /// </summary>
        private static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<DomesticViolenceLocation>,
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
            // the domestic-violence location. F# unit appears as null from C#, which is why null is
            // passed. State, identity, time and value are passed through unchanged.
            return create((ViewEnvironment<TState, FSharpValueOption<DomesticViolenceLocation>, TIdentity, TNow, TValue> environment) =>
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
