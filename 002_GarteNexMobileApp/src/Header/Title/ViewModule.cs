/*
 * Builds the header title's view as a Reader over the view environment that yields a Writer
 * carrying a Result. It pulls the header environment out of the view environment, wraps it as an
 * Ok with an empty log, then maps that Ok through a projection that turns the optional title into
 * a View. The log from the first stage is carried into the final Writer as it is, so this method
 * adds no output of its own. A missing title becomes an empty string, not an error.
 */
using System;

using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Header.Title
{
    public static class ViewModule
    {
        /// <summary>
        /// The only type argument fixed here is the app value, AppViewEnvironmentValue over the
        /// header environment; the other five pass through untouched, and the log type must be a
        /// monoid so that an empty output can be made.
        /// </summary>
        public static ViewInfo<
                ViewEnvironment<ViewEnvironmentDomainDepModel,
                    ViewEnvironmentDomainStaticDepModel,
                    ViewEnvironmentValueStaticDepModel,
                    ViewEnvironmentValueDepModel,
                    AppViewEnvironmentValue<Shared.Header.Environment>
                >,
                MonoidOutput,
                Error,
                View
            >
            info<
                ViewEnvironmentDomainDepModel,
                ViewEnvironmentDomainStaticDepModel,
                ViewEnvironmentValueStaticDepModel,
                ViewEnvironmentValueDepModel,
                MonoidOutput,
                Error
            >() where MonoidOutput : IMonoid<MonoidOutput>
        {
            // Reads the header environment by taking Value twice, first from the view environment
            // and then from the app value it holds; the lambda makes no check of its own before
            // either access.
            var environmentReader =
                new Reader<
                    ViewEnvironment<
                        ViewEnvironmentDomainDepModel,
                        ViewEnvironmentDomainStaticDepModel,
                        ViewEnvironmentValueStaticDepModel,
                        ViewEnvironmentValueDepModel,
                        AppViewEnvironmentValue<Shared.Header.Environment>
                    >,
                    Shared.Header.Environment>(
                    FuncConvert.FromFunc<
                        ViewEnvironment<
                            ViewEnvironmentDomainDepModel,
                            ViewEnvironmentDomainStaticDepModel,
                            ViewEnvironmentValueStaticDepModel,
                            ViewEnvironmentValueDepModel,
                            AppViewEnvironmentValue<Shared.Header.Environment>
                        >,
                        Shared.Header.Environment>(
                        optL => optL.Value.Value));

            // Lifts that plain reader into the ViewInfo shape, so that the projection below can be
            // composed with it like any other view stage.
            var environmentInfo =
                new ViewInfo<
                    ViewEnvironment<
                        ViewEnvironmentDomainDepModel,
                        ViewEnvironmentDomainStaticDepModel,
                        ViewEnvironmentValueStaticDepModel,
                        ViewEnvironmentValueDepModel,
                        AppViewEnvironmentValue<Shared.Header.Environment>
                    >,
                    MonoidOutput,
                    Error,
                    Shared.Header.Environment>(
                    new Reader<
                        ViewEnvironment<
                            ViewEnvironmentDomainDepModel,
                            ViewEnvironmentDomainStaticDepModel,
                            ViewEnvironmentValueStaticDepModel,
                            ViewEnvironmentValueDepModel,
                            AppViewEnvironmentValue<Shared.Header.Environment>
                        >,
                        Writer<MonoidOutput, FSharpResult<Shared.Header.Environment, Error>>>(
                        FuncConvert.FromFunc<
                            ViewEnvironment<
                                ViewEnvironmentDomainDepModel,
                                ViewEnvironmentDomainStaticDepModel,
                                ViewEnvironmentValueStaticDepModel,
                                ViewEnvironmentValueDepModel,
                                AppViewEnvironmentValue<Shared.Header.Environment>
                            >,
                            Writer<MonoidOutput, FSharpResult<Shared.Header.Environment, Error>>>(
                            environment => {
                                // Always Ok, with Monoid.Empty as the log, so this stage adds no
                                // output and no error of its own.
                                return new Writer<MonoidOutput,
                                    FSharpResult<Shared.Header.Environment, Error>>(
                                        FSharpResult<
                                            Shared.Header.Environment, Error>.NewOk(
                                                environmentReader.Reader.Invoke(environment)),
                                        Monoid.Empty<MonoidOutput>());
                            })));

            // Taken once, outside the returned lambda, so that each call of the returned reader
            // reuses this stage instead of rebuilding it.
            var environmentViewInfo = environmentInfo.ViewInfo;

            var projectView =
                FuncConvert.FromFunc<Shared.Header.Environment, View>(
                    environment => {
                        // Fallback for a missing title: ValueNone projects to View(""), while
                        // ValueSome "Beds" projects to View("Beds").
                        var defaultArg = string.Empty;
                        var projectedValue =
                            Microsoft.FSharp.Core.ValueOption.DefaultValue<string>(
                                defaultArg,
                                environment.Title.Item);
                        return new View(projectedValue);
                    });

            // Composes the two stages into the returned view: run the environment stage, then map
            // its result to a View.
            return
                new ViewInfo<
                    ViewEnvironment<
                        ViewEnvironmentDomainDepModel,
                        ViewEnvironmentDomainStaticDepModel,
                        ViewEnvironmentValueStaticDepModel,
                        ViewEnvironmentValueDepModel,
                        AppViewEnvironmentValue<Shared.Header.Environment>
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
                            AppViewEnvironmentValue<Shared.Header.Environment>
                        >,
                        Writer<MonoidOutput, FSharpResult<View, Error>>>(
                        FuncConvert.FromFunc<
                            ViewEnvironment<
                                ViewEnvironmentDomainDepModel,
                                ViewEnvironmentDomainStaticDepModel,
                                ViewEnvironmentValueStaticDepModel,
                                ViewEnvironmentValueDepModel,
                                AppViewEnvironmentValue<Shared.Header.Environment>
                            >,
                            Writer<MonoidOutput, FSharpResult<View, Error>>>(
                            environment => {
                                // Runs the environment stage for this environment; written holds
                                // both the Result and the log that stage produced.
                                var written = environmentViewInfo.Reader.Invoke(environment);
                                // ResultModule.Map applies projectView only to an Ok and passes an
                                // Error through unchanged; the log is copied from written.Output,
                                // so whatever the first stage wrote is kept as it is.
                                return new Writer<MonoidOutput, FSharpResult<View, Error>>(
                                    ResultModule.Map(projectView, written.Value),
                                    written.Output);
                            })));
        }
    }
}
