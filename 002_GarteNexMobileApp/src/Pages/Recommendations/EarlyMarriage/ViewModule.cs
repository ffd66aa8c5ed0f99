/*
 * Builds the view for the early-marriage recommendations topic and holds small helpers that other
 * topic pages reuse. The view reads the optional topic location from the environment and,
 * alongside it, writes a header title. It then picks a sub-page from that location and runs the
 * sub-page with the location replaced by Unit. Next it sets the header back link according to
 * whether a sub-page was chosen, and wraps the result in the topic's View. Every step is a
 * ViewInfo: a reader of the environment that yields a writer holding output plus an Ok value or a
 * message, and the helpers at the end build, lift and map these.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using WhatIsEarlyMarriagePage = GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage;
using WhatToDoEarlyMarriageRiskPage = GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk;
using EarlyMarriageLegalRegulationPage = GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation;
using EarlyMarriageOffenderPunishmentPage = GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage
{
    public static class ViewModule
    {
        /// <summary>
        /// Entry point for the early-marriage topic: it hands topicInfo the title string, the back
        /// link used while a sub-page is open, the location-to-page chooser and the View
        /// constructor, fixing TLocation, TTopic and TView to the early-marriage types.
        /// </summary>
        public static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<EarlyMarriageLocation>,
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
            return topicInfo<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage, EarlyMarriageLocation, EarlyMarriage, View>(
                "earlyMarriage", Shared.Header.Back.EarlyMarriage, earlyMarriageOption<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage>, option => new View(option));
        }

        /// <summary>
        /// The page of a recommendations topic (early marriage, domestic violence, natural
        /// disasters): the title, the chosen page of the topic, and the back link.
        /// </summary>
        internal static ViewInfo<ViewEnvironment<TState, FSharpValueOption<TLocation>, TIdentity, TNow, TValue>, ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, TView>
            topicInfo<TState, TIdentity, TNow, TValue, TTarget, TRedirect, TTranslation, TNavigationLabel, TMessage, TLocation, TTopic, TView>(
                string title,
                Shared.Header.Back overview,
                Func<FSharpValueOption<TLocation>, ViewInfo<ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>, ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<TTopic>>> topicOption,
                Func<FSharpValueOption<TTopic>, TView> view)
        {
            // The builder supplies MergeSources and Bind; every other step here is built with the
            // helpers at the end of the class.
            var builder = ViewInfoBuilder.viewInfo;

            // Reads the optional topic location straight from the environment and writes empty
            // output, so this source contributes only a value to the merge.
            var locationInfo =
                create((ViewEnvironment<TState, FSharpValueOption<TLocation>, TIdentity, TNow, TValue> environment) =>
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<TLocation>>(
                        environment.Location,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>()));

            var titleHeader = Shared.Header.OutputModule.empty;
            // Sets only the title; the back field is copied from the empty header, leaving the
            // back link to the later step that knows whether a topic was chosen.
            var titleInfo =
                output<
                    ViewEnvironment<TState, FSharpValueOption<TLocation>, TIdentity, TNow, TValue>,
                    ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                    TMessage>(
                    headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                        new Shared.Header.Output(
                            titleHeader.Back,
                            MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome(title)))));

            // The merge yields a pair of the location and Unit from the title step; the title step
            // ignores the environment, so the title is written whichever page ends up shown.
            var sources = builder.MergeSources(locationInfo, titleInfo);

            // The continuation's result is itself a bound ViewInfo, so the sub-page is chosen and
            // run only after the location has been read.
            return builder.Bind(sources, fun((ValueTuple<FSharpValueOption<TLocation>, Unit> source) =>
            {
                // The chooser receives the location taken from the environment, and the page it
                // returns is adapted to this environment through withoutLocation.
                var pageInfo =
                    withoutLocation<TState, TIdentity, TNow, TValue, ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<TTopic>, TLocation>(
                        topicOption(source.Item1));

                return builder.Bind(pageInfo, fun((FSharpValueOption<TTopic> topic) =>
                {
                    // The overview (no topic) links back to the general recommendations list. A
                    // chosen topic links back to the topic's overview.
                    var back =
                        topic.IsNone ?
                        Shared.Header.Back.Recommendations :
                        overview;

                    // Mirror of the title step: it writes the back link and copies the title from
                    // the empty header. For example, with no location the chooser gives ValueNone
                    // and back is Recommendations; with a WhatToDoEarlyMarriageRisk location a
                    // topic is set and back is the overview argument, Back.EarlyMarriage for this
                    // topic.
                    var backHeader = Shared.Header.OutputModule.empty;
                    var backInfo =
                        output<
                            ViewEnvironment<TState, FSharpValueOption<TLocation>, TIdentity, TNow, TValue>,
                            ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>,
                            TMessage>(
                            headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>(
                                new Shared.Header.Output(
                                    MVOption<Shared.Header.Back>.NewMVOption(FSharpValueOption<Shared.Header.Back>.NewValueSome(back)),
                                    backHeader.Title)));

                    // backInfo yields Unit, so map discards it and returns the view built from the
                    // topic, while the back header stays in the output.
                    return map(backInfo, (Unit _) => view(topic));
                }));
            }));
        }

        /// <summary>
        /// Chooses the early-marriage sub-page from the optional location and returns it as an
        /// optional EarlyMarriage: ValueNone when there is no location, otherwise the sub-page's
        /// view wrapped in the matching case.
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
            FSharpValueOption<EarlyMarriage>>
            earlyMarriageOption<
                TState,
                TIdentity,
                TNow,
                TValue,
                TTarget,
                TRedirect,
                TTranslation,
                TNavigationLabel,
                TMessage>
            (FSharpValueOption<EarlyMarriageLocation> locationOption)
        {
            // No location means the topic overview; the ValueNone result with empty output is
            // built once and returned for every environment.
            if (locationOption.IsNone)
            {
                var none =
                    ok<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>, TMessage, FSharpValueOption<EarlyMarriage>>(
                        FSharpValueOption<EarlyMarriage>.ValueNone,
                        Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>());

                return create((ViewEnvironment<TState, Unit, TIdentity, TNow, TValue> _) => none);
            }

            // Three tags select their own pages; every other tag falls through to the
            // WhatIsEarlyMarriage page, so a location case not listed here shows that page. Each
            // sub-page is instantiated for the Unit-location environment that withoutLocation
            // later supplies.
            var earlyMarriageInfo = locationOption.Item.Tag switch
            {
                EarlyMarriageLocation.Tags.EarlyMarriageLegalRegulation =>
                    map(
                        EarlyMarriageLegalRegulationPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => EarlyMarriage.NewEarlyMarriageLegalRegulation(view)),
                EarlyMarriageLocation.Tags.WhatToDoEarlyMarriageRisk =>
                    map(
                        WhatToDoEarlyMarriageRiskPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => EarlyMarriage.NewWhatToDoEarlyMarriageRisk(view)),
                EarlyMarriageLocation.Tags.EarlyMarriageOffenderPunishment =>
                    map(
                        EarlyMarriageOffenderPunishmentPage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => EarlyMarriage.NewEarlyMarriageOffenderPunishment(view)),
                _ =>
                    map(
                        WhatIsEarlyMarriagePage.ViewModule.info<
                            ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>,
                            TTarget,
                            TRedirect,
                            TTranslation,
                            TNavigationLabel,
                            TMessage>(),
                        view => EarlyMarriage.NewWhatIsEarlyMarriage(view))
            };

            // Every chosen page is wrapped in ValueSome, which is what makes topicInfo use the
            // overview back link rather than Recommendations.
            return map(earlyMarriageInfo, earlyMarriage => FSharpValueOption<EarlyMarriage>.NewValueSome(earlyMarriage));
        }

        /// <summary>
        /// Lets a page built for a Unit-location environment run inside this page's environment,
        /// which carries an optional topic location.
        /// </summary>
        private static ViewInfo<
            ViewEnvironment<
                TState,
                FSharpValueOption<TLocation>,
                TIdentity,
                TNow,
                TValue>,
            TOut,
            TMessage,
            T>
            withoutLocation<TState, TIdentity, TNow, TValue, TOut, TMessage, T, TLocation>
            (ViewInfo<ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>, TOut, TMessage, T> info)
        {
            // Sub-pages are built against an environment whose location is Unit, so they never see
            // the topic's location. F# unit appears as null from C#, which is why null is
            // passed. State, identity, time and value are passed through unchanged.
            return create((ViewEnvironment<TState, FSharpValueOption<TLocation>, TIdentity, TNow, TValue> environment) =>
                info.ViewInfo.Reader.Invoke(
                    new ViewEnvironment<TState, Unit, TIdentity, TNow, TValue>(
                        environment.State,
                        null,
                        environment.Identity,
                        environment.Now,
                        environment.Value)));
        }

        /// <summary>
        /// Builds a view output whose only non-empty part is the given header: every other field of
        /// both the app value and the view output is copied from their empty values.
        /// </summary>
        internal static ViewOutput<
            TTarget,
            TRedirect,
            AppViewOutputValue<
                TTranslation,
                TNavigationLabel>>
            headerOutput<TTarget, TRedirect, TTranslation, TNavigationLabel>
            (Shared.Header.Output header)
        {
            // Starting from the empty app value keeps pending state, navigation item, actions,
            // notification token update, unread messages and toasts empty, so a header step never
            // sets any of them.
            var emptyValue = AppViewOutputValue.empty<TTranslation, TNavigationLabel>();
            var value =
                new AppViewOutputValue<TTranslation, TNavigationLabel>(
                    emptyValue.IsPending,
                    emptyValue.NavigationItem,
                    header,
                    emptyValue.Actions,
                    emptyValue.NotificationTokenUpdate,
                    emptyValue.UnreadOnlineMessages,
                    emptyValue.Toasts);

            // Expiration, entity targets, connectivity issues and redirect location likewise come
            // from the monoid's empty output.
            var emptyOutput = Monoid.Empty<ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>>();
            return new ViewOutput<TTarget, TRedirect, AppViewOutputValue<TTranslation, TNavigationLabel>>(
                emptyOutput.Expiration,
                emptyOutput.EntityTargets,
                emptyOutput.ConnectivityIssues,
                emptyOutput.RedirectLocation,
                value);
        }

        /// <summary>
        /// Lifts a fixed output into a ViewInfo that ignores its environment and succeeds with
        /// Unit; null stands for F# unit, and the result writer is built once and shared by every
        /// run.
        /// </summary>
        internal static ViewInfo<TEnv, TOut, TMessage, Unit> output<TEnv, TOut, TMessage>(TOut value)
        {
            // The Unit writer is rewrapped so its value becomes an Ok result, the form every
            // ViewInfo reader must return.
            var written = new Writer<TOut, Unit>(null, value);
            var result =
                new Writer<TOut, FSharpResult<Unit, TMessage>>(
                    FSharpResult<Unit, TMessage>.NewOk(written.Value),
                    written.Output);

            return create((TEnv _) => result);
        }

        /// <summary>
        /// Pairs a successful value with the output written alongside it; used for steps that
        /// cannot fail.
        /// </summary>
        internal static Writer<TOut, FSharpResult<T, TMessage>> ok<TOut, TMessage, T>(T value, TOut output)
        {
            return new Writer<TOut, FSharpResult<T, TMessage>>(FSharpResult<T, TMessage>.NewOk(value), output);
        }

        /// <summary>
        /// Runs the wrapped info with the same environment and maps only the Ok value; an Error
        /// message passes through unchanged, and the written output is kept as it is, so mapping
        /// never adds or drops output.
        /// </summary>
        internal static ViewInfo<TEnv, TOut, TMessage, U> map<TEnv, TOut, TMessage, T, U>(
            ViewInfo<TEnv, TOut, TMessage, T> info,
            Func<T, U> mapping)
        {
            return create((TEnv environment) =>
            {
                var written = info.ViewInfo.Reader.Invoke(environment);
                return new Writer<TOut, FSharpResult<U, TMessage>>(
                    ResultModule.Map(FSharpFunc<T, U>.FromConverter(value => mapping(value)), written.Value),
                    written.Output);
            });
        }

        /// <summary>
        /// Wraps a plain function from environment to writer in the Reader that ViewInfo expects,
        /// converting the delegate to an F# function so callers can pass lambdas.
        /// </summary>
        internal static ViewInfo<TEnv, TOut, TMessage, T> create<TEnv, TOut, TMessage, T>(
            Func<TEnv, Writer<TOut, FSharpResult<T, TMessage>>> run)
        {
            return new ViewInfo<TEnv, TOut, TMessage, T>(
                new Reader<TEnv, Writer<TOut, FSharpResult<T, TMessage>>>(
                    FSharpFunc<TEnv, Writer<TOut, FSharpResult<T, TMessage>>>.FromConverter(environment => run(environment))));
        }

        /// <summary>
        /// Converts a C# delegate to an F# function, the form the builder's Bind takes for its
        /// continuation.
        /// </summary>
        internal static FSharpFunc<T, U> fun<T, U>(Func<T, U> function)
        {
            return FSharpFunc<T, U>.FromConverter(value => function(value));
        }
    }
}
