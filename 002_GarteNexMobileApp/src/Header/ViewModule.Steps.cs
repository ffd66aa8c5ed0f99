/*
 * Builds the header view inside a Writer that carries a TLog log beside a result. HeaderViewReader
 * runs the back, title and language readers one after another on the same environment, joins their
 * logs with TLog.Append and stops at the first error. EnvironmentBinding first reads the header
 * settings, then hands them with the builder to HeaderViewContinuation and puts the reading's log
 * ahead of the header's.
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
        internal sealed partial class HeaderViewReader<IO, ICache, HttpClient, IConfig, TLog, TError>
        {
            /// <summary>
            /// Runs the back, title and language views on the same environment and makes the
            /// header of them. Their outputs are appended in that order; the first error ends the
            /// header, with the output written before it.
            /// </summary>
            public override Writer<TLog, FSharpResult<View, TError>> Invoke(ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>> environment)
            {
                // Back runs first; if it fails, title and language are never invoked and only
                // back's log is returned.
                Writer<TLog, FSharpResult<FSharpValueOption<Identified<HeaderBack, Back.View>>, TError>> backWriter = back.Reader.Invoke(environment);
                if (backWriter.Value.IsError)
                {
                    return new Writer<TLog, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewError(backWriter.Value.ErrorValue), backWriter.Output);
                }
                Writer<TLog, FSharpResult<Title.View, TError>> titleWriter = title.Reader.Invoke(environment);
                // The logs are joined before title's result is checked, so a title error still
                // keeps both back's and title's output.
                TLog output = TLog.Append(backWriter.Output, titleWriter.Output);
                if (titleWriter.Value.IsError)
                {
                    return new Writer<TLog, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewError(titleWriter.Value.ErrorValue), output);
                }
                // Language runs only after back and title succeeded; its log follows theirs.
                Writer<TLog, FSharpResult<Language.View, TError>> languageWriter = language.Reader.Invoke(environment);
                output = TLog.Append(output, languageWriter.Output);
                if (languageWriter.Value.IsError)
                {
                    return new Writer<TLog, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewError(languageWriter.Value.ErrorValue), output);
                }
                // All three succeeded: the view takes back's optional link, the title and the
                // language, with the logs of all three in run order.
                return new Writer<TLog, FSharpResult<View, TError>>(
                    FSharpResult<View, TError>.NewOk(new View(backWriter.Value.ResultValue, titleWriter.Value.ResultValue, languageWriter.Value.ResultValue)),
                    output);
            }
        }

        internal sealed partial class EnvironmentBinding<IO, ICache, HttpClient, IConfig, TLog, TError>
        {
            /// <summary>
            /// Reads the header settings, then builds the header from them on the same
            /// environment; the header's output follows the reading's.
            /// </summary>
            public override Writer<TLog, FSharpResult<View, TError>> Invoke(ViewEnvironment<IO, ICache, HttpClient, IConfig, AppViewEnvironmentValue<HeaderEnvironment>> environment)
            {
                // The header settings are read from the same environment the header will be built
                // on.
                Writer<TLog, FSharpResult<HeaderEnvironment, TError>> headerEnvironment = reader.Reader.Invoke(environment);
                if (headerEnvironment.Value.IsError)
                {
                    return new Writer<TLog, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewError(headerEnvironment.Value.ErrorValue), headerEnvironment.Output);
                }
                // The builder gets the settings through HeaderViewContinuation together with the
                // original environment.
                Writer<TLog, FSharpResult<View, TError>> header = new HeaderViewContinuation<IO, ICache, HttpClient, IConfig, TLog, TError>(builder, environment).Invoke(headerEnvironment.Value.ResultValue);
                // The header's result, Ok or Error, passes through unchanged; only the logs are
                // joined, the reading's first.
                return new Writer<TLog, FSharpResult<View, TError>>(header.Value, TLog.Append(headerEnvironment.Output, header.Output));
            }
        }
    }
}
