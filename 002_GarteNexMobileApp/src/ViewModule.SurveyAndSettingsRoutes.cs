/*
 * Adapts child view readers for the survey and settings screens so they can run inside the parent
 * actions view. The scoped readers take an environment that carries an ActionsLocation, rebuild it
 * with a unit location while copying state, identity, time and value, and pass it to an inner
 * reader. The mappers run a survey or settings reader and lift its successful child view into the
 * parent view through a singleton case function, leaving the writer output unchanged. Chaining a
 * scoped reader over a mapper lets child views run against the parent's routing environment.
 */
using System;
using Microsoft.FSharp.Core;
using SView = GarteNex.Mobile.App.Actions.Survey.View;
using WView = GarteNex.Mobile.App.Actions.Settings.View;
using AView = GarteNex.Mobile.App.Actions.View;
using AppViewError = GarteNex.Platform.Mvu.ViewError<
    GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
    GarteNex.Platform.Mvu.EntityStatusView<string>,
    GarteNex.Platform.Mvu.EntityStatusView<string>,
    Microsoft.FSharp.Core.Unit,
    Microsoft.FSharp.Core.Unit>;
using ViewResult = Microsoft.FSharp.Core.FSharpResult<
    GarteNex.Mobile.App.Actions.View,
    GarteNex.Platform.Mvu.ViewError<
        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        Microsoft.FSharp.Core.Unit,
        Microsoft.FSharp.Core.Unit>>;
using LocalEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<
    GarteNex.Mobile.App.Shared.State,
    Microsoft.FSharp.Core.Unit,
    GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
    System.DateTimeOffset,
    GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ActionsEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<
    GarteNex.Mobile.App.Shared.State,
    GarteNex.Mobile.App.Shared.ActionsLocation,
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
using SurveyWriter = GarteNex.Platform.Domain.Writer<
    GarteNex.Platform.Mvu.ViewOutput<
        GarteNex.Mobile.App.Shared.EntityTarget,
        GarteNex.Mobile.App.Shared.Location,
        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>,
    Microsoft.FSharp.Core.FSharpResult<
        GarteNex.Mobile.App.Actions.Survey.View,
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
using SurveyReader = GarteNex.Platform.Domain.Reader<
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
            GarteNex.Mobile.App.Actions.Survey.View,
            GarteNex.Platform.Mvu.ViewError<
                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                Microsoft.FSharp.Core.Unit,
                Microsoft.FSharp.Core.Unit>>>>;
using SettingsReader = GarteNex.Platform.Domain.Reader<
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
            GarteNex.Mobile.App.Actions.Settings.View,
            GarteNex.Platform.Mvu.ViewError<
                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                Microsoft.FSharp.Core.Unit,
                Microsoft.FSharp.Core.Unit>>>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SurveyScopedReader : FSharpFunc<ActionsEnvironment, ActionsWriter>
    {
        /// <summary>
        /// Runs the wrapped reader against a copy of the incoming environment whose location has
        /// been dropped, so readers written against the unit-location environment can run under the
        /// actions route.
        /// </summary>
        public override ActionsWriter Invoke(ActionsEnvironment environment)
        {
            // The field's Reader property is the function that actually produces the writer; the
            // wrapper itself performs no other work.
            FSharpFunc<LocalEnvironment, ActionsWriter> inner = reader.Reader;
            // Passes null for the unit location, since F# represents the unit value as null. The
            // actions location is discarded, and the other four parts are forwarded as they are.
            return inner.Invoke(new LocalEnvironment(environment.State, null, environment.Identity, environment.Now, environment.Value));
        }
    }

    [Serializable]
    internal sealed class SurveyViewCase : FSharpFunc<SView, AView>
    {
        /// <summary>
        /// Holds no state, so one shared instance serves every map call and no function object is
        /// allocated per invocation.
        /// </summary>
        internal static readonly SurveyViewCase Instance = new SurveyViewCase();

        /// <summary>
        /// Construction is internal so that outside code reaches the function only through
        /// Instance.
        /// </summary>
        internal SurveyViewCase()
        {
        }

        /// <summary>
        /// Wraps a survey view in the Survey case of the parent view union; it is used as the
        /// mapping function for successful results.
        /// </summary>
        public override AView Invoke(SView item)
        {
            return AView.NewSurvey(item);
        }
    }

    /// <summary>
    /// Turns a reader that yields a survey view into one that yields the parent actions view,
    /// working in the unit-location environment.
    /// </summary>
    [Serializable]
    internal sealed class SurveyViewMapper : FSharpFunc<LocalEnvironment, ActionsWriter>
    {
        /// <summary>
        /// Stores the survey-level reader whose result gets lifted; the constructor assigns it, and
        /// Invoke reads it on each call.
        /// </summary>
        public SurveyReader ma;

        internal SurveyViewMapper(SurveyReader ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Steps: run the survey reader, map its result, then rebuild a writer that has the new
        /// result and the original output.
        /// </summary>
        public override ActionsWriter Invoke(LocalEnvironment environment)
        {
            // Running the inner reader first gives both the result value and the accumulated view
            // output, which must stay paired.
            SurveyWriter written = ma.Reader.Invoke(environment);
            // F# Result.Map applies SurveyViewCase only to an Ok value. For example,
            // Ok(surveyView) becomes Ok(Survey surveyView), while an Error passes through
            // unchanged because both result types share the same error type.
            ViewResult mapped = ResultModule.Map<SView, AView, AppViewError>(SurveyViewCase.Instance, written.Value);
            // Output is copied over unmodified. Only the value type changes, so any output the
            // survey reader emitted still reaches the caller.
            return new ActionsWriter(mapped, written.Output);
        }
    }

    /// <summary>
    /// Mirrors SurveyScopedReader for the settings route. It adapts a reader over the unit-location
    /// environment so it accepts the actions environment.
    /// </summary>
    [Serializable]
    internal sealed class SettingsScopedReader : FSharpFunc<ActionsEnvironment, ActionsWriter>
    {
        /// <summary>
        /// The reader to run after the location is removed. It already yields the parent view, so
        /// it is expected to be a reader that has been mapped from settings.
        /// </summary>
        public ActionsReader reader;

        internal SettingsScopedReader(ActionsReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Rebuilds the environment without its location and runs the wrapped reader, returning
        /// that reader's writer as is.
        /// </summary>
        public override ActionsWriter Invoke(ActionsEnvironment environment)
        {
            FSharpFunc<LocalEnvironment, ActionsWriter> inner = reader.Reader;
            // Null stands for F# unit in the location slot. State, identity, current time and
            // environment value pass through unchanged.
            return inner.Invoke(new LocalEnvironment(environment.State, null, environment.Identity, environment.Now, environment.Value));
        }
    }

    /// <summary>
    /// Lifts a settings view into the parent view union. It plays the same role as SurveyViewCase
    /// for the settings branch.
    /// </summary>
    [Serializable]
    internal sealed class SettingsViewCase : FSharpFunc<WView, AView>
    {
        /// <summary>
        /// A stateless singleton, shared by every mapping call for the settings branch.
        /// </summary>
        internal static readonly SettingsViewCase Instance = new SettingsViewCase();

        internal SettingsViewCase()
        {
        }

        /// <summary>
        /// Builds the Settings case of the parent view around the given settings view.
        /// </summary>
        public override AView Invoke(WView item)
        {
            return AView.NewSettings(item);
        }
    }

    [Serializable]
    internal sealed partial class SettingsViewMapper : FSharpFunc<LocalEnvironment, ActionsWriter>
    {
        /// <summary>
        /// The settings-level reader whose successful view is meant to be wrapped by
        /// SettingsViewCase. Its result type is the settings view, not the parent view.
        /// </summary>
        public SettingsReader ma;

        /// <summary>
        /// Only captures the reader. Nothing runs until the mapper is invoked with an environment.
        /// </summary>
        internal SettingsViewMapper(SettingsReader ma)
        {
            this.ma = ma;
        }
    }
}
