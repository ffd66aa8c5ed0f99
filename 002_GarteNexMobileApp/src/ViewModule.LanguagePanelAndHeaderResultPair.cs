/*
 * Builds view steps that read a view environment, write view output and return a result. When the
 * environment value has no language, the step comes from the language view info in
 * Actions.ViewModule. When a language is present, a constant step returns Ok unit and writes empty
 * output. IndexReaderFunc runs such a unit step against the environment and, on success, swaps its
 * unit value for a header and page result that were computed earlier, keeping the step's output.
 * If the step returns an error, that error is passed on and the header and result are dropped.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class LanguagePanelWhenNoLanguage<d, e, f, a, c, b> : FSharpFunc<AppViewEnvironmentValue<a>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Picks a view step from the Language option of the environment value and runs it straight
        /// away. Some means a language is already set, so nothing is written. None means the
        /// language step must run.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(AppViewEnvironmentValue<a> g)
        {
            var matchValue = g.Language;
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit> info;

            if (matchValue.IsSome)
            {
                // The Ok value carries F# unit, which is null at runtime. The empty monoid value
                // means this branch adds no view output, so combining it with other output leaves
                // that output as it was.
                var empty = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
                // The constant step ignores the view environment and returns the same empty writer
                // on every call.
                info = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ConstantRootUnitWriter<d, e, f, a, c, b>(empty)));
            }
            else
            {
                var builder = ViewInfoBuilder.viewInfo;
                // The generic language view info is given the app's state, location, identity and
                // DateTimeOffset types, so its reader accepts the same ViewEnvironment as the
                // constant branch.
                var languageInfo = Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, a, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                // Wraps the builder and the language view's reader in a step with the same
                // environment and writer types as the empty branch, so either branch can be
                // assigned to info.
                info = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new LanguagePanelAsOutputActions<d, e, f, a, c, b>(builder, languageInfo.ViewInfo)));
            }

            // Both branches are run the same way. In the Some case the caller gets Ok unit with no
            // output. In the None case the caller gets whatever the language step produces.
            return info.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class EnvironmentValueReaderFunc<TErrorLanguage, TErrorState, TErrorIdentity, TValue, TEvents, TModel> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>>
    {
        /// <summary>
        /// The view info builder is stored next to the reader it is paired with, so both are
        /// carried in this serializable function object.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Unlike the unit steps elsewhere in this file, this reader's success value is the
        /// AppViewEnvironmentValue itself. It is wrapped in a result with the same view error type.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<AppViewEnvironmentValue<TValue>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>> reader;

        internal EnvironmentValueReaderFunc(
            ViewInfo.Builder builder,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<AppViewEnvironmentValue<TValue>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Returns the captured header and result as a tuple whenever it is invoked. It ignores its
    /// unit argument, so repeated calls give the same pair.
    /// </summary>
    [Serializable]
    internal sealed class IndexInfoFunc : FSharpFunc<Unit, ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>>
    {
        /// <summary>
        /// The page outcome is either an identified authenticated view or an ErrorView. It is
        /// paired with the header as it is and never inspected.
        /// </summary>
        public FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result;

        public Header.View header;

        internal IndexInfoFunc(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result, Header.View header)
        {
            this.result = result;
            this.header = header;
        }

        /// <summary>
        /// Serves as the mapping function in IndexReaderFunc, where it runs only if the earlier
        /// step returned Ok.
        /// </summary>
        public override ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> Invoke(Unit unit)
        {
            return new ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(header, result);
        }
    }

    /// <summary>
    /// Runs a unit-valued view step first, then returns a header and page result that were computed
    /// beforehand.
    /// </summary>
    [Serializable]
    internal sealed class IndexReaderFunc<TErrorLanguage, TErrorState, TErrorIdentity, TValue, TEvents, TModel> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>>
    {
        public FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result;

        public Header.View header;

        /// <summary>
        /// This step runs first. Its written output is kept and its Ok unit value is discarded.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>> ma;

        internal IndexReaderFunc(
            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result,
            Header.View header,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>> ma)
        {
            this.result = result;
            this.header = header;
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // Running ma first collects its view output and its result for this environment.
            var output = ma.Reader.Invoke(environment);
            // ResultModule.Map turns Ok unit into the header-and-result tuple and leaves an Error
            // untouched. For example, a ViewError from ma reaches the caller as the same
            // ViewError, with the header and result dropped. The output is passed on unchanged in
            // both cases.
            return new Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>>(
                ResultModule.Map(new IndexInfoFunc(result, header), output.Value),
                output.Output);
        }
    }
}
