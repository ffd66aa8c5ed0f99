/*
 * Defines function objects deriving from FSharpFunc that run a feature's WhenProfileNotFilled view
 * computation through a Reader/Writer pipeline and reshape its result into a nested FSharpResult.
 * The inner level of that result is Identified<AuthenticatedIdentity, OkView> or ErrorView, and
 * the outer level is ViewError. DeferredProfileFormAsErrorAfterRecordedAction takes Unit and does
 * all its work when invoked: it wraps the feature reader in MapProfileNotFilled and runs it
 * against environment. RecordedActionStepThenProfileFormAsError takes a ViewEnvironment, and
 * RecordActionThenProfileForm takes an optional Actions.View. Both return the same Writer and
 * nested result type, so their results line up with the deferred step's, and here they hold only
 * their captured constructor arguments.
 */
using System;
using System.Diagnostics;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class DeferredProfileFormAsErrorAfterRecordedAction<d, e, f, a, c, b>
        : FSharpFunc<Unit, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The Unit argument carries nothing and is not read. Taking Unit delays building and
        /// running the mapped reader until something invokes this function, and each call repeats
        /// the whole mapping and run.
        /// </summary>
        public override Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Unit unit)
        {
            // The feature's unmapped reader, whose result is either a WhenProfileNotFilled.View or
            // a ViewError. It is taken first so that MapProfileNotFilled wraps it, not an already
            // mapped reader.
            Reader<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::GarteNex.Mobile.App.WhenProfileNotFilled.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> featureReader = valueViewInfo.ViewInfo;

            // Wraps MapProfileNotFilled around the feature's reader so that the outer result becomes a nested
            // FSharpResult. The inner level carries either an Identified<AuthenticatedIdentity,
            // OkView> or an ErrorView. The outer level still carries the ViewError, so view errors
            // stay separate from the Ok/Error choice the mapping makes.
            ViewInfo<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>> mappedInfo =
                new(new Reader<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                    new MapProfileNotFilled<d, e, f, a, c, b>(featureReader)));

            // The reader that runs is read back through mappedInfo.ViewInfo. Its type is identical
            // to the Reader passed to the ViewInfo constructor above, so the nested result type is
            // kept.
            Reader<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mappedReader = mappedInfo.ViewInfo;

            // Runs the mapped reader once against environment and returns its Writer unchanged.
            // That Writer holds both the ViewOutput built during the run and the nested result, so
            // a ViewError from the feature reaches the caller in the outer level, not as an
            // ErrorView.
            return mappedReader.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// Holds the state for one step of the view computation: the feature's ViewInfo, the builder,
    /// and a Unit-valued reader. Its function type matches the nested result that DeferredProfileFormAsErrorAfterRecordedAction produces, so
    /// the two can be chained.
    /// </summary>
    [Serializable]
    internal sealed partial class RecordedActionStepThenProfileFormAsError<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
        : FSharpFunc<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, TOutput, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The feature's ViewInfo, whose success value is WhenProfileNotFilled.View. Its
        /// environment, output and error types equal this function's own, so only the success value
        /// differs from the nested result the function returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, TOutput, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, global::GarteNex.Mobile.App.WhenProfileNotFilled.View> valueViewInfo;

        /// <summary>
        /// The builder passed to the constructor, stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// A reader over the same environment and output whose success value is Unit, so a run
        /// yields only a ViewOutput and either success or a ViewError. Because Unit carries no
        /// view, the nested Identified/ErrorView result this function returns cannot come from this
        /// reader alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, TOutput, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

        /// <summary>
        /// Assigns each argument to the field of the same name without checks, so a null argument
        /// is kept as null.
        /// </summary>
        [DebuggerNonUserCode]
        internal RecordedActionStepThenProfileFormAsError(ViewInfo<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, TOutput, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, global::GarteNex.Mobile.App.WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, TOutput, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class RecordActionThenProfileForm<d, e, f, a, c, b>
        : FSharpFunc<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, Writer<ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Same ViewInfo type that DeferredProfileFormAsErrorAfterRecordedAction reads its feature
        /// reader from, with the type parameters in the same order (d, e, f, a, c, b). The
        /// WhenProfileNotFilled.View result type therefore lines up between the two classes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, global::GarteNex.Mobile.App.WhenProfileNotFilled.View> valueViewInfo;

        /// <summary>
        /// Holds the constructor's builder argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder dgq;

        /// <summary>
        /// The ViewEnvironment captured at construction. This function's input is only an optional
        /// Actions.View, so this field is the only environment the object holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Copies its three arguments into fields with no validation. The environment is stored as
        /// the value passed in, so it reflects the state at construction and not at a later invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal RecordActionThenProfileForm(ViewInfo<ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, global::GarteNex.Mobile.App.WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            // The builder argument is stored under dgq, while
            // RecordedActionStepThenProfileFormAsError keeps the same kind of value in a field
            // named builder.
            dgq = builder;
            this.environment = environment;
        }
    }
}
