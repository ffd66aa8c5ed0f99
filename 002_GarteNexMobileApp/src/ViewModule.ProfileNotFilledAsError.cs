/*
 * Function objects here each take a view environment and return a Writer that pairs a view output
 * with a nested result, so they can be chained as view steps. Several are constants that ignore
 * the environment and return a writer fixed when they were built. MapProfileNotFilled runs a
 * source reader and, when it succeeds with a WhenProfileNotFilled.View, turns that view into an
 * inner error through the shared ToProfileNotFilledError instance. It leaves the recorded output
 * and any outer ViewError as they were. DeferredProfileFormAsErrorAfterRecordedAction takes a unit
 * argument and holds a view info, a builder and an environment captured when it is constructed.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ProfileFormNoActionsPanel<d, e, f, T3, c, b> : FSharpFunc<
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The environment argument is never read, so every call returns the same value whatever
        /// state, location or identity it carries.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> environment)
        {
            return a;
        }
    }

    /// <summary>
    /// A constant view step with a Unit success value, so when composed it adds nothing but the
    /// output recorded in its writer, or its ViewError.
    /// </summary>
    internal sealed class ConstantUnitView<d, e, f, T3, c, b> : FSharpFunc<
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Every Invoke returns this writer; the constructor sets it, but the field is public and
        /// not readonly, so assigning it later changes what subsequent calls return.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

        internal ConstantUnitView(
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> environment)
        {
            // The environment is ignored, so the same writer instance, including its output, comes
            // back on each call.
            return writer;
        }
    }

    /// <summary>
    /// Same shape and behaviour as ConstantUnitView: a step with a Unit result that returns the
    /// writer it was given.
    /// </summary>
    internal sealed class ConstantUnitViewAlternate<d, e, f, T3, c, b> : FSharpFunc<
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Set by the constructor and returned unchanged by Invoke; the field is public and not
        /// readonly.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

        internal ConstantUnitViewAlternate(
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> environment)
        {
            // No environment lookup takes place; the stored writer is the whole result.
            return writer;
        }
    }

    /// <summary>
    /// Maps a WhenProfileNotFilled.View to the Error case of the screen result, so a profile that
    /// is not filled is reported as an ErrorView instead of an identified OkView.
    /// </summary>
    internal sealed class ToProfileNotFilledError : FSharpFunc<WhenProfileNotFilled.View,
        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// The class holds no state, so this one instance serves every MapProfileNotFilled call.
        /// </summary>
        internal static readonly ToProfileNotFilledError Instance = new ToProfileNotFilledError();

        internal ToProfileNotFilledError()
        {
        }

        public override FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenProfileNotFilled.View view)
        {
            // The view is wrapped twice: first in ErrorView.WhenProfileNotFilled, then in the
            // Error case. The Ok type Identified<AuthenticatedIdentity, OkView> is fixed only by
            // the signature and is never built here.
            return FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(
                ErrorView.NewWhenProfileNotFilled(view));
        }
    }

    /// <summary>
    /// Adapter that turns a reader producing WhenProfileNotFilled.View into one producing the
    /// nested screen result, with the same environment and output types.
    /// </summary>
    internal sealed class MapProfileNotFilled<d, e, f, a, c, b> : FSharpFunc<
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The wrapped step. Each Invoke runs its reader once, with the environment passed to
        /// Invoke.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<WhenProfileNotFilled.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> source;

        internal MapProfileNotFilled(
            Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<WhenProfileNotFilled.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> source)
        {
            this.source = source;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // The source runs first; the Writer it returns holds both the value to map and the
            // output to keep.
            var result = source.Reader.Invoke(environment);
            // ResultModule.Map changes only the Ok case. Ok(view) becomes
            // Ok(Error(ErrorView.WhenProfileNotFilled view)), and Error(viewError) passes through
            // unchanged. result.Output is passed into the new writer, so the source's recorded
            // output is kept.
            return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                ResultModule.Map(ToProfileNotFilledError.Instance, result.Value),
                result.Output);
        }
    }

    internal sealed partial class DeferredProfileFormAsErrorAfterRecordedAction<d, e, f, a, c, b> : FSharpFunc<Unit,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// View info whose value type is WhenProfileNotFilled.View. This is the same input type
        /// that MapProfileNotFilled converts into an error.
        /// </summary>
        public ViewInfo<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo;

        public ViewInfo.Builder builder;

        /// <summary>
        /// The environment captured at construction. Because the function takes only unit, this is
        /// the only environment available to it.
        /// </summary>
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// All three arguments are stored as given, and the constructor does no other work.
        /// </summary>
        internal DeferredProfileFormAsErrorAfterRecordedAction(
            ViewInfo<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo,
            ViewInfo.Builder builder,
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }
    }
}
