/*
 * Runs the language panel step in an app environment whose identity slot is Identity rather than
 * AuthenticatedIdentity. AppLanguagePanelWhenNoLanguage captures the environment.
 * AppLanguagePanelForEnvironmentValue runs its reader, then builds that step with the same
 * environment and passes it the value read. Both produce a Unit result, so the step contributes
 * only written output or an error.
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
    [Serializable]
    internal sealed partial class AppLanguagePanelWhenNoLanguage
    {
        /// <summary>
        /// This is the environment the reader ran against, so the panel step sees the same state
        /// and location as the value it receives.
        /// </summary>
        public AppEnvironment environment;

        internal AppLanguagePanelWhenNoLanguage(AppEnvironment environment) => this.environment = environment;
    }

    /// <summary>
    /// Runs the reader of the environment value, then the language panel step for it (AppLanguagePanelWhenNoLanguage).
    /// </summary>
    internal sealed partial class AppLanguagePanelForEnvironmentValue
    {
        /// <summary>
        /// A fresh AppLanguagePanelWhenNoLanguage is made on each call because it closes over this
        /// call's environment.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<Unit, AppError>> Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), value => new AppLanguagePanelWhenNoLanguage(environment).Invoke(value));
    }
}
