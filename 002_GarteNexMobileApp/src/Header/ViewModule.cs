/*
 * Builds the header's view as a reader over the view environment that yields a logged result. The
 * header environment is first projected out of the environment's nested value and bound, together
 * with the view-info builder, in EnvironmentBinding. To render, an optional back view is built
 * only when the header environment carries a back entry, and it is tagged with that entry. That
 * back reader is bundled with the title and language readers in HeaderViewReader. Every piece is a
 * Reader returning a Writer of log and result, so logs travel alongside Ok or error values, and
 * pieces that log nothing start from the monoid's empty value.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using HeaderBack = GarteNex.Mobile.App.Shared.Header.Back;
using HeaderEnvironment = GarteNex.Mobile.App.Shared.Header.Environment;

namespace GarteNex.Mobile.App.Header
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Information about creating a view.
        /// </summary>
        /// <returns><see cref="ViewInfo{TEnvironment, TLog, TError, TMsg}"/></returns>
        public static ViewInfo<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, TLog, TError, View> info<IO, ICache, HttpClient, IConfig, TLog, TError>() where TLog : IMonoid<TLog>
        {
            // The shared builder is not used here directly; it is handed on to EnvironmentBinding
            // together with the environment reader.
            var g = ViewInfoBuilder.viewInfo;
            // Projects the header environment by reading Value twice: first the view environment's
            // AppViewEnvironmentValue, then that wrapper's HeaderEnvironment content.
            var environment = new Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, HeaderEnvironment>(
                FSharpFunc<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, HeaderEnvironment>.FromConverter(x => x.Value.Value));
            // Lifts the projection into the view-info shape. It cannot fail and writes nothing, so
            // the result is always Ok and the log is Monoid.Empty.
            var info = new ViewInfo<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, TLog, TError, HeaderEnvironment>(
                new Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<HeaderEnvironment, TError>>>(
                    FSharpFunc<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<HeaderEnvironment, TError>>>.FromConverter(
                        x => new Writer<TLog, FSharpResult<HeaderEnvironment, TError>>(FSharpResult<HeaderEnvironment, TError>.NewOk(environment.Reader.Invoke(x)), Monoid.Empty<TLog>()))));
            // info.ViewInfo is the Reader itself, which EnvironmentBinding receives alongside the
            // builder.
            var reader = info.ViewInfo;
            return new ViewInfo<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, TLog, TError, View>(
                new Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<View, TError>>>(
                    new EnvironmentBinding<IO, ICache, HttpClient, IConfig, TLog, TError>(g, reader)));
        }

        /// <summary>
        /// Takes an already projected header environment and renders the header against the full
        /// view environment captured at construction, since the child views are typed over that
        /// full environment and not only the header part.
        /// </summary>
        internal sealed class HeaderViewContinuation<IO, ICache, HttpClient, IConfig, TLog, TError> : FSharpFunc<HeaderEnvironment, Writer<TLog, FSharpResult<View, TError>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// Both fields are stored as given by the constructor; Invoke passes environment to the
            /// combined reader when it finally runs it.
            /// </summary>
            public ViewInfo.Builder builder;
            public ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>> environment;

            internal HeaderViewContinuation(ViewInfo.Builder builder, ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>> environment)
            {
                this.builder = builder;
                this.environment = environment;
            }

            /// <summary>
            /// Builds the three child readers first and runs them only at the end, so every child
            /// sees the same captured environment.
            /// </summary>
            public override Writer<TLog, FSharpResult<View, TError>> Invoke(HeaderEnvironment headerEnvironment)
            {
                // Reading Back through Item gives a value option: ValueSome when a back entry
                // exists, and ValueNone otherwise.
                FSharpValueOption<HeaderBack> back = headerEnvironment.Back.Item;
                Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>> backView;
                if (back.IsSome)
                {
                    var key = back.Item;
                    // Back's view info takes the whole view environment type as its environment
                    // parameter, so its reader can be invoked with x directly.
                    var view = Back.ViewModule.info<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, TLog, TError>().ViewInfo;
                    backView = new Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>>(
                        FSharpFunc<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>>.FromConverter(x =>
                        {
                            // Runs the back view; written.Value holds its result and
                            // written.Output holds its log.
                            var written = view.Reader.Invoke(x);
                            // On Ok the back view is paired with the key it was built for, while
                            // an error passes through unchanged.
                            var identified = ResultModule.Map(
                                FSharpFunc<Back.View, Identified<HeaderBack, Back.View>>.FromConverter(item => new Identified<HeaderBack, Back.View>(key, item)),
                                written.Value);
                            // Wraps the Ok value in ValueSome so both branches share one type, and
                            // keeps the back view's log untouched. For example, Ok(v) becomes
                            // Ok(ValueSome(Identified(key, v))), and Error(e) stays Error(e).
                            return new Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>(
                                ResultModule.Map(
                                    FSharpFunc<Identified<HeaderBack, Back.View>, FSharpValueOption<Identified<HeaderBack, Back.View>>>.FromConverter(item => FSharpValueOption<Identified<HeaderBack, Back.View>>.NewValueSome(item)),
                                    identified),
                                written.Output);
                        }));
                }
                else
                {
                    // Without a back entry no back view is built. The result is Ok(ValueNone) with
                    // an empty log, created once and returned for every environment.
                    var none = new Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>(
                        FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>.NewOk(FSharpValueOption<Identified<HeaderBack, Back.View>>.ValueNone),
                        Monoid.Empty<TLog>());
                    backView = new Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>>(
                        FSharpFunc<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>>.FromConverter(_ => none));
                }

                // Title's info takes only the dependency types, while Language's info also takes
                // HeaderEnvironment; both readers are typed over the same view environment as
                // backView.
                var title = Title.ViewModule.info<IO, ICache, HttpClient, IConfig, TLog, TError>().ViewInfo;
                var language = Language.ViewModule.info<IO, ICache, HttpClient, IConfig, HeaderEnvironment, TLog, TError>().ViewInfo;
                // Bundles the three readers into one view info; none of them has run yet at this
                // point.
                var header = new ViewInfo<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, TLog, TError, View>(
                    new Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<View, TError>>>(
                        new HeaderViewReader<IO, ICache, HttpClient, IConfig, TLog, TError>(backView, title, language)));
                // Runs the combined reader against the environment captured in the constructor,
                // not against anything derived from headerEnvironment.
                return header.ViewInfo.Reader.Invoke(environment);
            }
        }

        internal sealed partial class HeaderViewReader<IO, ICache, HttpClient, IConfig, TLog, TError> : FSharpFunc<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<View, TError>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// Readers for the optional back view, the title and the language, each producing its
            /// own log and result; back yields ValueNone when the header has no back entry.
            /// </summary>
            public Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>> back;
            public Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<Title.View, TError>>> title;
            public Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<Language.View, TError>>> language;

            internal HeaderViewReader(
                Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>>> back,
                Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<Title.View, TError>>> title,
                Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<Language.View, TError>>> language)
            {
                this.back = back;
                this.title = title;
                this.language = language;
            }
        }

        internal sealed partial class EnvironmentBinding<IO, ICache, HttpClient, IConfig, TLog, TError> : FSharpFunc<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<View, TError>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// The builder taken from ViewInfoBuilder.viewInfo and the reader that extracts the
            /// header environment, both stored exactly as info passed them.
            /// </summary>
            public ViewInfo.Builder builder;
            public Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<HeaderEnvironment, TError>>> reader;

            internal EnvironmentBinding(ViewInfo.Builder builder, Reader<ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>>, Writer<TLog, FSharpResult<HeaderEnvironment, TError>>> reader)
            {
                this.builder = builder;
                this.reader = reader;
            }
        }
    }
}
