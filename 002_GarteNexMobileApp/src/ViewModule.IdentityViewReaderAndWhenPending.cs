/*
 * Adapts view readers that take the app's ViewEnvironment and yield a Writer, which pairs a
 * ViewOutput log with a nested result: the outer FSharpResult carries ViewError failures, the
 * inner one holds either an identified OkView or an ErrorView. Each class is an FSharpFunc
 * closure, so callers run it through Invoke with the environment. The two mapping readers run a
 * source reader and turn any Ok WhenPending.View into an inner Error through a shared singleton
 * converter, keeping the writer's output untouched. The two constant readers ignore the
 * environment and return a writer fixed at construction. IdentityViewReader only captures a
 * builder and an identity-producing reader here.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class IdentityViewReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Builder captured at construction and kept with the reader below; hidden from the
        /// debugger's variable view like every captured field in this module.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Captured reader whose Writer carries the plain Identity in its Ok case, unlike the
        /// nested Identified/ErrorView result this closure's own function type declares.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<GarteNex.Mobile.App.Shared.Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

        /// <summary>
        /// Stores both arguments as given, with no null checks, so a null builder or reader is only
        /// found when the closure later uses it.
        /// </summary>
        [DebuggerNonUserCode]
        internal IdentityViewReader(ViewInfo.Builder builder, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<GarteNex.Mobile.App.Shared.Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Stateless function that lifts a pending view into the failing branch of the screen-level
    /// result, so a pending state can travel where an Identified OkView would otherwise go.
    /// </summary>
    [Serializable]
    internal sealed class WhenPendingToError : FSharpFunc<WhenPending.View, FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// Single shared instance; the class holds no fields, so one object can serve every call
        /// and every generic instantiation of MapWhenPendingReader.
        /// </summary>
        internal static readonly WhenPendingToError Instance = new WhenPendingToError();

        [DebuggerNonUserCode]
        internal WhenPendingToError()
        {
        }

        /// <summary>
        /// Never yields Ok: every input, including a null view, is wrapped rather than inspected.
        /// </summary>
        public override FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenPending.View input)
        {
            // Tags the view with the ErrorView.WhenPending case and places it in the Error branch
            // of the inner result.
            return FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenPending(input));
        }
    }

    /// <summary>
    /// Converts a reader of a pending view into a reader of the nested identity/screen result by
    /// running the source and remapping only its value.
    /// </summary>
    [Serializable]
    internal sealed class MapWhenPendingReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Source reader run on every Invoke; its Ok case holds a WhenPending.View and its Error
        /// case a ViewError, which this class passes on unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> source;

        [DebuggerNonUserCode]
        internal MapWhenPendingReader(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> source)
        {
            this.source = source;
        }

        /// <summary>
        /// Calls the source exactly once with the same environment, so any output the source logs
        /// appears once in the result.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // The Reader property holds the underlying function; invoking it gives the source's
            // value and its accumulated output together.
            Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer = source.Reader.Invoke(environment);
            // ResultModule.Map runs the converter only on Ok, so Ok(v) with output o becomes
            // Ok(Error(WhenPending v)) with output o, while Error(e) with output o stays Error(e)
            // with output o; the output is reused, not rebuilt.
            return new Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(ResultModule.Map<WhenPending.View, FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(WhenPendingToError.Instance, writer.Value), writer.Output);
        }
    }

    /// <summary>
    /// Gives the same result as WhenPendingToError for every input; since each mapping reader calls
    /// its own converter, a change to how pending views become errors must be made in both.
    /// </summary>
    [Serializable]
    internal sealed class WhenPendingToErrorSecond : FSharpFunc<WhenPending.View, FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// Shared stateless instance used by MapWhenPendingReaderSecond.
        /// </summary>
        internal static readonly WhenPendingToErrorSecond Instance = new WhenPendingToErrorSecond();

        [DebuggerNonUserCode]
        internal WhenPendingToErrorSecond()
        {
        }

        /// <summary>
        /// Like its counterpart, it has no Ok path and does not check the view for null.
        /// </summary>
        public override FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenPending.View input)
        {
            return FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenPending(input));
        }
    }

    /// <summary>
    /// Same mapping as MapWhenPendingReader but bound to WhenPendingToErrorSecond; the two readers
    /// give equal results for equal sources and environments.
    /// </summary>
    [Serializable]
    internal sealed class MapWhenPendingReaderSecond<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Source reader whose value is a pending view or a ViewError, captured once and reused on
        /// each call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> source;

        [DebuggerNonUserCode]
        internal MapWhenPendingReaderSecond(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> source)
        {
            this.source = source;
        }

        public override Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer = source.Reader.Invoke(environment);
            // Ok(v) becomes Ok(Error(WhenPending v)) through the second converter, Error(e) passes
            // through untouched, and the source's output is carried into the new writer as is.
            return new Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(ResultModule.Map<WhenPending.View, FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(WhenPendingToErrorSecond.Instance, writer.Value), writer.Output);
        }
    }

    /// <summary>
    /// Constant reader: lifts an already computed writer into the reader shape so it can be
    /// combined with readers that do depend on the environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantIdentityScreenResult<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Precomputed result and output handed back on each call; the same object is returned each
        /// time, so nothing is recomputed per environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

        [DebuggerNonUserCode]
        internal ConstantIdentityScreenResult(Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// The environment argument is ignored, so state, location, identity and clock values have
        /// no effect on the result.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> _arg1)
        {
            // Returning the stored writer means any output it holds is emitted again each time
            // this closure is invoked.
            return writer;
        }
    }

    /// <summary>
    /// Same constant behaviour as ConstantIdentityScreenResult, kept as its own closure type with
    /// an identical signature.
    /// </summary>
    [Serializable]
    internal sealed class ConstantIdentityScreenResultSecond<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

        [DebuggerNonUserCode]
        internal ConstantIdentityScreenResultSecond(Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Ignores its argument and returns the writer given at construction, even when the
        /// environment differs between calls.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> _arg1)
        {
            return writer;
        }
    }
}
