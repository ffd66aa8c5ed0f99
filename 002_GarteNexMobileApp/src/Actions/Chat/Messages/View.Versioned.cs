/*
 * Maps an entity's load record, which holds an optional last successful value and an optional last
 * error, onto a view result carrying either the versioned result-set state or a view error. Invoke
 * picks one of four cases from which of the two stamps is present. It wraps a prebuilt Writer in a
 * reader type for that case and runs the chosen reader against the environment. When both stamps
 * exist, a newer success is shown plainly; otherwise the success is still shown, but it is
 * combined with a flag-only output. Every Writer built here starts from the empty view output, and
 * only the flag case changes a field of it.
 */
using System;
using GarteNex.Shared.Robustness;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using R6 = GarteNex.Shared.OnlineMessage.R6;
using Key = GarteNex.Shared.OnlineMessage.Key;
using AppAction = GarteNex.Mobile.App.Actions.Chat.Messages.Action;
using AppModel = GarteNex.Mobile.App.Shared.State;
using AppUpdate = GarteNex.Mobile.App.Actions.Chat.Messages.Update;
using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Actions.Chat.Messages.Action, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Shared.LocationLink, GarteNex.SocialPlatform.Core.Shared.Action>>;
using Arg = GarteNex.Mobile.App.Shared.Arg;
using RedirectLink = GarteNex.Mobile.App.Shared.LocationLink;
using Account = GarteNex.Shared.Account;
using LeafsAccount = GarteNex.Platform.Domain.LeafsAccount;
using NormalLeafs = GarteNex.Platform.Domain.NormalLeafs;
namespace GarteNex.Mobile.App.Actions.Chat.Messages
{
    public static partial class ViewModule
    {
        internal sealed partial class VersionedView<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>
            : FSharpFunc<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Returns whatever Writer the chosen reader yields: an Ok result holding the stored
            /// result-set state, or an Error holding Absent or Failed.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(EntityInfo<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>> entityInfo)
            {
                // Both are options. The case split below depends only on whether each is Some and,
                // when both are, on their Time fields.
                var lastOk = entityInfo.LastOk;
                var lastError = entityInfo.LastError;
                // Assigned on every branch before use at the end. Its last type argument is the
                // versioned result-set state, which is what an Ok result carries.
                ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>> view;
                // No success has been recorded, so the outcome must be an error: Absent when
                // nothing at all has been recorded, Failed when only an error has.
                if (lastOk.IsNone)
                {
                    if (lastError.IsNone)
                    {
                        // Absent carries just the entity status. The Unit slot is passed as null,
                        // which is how F# represents Unit in .NET.
                        var absent = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
                        // Pairs the Error result with the empty output, so this case adds no
                        // targets, redirect or value to the view.
                        var absentWriter = new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                            FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewError(absent),
                            Monoid.Empty<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>>());
                        // Wraps the writer in AbsentViewReader so it can be run from the
                        // environment at the end like the other cases.
                        view = new ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>>(
                            new Reader<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                new AbsentViewReader<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>(absentWriter)));
                    }
                    else
                    {
                        // The error stamp's Item is the error text. It goes into a string status
                        // view beside the entity status.
                        var errorStamp = lastError.Item;
                        var failed = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>.NewFailed(new EntityStatusView<string>(entityInfo.Status, errorStamp.Item));
                        // As with Absent, the Failed error is paired with the empty output.
                        var failedWriter = new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                            FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewError(failed),
                            Monoid.Empty<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>>());
                        view = new ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>>(
                            new Reader<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                new FailedViewReader<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>(failedWriter)));
                    }
                }
                else if (lastError.IsNone)
                {
                    // Only a success exists, so its stamped value is passed through unchanged as
                    // the Ok result.
                    var okStamp = lastOk.Item;
                    var messages = okStamp.Item;
                    var okWriter = new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                        FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(messages),
                        Monoid.Empty<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>>());
                    // Uses LatestOkViewReader, a different reader type from the OkViewReader built
                    // in the two-stamp case below.
                    view = new ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>>(
                        new Reader<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                            new LatestOkViewReader<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>(okWriter)));
                }
                else
                {
                    // Both stamps exist. The success value is taken whichever stamp is newer, so
                    // this branch always yields an Ok result from okWriter.
                    var okStamp = lastOk.Item;
                    var errorStamp = lastError.Item;
                    var messages = okStamp.Item;
                    var okWriter = new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                        FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(messages),
                        Monoid.Empty<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>>());
                    // Built before the time comparison because both outcomes need it: directly
                    // when the success is newer, or as the second reader inside the combined view
                    // otherwise.
                    var okView = new ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>>(
                        new Reader<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                            new OkViewReader<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>(okWriter)));
                    // The comparison is strictly greater, so a tie counts the error as at least as
                    // recent. With both times equal to 5, for example, 5 > 5 is false and the
                    // flagged path is taken.
                    if (okStamp.Time > errorStamp.Time)
                    {
                        // The error predates the success, so it is set aside and no flag is
                        // raised.
                        view = okView;
                    }
                    else
                    {
                        // The flagged output starts from the empty output so that every field
                        // except the flag stays neutral.
                        var empty = Monoid.Empty<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>>();
                        // Copies Expiration, EntityTargets, RedirectLocation and Value from the
                        // empty output and sets only the third argument to OrBool true.
                        var flaggedOutput = new ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>(empty.Expiration, empty.EntityTargets, OrBool.NewOrBool(true), empty.RedirectLocation, empty.Value);
                        // A Writer whose value is Unit, given as null, and whose output is the
                        // flagged output.
                        var flagWriter = new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, Unit>(null, flaggedOutput);
                        // Restates that Writer as an Ok result of Unit with the same output,
                        // matching the Unit-typed reader shape of the ViewInfo built next.
                        var flagResult = new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(flagWriter.Value),
                            flagWriter.Output);
                        // A ViewInfo over Unit rather than over the result-set state. It carries
                        // no data and only contributes the flagged output.
                        var flagView = new ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Unit>(
                            new Reader<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                new FlagViewReader<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>(flagResult)));
                        // Both inner readers are taken out of their ViewInfo wrappers and handed
                        // to CombinedViewReader, the flag reader first and the success reader
                        // second.
                        var flagReader = flagView.ViewInfo;
                        var okReader = okView.ViewInfo;
                        // The combined view keeps the result-set type of the success view, so all
                        // four branches assign a view of the same type.
                        view = new ViewInfo<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>>(
                            new Reader<ViewEnvironment<AppModel, TArgs, AuthenticatedIdentity, DateTimeOffset, TServices>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLink, TOutputAction>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                new CombinedViewReader<TArgs, TServices, TAction, TLink, TOutputAction, TErrorA, TErrorB, TErrorC>(flagReader, okReader)));
                    }
                }
                // Whichever branch ran has set view to exactly one ViewInfo. Its reader is
                // unwrapped here and run once.
                var reader = view.ViewInfo;
                // Runs the chosen reader against environment, so the selected Writer, together
                // with anything the reader type adds, becomes this function's return value.
                return reader.Reader.Invoke(environment);
            }
        }
    }
}
