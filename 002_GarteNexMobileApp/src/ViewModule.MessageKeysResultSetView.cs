/*
 * Turns an entity's record of its last successful and last failed load of a message-key result set
 * into a view result. `Invoke` looks at which of the two outcomes are present and, when both are,
 * which happened later. From that it builds one `ViewInfo` whose reader produces a writer pairing
 * a view output with either the versioned result set or a `ViewError`. Each branch only assigns
 * that `ViewInfo`; a single reader call at the end turns the chosen one into the returned writer.
 * An older success is still shown when a newer failure exists, but that output carries a set flag.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class EntityResultSetView<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TLink, TMedia>
        : FSharpFunc<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>,
            Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId, TIntentionStatusView>>>>
    {
        /// <summary>
        /// Picks one of five outcomes. If success and failure are both present, a strictly later
        /// success is returned as-is; otherwise the success is returned with the flagged output. A
        /// lone success is returned as-is, a lone failure becomes a `Failed` error, and neither
        /// present becomes an `Absent` error.
        /// </summary>
        public override
            Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId, TIntentionStatusView>>>
            Invoke(EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>> entityInfo)
        {
            // Both are option values; only `IsSome` and `Item` are used on them, so a `None` never
            // has its content read.
            var LastOk = entityInfo.LastOk;
            var LastError = entityInfo.LastError;
            // Declared without a value so that every branch below must assign it; the compiler's
            // definite-assignment check then catches a branch that forgets to.
            ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironmentValue>>,
                ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId, TIntentionStatusView>,
                Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>> mIntentionsView;
            // Success is checked first, so an entity that has both outcomes never reaches the
            // plain `Failed` branch; the failure only decides whether the success output gets
            // flagged.
            if (LastOk.IsSome)
            {
                if (LastError.IsSome)
                {
                    // Both items are timed wrappers: `Time` is compared below, and `Item` holds
                    // the payload (the versioned result set for the success, the error text for
                    // the failure).
                    var intentionsOk = LastOk.Item;
                    var intentionsFailed = LastError.Item;
                    // Built before the time comparison because both sub-branches need it: it is
                    // used directly when the success is newer, and it is passed on as the second
                    // step when it is not. It holds the last good result set wrapped in `Ok`, with
                    // an empty output, so by itself it adds nothing to the view output.
                    var latestOkView =
                        new ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                AppViewEnvironmentValue<TEnvironmentValue>>,
                            ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                TIntentionStatusView>,
                            Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                            new Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                    AppViewEnvironmentValue<TEnvironmentValue>>,
                                Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>>>>(
                                new ConstantLastOkMessageKeys<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TMedia, TLink>(
                                    new Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                        FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                TIntentionStatusView>>>(
                                        FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                TIntentionStatusView>>.NewOk(intentionsOk.Item),
                                        Monoid.Empty<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>>()))));
                    // Strictly greater, so a tie counts as stale. For example, a success at time 5
                    // and a failure at time 5 take the else branch and get the flagged output; a
                    // success at 6 against a failure at 5 is returned unflagged.
                    if (intentionsOk.Time > intentionsFailed.Time)
                    {
                        // A success newer than the failure replaces it, so the earlier error is
                        // neither reported nor marked.
                        mIntentionsView = latestOkView;
                    }
                    else
                    {
                        // The stale output starts as a copy of the monoid's empty output. That
                        // keeps expiration, entity targets, redirect location and value neutral,
                        // so combining it with another output changes only the flag set below.
                        var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>>();
                        // Only the third field changes: it is built as `OrBool` true, and every
                        // other field is taken unchanged from the empty output.
                        var staleOutput = new ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>(
                            emptyOutput.Expiration, emptyOutput.EntityTargets, OrBool.NewOrBool(true),
                            emptyOutput.RedirectLocation, emptyOutput.Value);
                        // The writer's value is `null`, which is how F# represents `Unit` at
                        // runtime. The mark therefore carries nothing of its own and exists only
                        // for its output.
                        var staleMark = new Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>, Unit>(
                            null, staleOutput);
                        // Lifts the mark into a `ViewInfo` typed on `Unit` by wrapping its value
                        // in `Ok` and keeping its output. This gives it the same error type as the
                        // result-set view, so the two can be passed together to `MessageSetBind`.
                        var staleMarkView =
                            new ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                    AppViewEnvironmentValue<TEnvironmentValue>>,
                                ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                    TIntentionStatusView>,
                                Unit>(
                                new Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                        AppViewEnvironmentValue<TEnvironmentValue>>,
                                    Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                        FSharpResult<Unit,
                                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                TIntentionStatusView>>>>(
                                    new ConstantUnitResultWriter<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TMedia, TLink>(
                                        new Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                            FSharpResult<Unit,
                                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                    TIntentionStatusView>>>(
                                            FSharpResult<Unit,
                                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                    TIntentionStatusView>>.NewOk(staleMark.Value),
                                            staleMark.Output))));
                        // `MessageSetBind` receives the unit-typed stale-mark view first and the
                        // last-success view second. The failure's text is not used on this path;
                        // only its time mattered, in the comparison above.
                        mIntentionsView =
                            new ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                    AppViewEnvironmentValue<TEnvironmentValue>>,
                                ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                    TIntentionStatusView>,
                                Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                                new Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                        AppViewEnvironmentValue<TEnvironmentValue>>,
                                    Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                        FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                TIntentionStatusView>>>>(
                                    new MessageSetBind<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TMedia, TLink>(
                                        staleMarkView.ViewInfo, latestOkView.ViewInfo)));
                    }
                }
                else
                {
                    // Success with no failure on record: the last result set is returned in `Ok`
                    // with an empty output. `LastOk.Item.Item` unwraps the option first and then
                    // the timed wrapper.
                    mIntentionsView =
                        new ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                AppViewEnvironmentValue<TEnvironmentValue>>,
                            ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                TIntentionStatusView>,
                            Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                            new Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                    AppViewEnvironmentValue<TEnvironmentValue>>,
                                Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>>>>(
                                new ConstantLastOkMessageKeys<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TMedia, TLink>(
                                    new Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                        FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                TIntentionStatusView>>>(
                                        FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                                TIntentionStatusView>>.NewOk(LastOk.Item.Item),
                                        Monoid.Empty<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>>()))));
                }
            }
            else if (LastError.IsSome)
            {
                // Reached only when no success has ever been recorded, so there is no older result
                // set to fall back on.
                var intentionsFailed = LastError.Item;
                // The error is `Failed`, carrying the entity's status together with the failure
                // payload, and the output is empty. A view that binds on this result sees an error
                // rather than a result set.
                mIntentionsView =
                    new ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                            AppViewEnvironmentValue<TEnvironmentValue>>,
                        ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                            TIntentionStatusView>,
                        Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                        new Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                AppViewEnvironmentValue<TEnvironmentValue>>,
                            Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                        TIntentionStatusView>>>>(
                            new ConstantFailedMessageKeys<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TMedia, TLink>(
                                new Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>>>(
                                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>>.NewError(
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>.NewFailed(
                                            new EntityStatusView<string>(entityInfo.Status, intentionsFailed.Item))),
                                    Monoid.Empty<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>>()))));
            }
            else
            {
                // Neither a success nor a failure is present. The result is an `Absent` error with
                // the entity status and a `null` (`Unit`) payload, so callers can tell "nothing
                // loaded yet" apart from "load failed".
                mIntentionsView =
                    new ViewInfo<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                            AppViewEnvironmentValue<TEnvironmentValue>>,
                        ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                            TIntentionStatusView>,
                        Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                        new Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset,
                                AppViewEnvironmentValue<TEnvironmentValue>>,
                            Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                        TIntentionStatusView>>>>(
                            new ConstantAbsentMessageKeys<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TMedia, TLink>(
                                new Writer<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>,
                                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>>>(
                                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>>.NewError(
                                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TApi, TIntentionId,
                                            TIntentionStatusView>.NewAbsent(
                                            new EntityStatusView<Unit>(
                                                entityInfo.Status, null))),
                                    Monoid.Empty<ViewOutput<EntityTarget, TMedia, AppViewOutputValue<Actions.View, TLink>>>()))));
            }

            // Runs the chosen view's reader against `environment`, which produces the writer this
            // method returns. Until this call each branch has only built a description of its
            // result.
            return mIntentionsView.ViewInfo.Reader.Invoke(environment);
        }
    }
}
