/*
 * Builds the view info for the recommendations page in three steps. It reads the optional page
 * location from the environment, writes the tab selection and header into the output, and then
 * builds the view of the topic the location names. Each topic's own view info runs through
 * withLocation, which gives it an environment carrying that topic's sub location in place of this
 * page's location. The topic's result is tagged with the matching Recommendations case and wrapped
 * in ValueSome. The final View pairs that option with true.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using NavigationItem = GarteNex.Mobile.App.Shared.TabBar.NavigationItem;
using DomesticViolenceTopic = GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence;
using NaturalDisastersTopic = GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters;
using TobaccoControlTopic = GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl;
using EarlyMarriageTopic = GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage;
// The page helpers (output, ok, map, create, fun) are those of EarlyMarriage.ViewModule.
using static GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.ViewModule;

namespace GarteNex.Mobile.App.Pages.Recommendations
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ViewModule
    {
        /// <summary>
        /// Location and identity are fixed to this page's location option and
        /// AuthenticatedIdentity; the caller picks every other type argument.
        /// </summary>
        public static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<RecommendationsPageLocation>,
                AuthenticatedIdentity,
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

            // Passes the environment's location on as this step's value and adds nothing to the
            // output.
            var locationInfo =
                create((ViewEnvironment<TState, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, TNow, TValue> environment) =>
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<RecommendationsPageLocation>>(
                        environment.Location,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>()));

            // Selects the recommendations tab and titles the topics list with the tab's own label.
            // A chosen topic writes its title after this one, and the later title is the one shown.
            var emptyValue = AppViewOutputValue.empty<TTranslation, TNavigationLabel>();
            // Only its Back value is reused, so this header keeps the empty back link while
            // setting a title.
            var emptyHeader = Shared.Header.OutputModule.empty;
            // Apart from the navigation item and header, every app value field is copied from the
            // empty value. This step's own value is Unit, which appears below as the tuple's
            // second item.
            var tabInfo =
                output<
                    ViewEnvironment<TState, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, TNow, TValue>,
                    ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                    TMessage>(
                    valueOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                        new AppViewOutputValue<TTranslation, TNavigationLabel>(
                            emptyValue.IsPending,
                            MVOption<NavigationItem>.NewMVOption(FSharpValueOption<NavigationItem>.NewValueSome(NavigationItem.Recommendations)),
                            new Shared.Header.Output(
                                emptyHeader.Back,
                                MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("safetyTips"))),
                            emptyValue.Actions,
                            emptyValue.NotificationTokenUpdate,
                            emptyValue.UnreadOnlineMessages,
                            emptyValue.Toasts)));

            // Pairs the two steps' values into one tuple of location and Unit for the bind below.
            var sources = builder.MergeSources(locationInfo, tabInfo);

            // Steps run in order: read the location and write the tab, then build the chosen
            // topic, which writes its own title and back link.
            return builder.Bind(sources, fun((ValueTuple<FSharpValueOption<RecommendationsPageLocation>, Unit> source) =>
                // Nothing in the environment tells whether the human rights protection department
                // applies, so the section is always shown.
                map(
                    recommendationsOption<TState, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>(source.Item1),
                    recommendationsOption => new View(recommendationsOption, true))));
        }

        /// <summary>
        /// Turns an optional page location into an optional Recommendations value, building a new
        /// view info on each call.
        /// </summary>
        private static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<RecommendationsPageLocation>,
                AuthenticatedIdentity,
                TNow,
                TValue>,
            ViewOutput<
                TTarget,
                TRedirect,
                AppViewOutputValue<
                    TTranslation,
                    TNavigationLabel>>,
            TMessage,
            FSharpValueOption<Recommendations>>
            recommendationsOption<
                TState,
                TNow,
                TValue,
                TTarget,
                TRedirect,
                TTranslation,
                TNavigationLabel,
                TMessage>
            (FSharpValueOption<RecommendationsPageLocation> locationOption)
        {
            // With no location the topics list is shown: Ok(ValueNone) with empty output.
            if (locationOption.IsNone)
            {
                // Built once, then returned by the reader for any environment, which the reader
                // ignores.
                var none =
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<Recommendations>>(
                        FSharpValueOption<Recommendations>.ValueNone,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>());

                return create((ViewEnvironment<TState, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, TNow, TValue> _) => none);
            }

            // Each topic runs with its own sub page location (ValueNone for the topic's list). The
            // last case is the one left when the others don't match, as F# compiles a full match.
            var recommendationsInfo = locationOption.Item switch
            {
                RecommendationsPageLocation.DomesticViolence location =>
                    map(
                        withLocation(
                            location.Item,
                            DomesticViolenceTopic.ViewModule.info<TState, AuthenticatedIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>()),
                        view => Recommendations.NewDomesticViolence(view)),
                RecommendationsPageLocation.NaturalDisasters location =>
                    map(
                        withLocation(
                            location.Item,
                            NaturalDisastersTopic.ViewModule.info<TState, AuthenticatedIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>()),
                        view => Recommendations.NewNaturalDisasters(view)),
                RecommendationsPageLocation.TobaccoControl location =>
                    map(
                        withLocation(
                            location.Item,
                            TobaccoControlTopic.ViewModule.info<TState, AuthenticatedIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>()),
                        view => Recommendations.NewTobaccoControl(view)),
                _ =>
                    map(
                        withLocation(
                            ((RecommendationsPageLocation.EarlyMarriage)locationOption.Item).Item,
                            EarlyMarriageTopic.ViewModule.info<TState, AuthenticatedIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>()),
                        view => Recommendations.NewEarlyMarriage(view))
            };

            // Wraps whichever topic was chosen in ValueSome, so only an absent location yields
            // ValueNone.
            return map(recommendationsInfo, recommendations => FSharpValueOption<Recommendations>.NewValueSome(recommendations));
        }

        /// <summary>
        /// Lets a topic built for an environment carrying its own location run inside this page's
        /// environment. State, identity, time and value are passed through unchanged.
        /// </summary>
        private static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<RecommendationsPageLocation>,
                AuthenticatedIdentity,
                TNow,
                TValue>,
            TOut,
            TMessage,
            T>
            withLocation<TState, TLocation, TNow, TValue, TOut, TMessage, T>
            (TLocation location, ViewInfo<ViewEnvironment<TState, TLocation, AuthenticatedIdentity, TNow, TValue>, TOut, TMessage, T> info)
        {
            // The location is captured when withLocation is called, and the environment's own
            // location is dropped. For example, TobaccoControl with a ValueNone sub location runs
            // the topic's info with ValueNone as its location. The new environment is built each
            // time the reader runs.
            return create((ViewEnvironment<TState, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, TNow, TValue> environment) =>
                info.ViewInfo.Reader.Invoke(
                    new ViewEnvironment<TState, TLocation, AuthenticatedIdentity, TNow, TValue>(
                        environment.State,
                        location,
                        environment.Identity,
                        environment.Now,
                        environment.Value)));
        }

        /// <summary>
        /// Builds an output carrying the given app value. Every other field is taken from its
        /// empty value.
        /// </summary>
        private static ViewOutput<
            TTarget,
            TRedirect,
            AppViewOutputValue<
                TTranslation,
                TNavigationLabel>>
            valueOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>
            (AppViewOutputValue<TTranslation, TNavigationLabel> value)
        {
            // Its expiration, entity targets, connectivity issues and redirect location are copied
            // into the new output unchanged.
            var emptyOutput = Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>();
            return new ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>(
                emptyOutput.Expiration,
                emptyOutput.EntityTargets,
                emptyOutput.ConnectivityIssues,
                emptyOutput.RedirectLocation,
                value);
        }
    }
}
