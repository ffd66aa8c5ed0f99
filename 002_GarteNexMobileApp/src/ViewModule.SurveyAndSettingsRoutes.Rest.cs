/*
 * Adapts readers that run against an environment whose location slot is Unit and whose identity is
 * already authenticated. All of them produce writers of actions-panel output with an Actions.View
 * result. SurveyScopedReader only stores such a reader for the partial class's other members to
 * use. SettingsViewMapper runs its inner reader against the same environment and re-tags the
 * settings view as an Actions.View, so the result fits wherever a general actions view is
 * expected. The long aliases fix every generic slot, so changing one means changing the readers
 * they are used with.
 */
using System;
using Microsoft.FSharp.Core;
using WView = GarteNex.Mobile.App.Actions.Settings.View;
using AView = GarteNex.Mobile.App.Actions.View;
using AppViewError = GarteNex.Platform.Mvu.ViewError<
    GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
    GarteNex.Platform.Mvu.EntityStatusView<string>,
    GarteNex.Platform.Mvu.EntityStatusView<string>,
    Microsoft.FSharp.Core.Unit,
    Microsoft.FSharp.Core.Unit>;
using LocalEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<
    GarteNex.Mobile.App.Shared.State,
    Microsoft.FSharp.Core.Unit,
    GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
    System.DateTimeOffset,
    GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ActionsWriter = GarteNex.Platform.Domain.Writer<
    GarteNex.Platform.Mvu.ViewOutput<
        GarteNex.Mobile.App.Shared.EntityTarget,
        GarteNex.Mobile.App.Shared.Location,
        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>,
    Microsoft.FSharp.Core.FSharpResult<
        GarteNex.Mobile.App.Actions.View,
        GarteNex.Platform.Mvu.ViewError<
            GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
            GarteNex.Platform.Mvu.EntityStatusView<string>,
            GarteNex.Platform.Mvu.EntityStatusView<string>,
            Microsoft.FSharp.Core.Unit,
            Microsoft.FSharp.Core.Unit>>>;
using ActionsReader = GarteNex.Platform.Domain.Reader<
    GarteNex.Platform.Mvu.ViewEnvironment<
        GarteNex.Mobile.App.Shared.State,
        Microsoft.FSharp.Core.Unit,
        GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
        System.DateTimeOffset,
        GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>,
    GarteNex.Platform.Domain.Writer<
        GarteNex.Platform.Mvu.ViewOutput<
            GarteNex.Mobile.App.Shared.EntityTarget,
            GarteNex.Mobile.App.Shared.Location,
            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>,
        Microsoft.FSharp.Core.FSharpResult<
            GarteNex.Mobile.App.Actions.View,
            GarteNex.Platform.Mvu.ViewError<
                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                Microsoft.FSharp.Core.Unit,
                Microsoft.FSharp.Core.Unit>>>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SurveyScopedReader
    {
        /// <summary>
        /// The wrapped reader: it takes the Unit-location environment and yields the writer of
        /// actions output with an Actions.View or error result.
        /// </summary>
        public ActionsReader reader;

        /// <summary>
        /// Stores the reader as given, with no null check.
        /// </summary>
        internal SurveyScopedReader(ActionsReader reader)
        {
            this.reader = reader;
        }
    }

    /// <summary>
    /// Runs the settings reader and lifts its Ok value into the Settings case.
    /// </summary>
    internal sealed partial class SettingsViewMapper
    {
        /// <summary>
        /// Runs the inner reader once and leaves its output as it is, changing only the success
        /// type of the result from the settings view to Actions.View.
        /// </summary>
        public override ActionsWriter Invoke(LocalEnvironment environment)
        {
            var written = ma.Reader.Invoke(environment);
            // ResultModule.Map applies SettingsViewCase.Instance to an Ok settings view only; an
            // error passes through as the same AppViewError, and written.Output goes into the new
            // writer so nothing recorded by the settings run is dropped.
            return new ActionsWriter(ResultModule.Map<WView, AView, AppViewError>(SettingsViewCase.Instance, written.Value), written.Output);
        }
    }
}
