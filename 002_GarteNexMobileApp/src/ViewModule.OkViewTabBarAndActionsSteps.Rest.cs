using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

/// <summary>
/// The Invoke of OkViewActionsOfLocation and OkViewTabBarAndActionsPair, and the steps that the tab bar and actions closures of the
/// authenticated screen share (OkViewActionsOfLocation, OkViewTabBarAndActionsPair and their repeats in other parts).
/// </summary>
public static partial class ViewModule
{
    internal sealed partial class OkViewActionsOfLocation<b, e, f, g, c, d>
    {
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) =>
            ActionsOfLocation<b, c, d, e, f, g>(reader.Reader.Invoke(environment), environment);
    }

    internal sealed partial class OkViewTabBarAndActionsPair<b, e, f, g, c, d>
    {
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) =>
            Pair(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment));
    }

    /// <summary>
    /// Runs the location step, then the actions panel of the location's actions location: ValueNone
    /// (and no output) when the location has none.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> ActionsOfLocation<TEnvironmentValue, TEntity, TOutput, TErrorA, TErrorB, TErrorC>(
        Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> located,
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
        Then(located, location => OptionalLocationActions<TEnvironmentValue, TEntity, TOutput, TErrorA, TErrorB, TErrorC>(environment, location));

    /// <summary>
    /// The actions panel that a screen before the app (sign-in, profile form) shows at the location:
    /// the terms and conditions or the language choice; ValueNone for any other location.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpValueOption<Actions.View>, TError>> TermsOrLanguageOfLocation<TIdentity, TEnvironmentValue, TEntity, TOutput, TError>(
        Location location, ViewEnvironment<State, Location, TIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
    {
        var tag = location.Actions.IsSome ? location.Actions.Value.Tag : -1;
        if (tag == ActionsLocation.Tags.TermsAndConditions)
        {
            return SomeActions(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, TIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, TError>().ViewInfo.Reader.Invoke(environment));
        }
        if (tag == ActionsLocation.Tags.Language)
        {
            return SomeActions(Actions.ViewModule.infoWhenLanguage<State, Location, TIdentity, DateTimeOffset, TEnvironmentValue, ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, TError>().ViewInfo.Reader.Invoke(environment));
        }
        return ReturnOk<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, TError, FSharpValueOption<Actions.View>>(FSharpValueOption<Actions.View>.ValueNone);
    }

    /// <summary>
    /// The panel of an actions panel step as the ValueSome of the optional panel.
    /// </summary>
    internal static Writer<TOutput, FSharpResult<FSharpValueOption<Actions.View>, TError>> SomeActions<TOutput, TError>(Writer<TOutput, FSharpResult<Actions.View, TError>> written) =>
        new(ResultModule.Map(FSharpFunc<Actions.View, FSharpValueOption<Actions.View>>.FromConverter(FSharpValueOption<Actions.View>.NewValueSome), written.Value), written.Output);

    /// <summary>
    /// Writes the optional actions panel, then the screen before the app that the view info shows,
    /// as the inner error (an ErrorView).
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, TError>> ErrorScreen<TEnvironment, TEntity, TOutput, TError, TView>(
        FSharpValueOption<Actions.View> actions, ViewInfo<TEnvironment, ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, TError, TView> info, TEnvironment environment, Func<TView, ErrorView> toErrorView) =>
        Then(WriteOptionalActions<TEntity, TOutput, TError>(actions), _ =>
        {
            var written = info.ViewInfo.Reader.Invoke(environment);
            return new Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, TError>>(
                ResultModule.Map(FSharpFunc<TView, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(view => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(toErrorView(view))), written.Value), written.Output);
        });

    /// <summary>
    /// Runs the first step, then the second, and pairs their values; an error in either ends the pair.
    /// </summary>
    internal static Writer<TOutput, FSharpResult<ValueTuple<TFirst, TSecond>, TError>> Pair<TOutput, TError, TFirst, TSecond>(Writer<TOutput, FSharpResult<TFirst, TError>> first, Func<Writer<TOutput, FSharpResult<TSecond, TError>>> second)
        where TOutput : IMonoid<TOutput> =>
        Then(first, x => Then(second(), y => ReturnOk<TOutput, TError, ValueTuple<TFirst, TSecond>>((x, y))));

    /// <summary>
    /// Ok of the value, with the empty output.
    /// </summary>
    internal static Writer<TOutput, FSharpResult<TValue, TError>> ReturnOk<TOutput, TError, TValue>(TValue value)
        where TOutput : IMonoid<TOutput> =>
        new(FSharpResult<TValue, TError>.NewOk(value), Monoid.Empty<TOutput>());

    /// <summary>
    /// The value of an entity step: the entity's last value, or the error for a failed or absent
    /// entity (EntityViewInfo.success).
    /// </summary>
    internal static Writer<TOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, d, e, f>>> EntityValue<TEnvironment, TOutput, TEntityStatusId, d, e, f, TResult>(Reader<TEnvironment, Writer<TOutput, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, d, e, f>>>> reader, TEnvironment environment)
        where TOutput : IMonoid<TOutput> =>
        EntityViewInfo.success(new ViewInfo<TEnvironment, TOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, d, e, f>, EntityInfo<TEntityStatusId, TResult>>(reader)).ViewInfo.Reader.Invoke(environment);
}
