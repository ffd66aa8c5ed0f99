/*
 * Adapts message-item view readers into one result shape: an outer F# result carries a view error,
 * and an inner result tells a ready item apart from a pending one. Each reader class holds a
 * reader, runs it on the view environment and keeps its writer output untouched. Only the success
 * value is remapped, through the shared singleton ItemOk or WhenPendingError. The two constant
 * classes ignore the environment and hand back a writer fixed at construction, so a precomputed
 * outcome can sit where a reader is expected. EntityValueReader only captures a reader whose
 * success value is an entity info around a versioned result-set state.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ResultSet = GarteNex.Platform.Domain.ResultSet;
using System;
using System.Diagnostics;

namespace GarteNex.Mobile.App;
public static partial class ViewModule {
    [Serializable]
    internal sealed partial class EntityValueReader<TCtx, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading, TMarkdownDescriptions, TNumbers> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> {

        /// <summary>
        /// Captured reader whose success value wraps the versioned message-key result-set state in
        /// an EntityInfo keyed by string; the same environment and output types as the other
        /// readers in this file are used.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> reader;
        /// <summary>
        /// Stores the reader as given; there is no null check here.
        /// </summary>
        [DebuggerNonUserCode]
        internal EntityValueReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> reader) {
            this.reader = reader;
        }
    }
    /// <summary>
    /// Stateless lift of a ready item view into the Ok case of the inner item result, so ready and
    /// pending items share one result type.
    /// </summary>
    [Serializable]
    internal sealed class ItemOk : FSharpFunc<Item.View, FSharpResult<Item.View, ItemErrorView>> {
        [DebuggerNonUserCode]
        internal ItemOk() {
        }
        /// <summary>
        /// Never produces the Error case; for any view v the result is Ok(v).
        /// </summary>
        public override FSharpResult<Item.View, ItemErrorView> Invoke(Item.View ResultValue) {
            return FSharpResult<Item.View, ItemErrorView>.NewOk(ResultValue);
        }
        /// <summary>
        /// Shared singleton; the class has no fields, so one instance serves every call and every
        /// generic instantiation of ItemOkReader.
        /// </summary>
        internal static readonly ItemOk Instance = new ItemOk();
    }
    /// <summary>
    /// Reader adapter that turns a reader of ready item views into a reader of the combined item
    /// result, without changing how view errors or output are handled.
    /// </summary>
    [Serializable]
    internal sealed class ItemOkReader<TCtx, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading, TMarkdownDescriptions, TNumbers> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> {

        /// <summary>
        /// Wrapped reader; it is evaluated again on each Invoke and never cached, so each call sees
        /// the environment it is given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> ma;
        [DebuggerNonUserCode]
        internal ItemOkReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> ma) {
            this.ma = ma;
        }
        /// <summary>
        /// Runs the wrapped reader once with the environment, then rebuilds the writer with the
        /// same output and a remapped value.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>> environment) {
            // The writer holds both the result value and the accumulated view output; both are
            // needed below.
            Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> written = ma.Reader.Invoke(environment);
            // ResultModule.Map only touches the Ok case. If the reader gives Ok(v) with output o,
            // this returns Writer(Ok(Ok(v)), o); if it gives Error(e), it returns Writer(Error(e),
            // o), so view errors stay on the outer level and output is never dropped.
            return new Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>(ResultModule.Map(ItemOk.Instance, written.Value), written.Output);
        }
    }
    /// <summary>
    /// Stateless wrapper that files a pending item view under the Error case of the inner item
    /// result, tagged as the WhenPending error view.
    /// </summary>
    [Serializable]
    internal sealed class WhenPendingError : FSharpFunc<Item.WhenPending.View, FSharpResult<Item.View, ItemErrorView>> {
        [DebuggerNonUserCode]
        internal WhenPendingError() {
        }
        /// <summary>
        /// Always produces Error; a pending view p becomes Error(WhenPending(p)), never Ok.
        /// </summary>
        public override FSharpResult<Item.View, ItemErrorView> Invoke(Item.WhenPending.View view) {
            return FSharpResult<Item.View, ItemErrorView>.NewError(ItemErrorView.NewWhenPending(view));
        }
        /// <summary>
        /// Shared singleton, safe to reuse because the class holds no state.
        /// </summary>
        internal static readonly WhenPendingError Instance = new WhenPendingError();
    }
    /// <summary>
    /// Counterpart of ItemOkReader for pending items: it feeds a reader of pending views into the
    /// same combined result type, so callers can choose either reader and get the same shape.
    /// </summary>
    [Serializable]
    internal sealed class WhenPendingErrorReader<TCtx, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading, TMarkdownDescriptions, TNumbers> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> {

        /// <summary>
        /// Wrapped reader of pending views, run again on every Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Item.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> ma;
        [DebuggerNonUserCode]
        internal WhenPendingErrorReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Item.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> ma) {
            this.ma = ma;
        }
        /// <summary>
        /// Same steps as ItemOkReader.Invoke: evaluate once, keep the output, remap only the
        /// success value.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>> environment) {
            // Evaluated with the caller's environment; nothing from an earlier call is reused.
            Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<Item.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> written = ma.Reader.Invoke(environment);
            // A pending view p with output o becomes Writer(Ok(Error(WhenPending(p))), o): the
            // outer result stays Ok because a pending item is not a view failure, while a real
            // view error e passes through as Error(e).
            return new Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>(ResultModule.Map(WhenPendingError.Instance, written.Value), written.Output);
        }
    }
    /// <summary>
    /// Constant reader: it yields the writer fixed at construction whatever environment it is
    /// invoked with.
    /// </summary>
    [Serializable]
    internal sealed class ConstantItemResult<TCtx, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading, TMarkdownDescriptions, TNumbers> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> {

        /// <summary>
        /// Precomputed writer, both result and output, returned as-is on every call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> writer;
        [DebuggerNonUserCode]
        internal ConstantItemResult(Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> writer) {
            this.writer = writer;
        }
        /// <summary>
        /// The environment argument is ignored, so repeated calls return the same writer instance
        /// with the same output.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>> _arg1) {
            return writer;
        }
    }
    /// <summary>
    /// Behaves the same as ConstantItemResult: a reader that always returns one writer fixed at
    /// construction.
    /// </summary>
    [Serializable]
    internal sealed class ConstantItemResultFallback<TCtx, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading, TMarkdownDescriptions, TNumbers> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>>, Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>>> {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> writer;
        [DebuggerNonUserCode]
        internal ConstantItemResultFallback(Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> writer) {
            this.writer = writer;
        }
        /// <summary>
        /// Ignores the environment and returns the stored writer unchanged, so its output is the
        /// same on every call.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>> _arg1) {
            return writer;
        }
    }
}
