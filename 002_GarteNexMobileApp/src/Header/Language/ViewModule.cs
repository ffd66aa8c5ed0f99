using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Header.Language
{
    /// <summary>
    /// Builds the view info for the header's language indicator. It has no state of its own;
    /// everything it shows is read from the view environment at invocation time.
    /// </summary>
    public static class ViewModule
    {
        /// <summary>
        /// The result is a reader over the view environment. It yields a writer holding Ok(View)
        /// and the accumulated output. The language is resolved again on every invocation, so a
        /// change of language shows on the next read.
        /// </summary>
        public static ViewInfo<
                ViewEnvironment<
                    ViewEnvironmentDomainDepModel,
                    ViewEnvironmentDomainStaticDepModel,
                    ViewEnvironmentValueStaticDepModel,
                    ViewEnvironmentValueDepModel,
                    AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                >,
                MonoidOutput,
                Error,
                View
            > info<
                ViewEnvironmentDomainDepModel,
                ViewEnvironmentDomainStaticDepModel,
                ViewEnvironmentValueStaticDepModel,
                ViewEnvironmentValueDepModel,
                ViewEnvironmentValueDynamicDepModel,
                MonoidOutput,
                Error
            >() where MonoidOutput : IMonoid<MonoidOutput>
        {
            // CurrentLanguage is a value option. It stays unresolved here so that the fallback to
            // Georgian happens in one place, in projectView.
            var languageReader =
                new Reader<
                    ViewEnvironment<
                        ViewEnvironmentDomainDepModel,
                        ViewEnvironmentDomainStaticDepModel,
                        ViewEnvironmentValueStaticDepModel,
                        ViewEnvironmentValueDepModel,
                        AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                    >,
                    FSharpValueOption<Shared.Language>>(
                    FuncConvert.FromFunc<
                        ViewEnvironment<
                            ViewEnvironmentDomainDepModel,
                            ViewEnvironmentDomainStaticDepModel,
                            ViewEnvironmentValueStaticDepModel,
                            ViewEnvironmentValueDepModel,
                            AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                        >,
                        FSharpValueOption<Shared.Language>>(
                        optL => optL.Value.Language));

            var languageInfo =
                new ViewInfo<
                    ViewEnvironment<
                        ViewEnvironmentDomainDepModel,
                        ViewEnvironmentDomainStaticDepModel,
                        ViewEnvironmentValueStaticDepModel,
                        ViewEnvironmentValueDepModel,
                        AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                    >,
                    MonoidOutput,
                    Error,
                    FSharpValueOption<Shared.Language>>(
                    new Reader<
                        ViewEnvironment<
                            ViewEnvironmentDomainDepModel,
                            ViewEnvironmentDomainStaticDepModel,
                            ViewEnvironmentValueStaticDepModel,
                            ViewEnvironmentValueDepModel,
                            AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                        >,
                        Writer<MonoidOutput, FSharpResult<FSharpValueOption<Shared.Language>, Error>>>(
                        FuncConvert.FromFunc<
                            ViewEnvironment<
                                ViewEnvironmentDomainDepModel,
                                ViewEnvironmentDomainStaticDepModel,
                                ViewEnvironmentValueStaticDepModel,
                                ViewEnvironmentValueDepModel,
                                AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                            >,
                            Writer<MonoidOutput, FSharpResult<FSharpValueOption<Shared.Language>, Error>>>(
                            environment => {
                                // Reading the language cannot fail, so the result is always Ok. It
                                // writes Monoid.Empty, so combining this step with other output
                                // leaves that output unchanged.
                                return new Writer<MonoidOutput,
                                    FSharpResult<FSharpValueOption<Shared.Language>, Error>>(
                                        FSharpResult<
                                            FSharpValueOption<Shared.Language>, Error>.NewOk(
                                                languageReader.Reader.Invoke(environment)),
                                        Monoid.Empty<MonoidOutput>());
                            })));

            var languageViewInfo = languageInfo.ViewInfo;

            var projectView =
                FuncConvert.FromFunc<FSharpValueOption<Shared.Language>, View>(
                    _ => {
                        // An unset language shows as Georgian; a set one shows as itself. For
                        // example, ValueNone gives View(Georgian), and ValueSome(x) gives View(x).
                        var arg = Microsoft.FSharp.Core.ValueOption.DefaultValue<Shared.Language>(
                                   Shared.Language.Georgian,
                                       _
                        );

                        return new View(arg);
                    });

            return
                new ViewInfo<
                    ViewEnvironment<
                        ViewEnvironmentDomainDepModel,
                        ViewEnvironmentDomainStaticDepModel,
                        ViewEnvironmentValueStaticDepModel,
                        ViewEnvironmentValueDepModel,
                        AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                    >,
                    MonoidOutput,
                    Error,
                    View>(
                    new Reader<
                        ViewEnvironment<
                            ViewEnvironmentDomainDepModel,
                            ViewEnvironmentDomainStaticDepModel,
                            ViewEnvironmentValueStaticDepModel,
                            ViewEnvironmentValueDepModel,
                            AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                        >,
                        Writer<MonoidOutput, FSharpResult<View, Error>>>(
                        FuncConvert.FromFunc<
                            ViewEnvironment<
                                ViewEnvironmentDomainDepModel,
                                ViewEnvironmentDomainStaticDepModel,
                                ViewEnvironmentValueStaticDepModel,
                                ViewEnvironmentValueDepModel,
                                AppViewEnvironmentValue<ViewEnvironmentValueDynamicDepModel>
                            >,
                            Writer<MonoidOutput, FSharpResult<View, Error>>>(
                            environment => {
                                // Map runs projectView only on Ok; an Error passes through
                                // untouched. The output written by the inner step is carried
                                // forward as is, so the projection adds no output of its own.
                                var written = languageViewInfo.Reader.Invoke(environment);
                                return new Writer<MonoidOutput, FSharpResult<View, Error>>(
                                    ResultModule.Map(projectView, written.Value),
                                    written.Output);
                            })));
        }
    }
}
