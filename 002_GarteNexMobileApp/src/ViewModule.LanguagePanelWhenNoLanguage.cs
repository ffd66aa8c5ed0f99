/*
 * Function objects for the app's view layer that decide whether the language panel is shown.
 * AppLanguagePanelWhenNoLanguage reads the language from the environment value. When a language is
 * set, it yields a successful writer with empty output. Otherwise it wraps the language-selection
 * view info from the actions module and runs it. AppLanguagePanelForEnvironmentValue keeps a
 * builder and a reader of the environment value, and ConstantHeaderAndSignInResult returns a fixed
 * header and sign-in result whenever it is called.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AppLanguagePanelWhenNoLanguage : FSharpFunc<AppViewEnvironmentValue<Unit>, Writer<AppOutput, FSharpResult<Unit, AppError>>>
    {
        public override Writer<AppOutput, FSharpResult<Unit, AppError>> Invoke(AppViewEnvironmentValue<Unit> value)
        {
            FSharpValueOption<Language> language = value.Language;

            ViewInfo<AppEnvironment, AppOutput, AppError, Unit> info;
            // A chosen language means nothing needs rendering, so this branch succeeds and
            // contributes no output.
            if (language.IsSome)
            {
                // NewOk(null) carries the F# unit value, which .NET represents as null;
                // Monoid.Empty gives output that adds nothing when combined with other views'
                // output.
                var writer = new Writer<AppOutput, FSharpResult<Unit, AppError>>(
                    FSharpResult<Unit, AppError>.NewOk(null),
                    Monoid.Empty<AppOutput>());
                info = new ViewInfo<AppEnvironment, AppOutput, AppError, Unit>(
                    new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>(new ConstantRootUnitWriter<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(writer)));
            }
            else
            {
                var builder = ViewInfoBuilder.viewInfo;
                // This is the language-selection view info, specialised to this app's state,
                // location, identity and timestamp types.
                var languageInfo = Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, Unit, AppOutput, AppError>();
                info = new ViewInfo<AppEnvironment, AppOutput, AppError, Unit>(
                    new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>(new LanguagePanelAsOutputActions<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(builder, languageInfo.ViewInfo)));
            }

            // Both branches build the same ViewInfo shape, so the result always comes from running
            // its reader on environment.
            return info.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class AppLanguagePanelForEnvironmentValue : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>
    {
        /// <summary>
        /// Builder handed in with the reader, in the same role the language branch gives
        /// ViewInfoBuilder.viewInfo.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Produces the environment value from the app environment, together with any output and a
        /// possible view error.
        /// </summary>
        public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppViewEnvironmentValue<Unit>, AppError>>> reader;

        internal AppLanguagePanelForEnvironmentValue(
            ViewInfo.Builder builder,
            Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppViewEnvironmentValue<Unit>, AppError>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed class ConstantHeaderAndSignInResult : FSharpFunc<Unit, ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>>
    {
        public FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result;

        public Header.View header;

        internal ConstantHeaderAndSignInResult(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result, Header.View header)
        {
            this.result = result;
            this.header = header;
        }

        /// <summary>
        /// The unit argument is ignored, and each call returns the stored header and result as a
        /// tuple.
        /// </summary>
        public override ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> Invoke(Unit _) =>
            (header, result);
    }
}
