/*
 * Turns the cached state of one entity (its last successful value and last error, each with a
 * timestamp) into a view result. View takes an environment and returns an F# function; each call
 * matches on whether LastOk and LastError are present. The four outcomes are an Absent error, a
 * Failed error, a plain Ok, or an Ok that also carries a flagged output. Each branch builds a
 * ViewInfo around a Reader that returns a fixed Writer. At the end that Reader is run against the
 * environment captured when View was called.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using ResultSet = GarteNex.Platform.Domain.ResultSet;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Actions.Chat
{
    public static partial class ViewModule
    {
        /// <summary>
        /// The environment is bound once here, and every entityInfo later passed to the returned
        /// function is evaluated against it. Only the output and error type parameters are left
        /// open. The success type is fixed to a versioned result-set state keyed by
        /// OnlineMessage.Key.
        /// </summary>
        public static FSharpFunc<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> View<TValueA, TValueB, TEnvState, TEnvExtra, TSource, TErrorA, TErrorB, TErrorC>(ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra> environment)
        {
            // FromConverter wraps the C# lambda as an FSharpFunc so F# callers can apply it like
            // any curried function. No work happens until the function is applied to an
            // EntityInfo.
            return
                FSharpFunc<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
                    entityInfo =>
                    {
                        // LastOk and LastError are F# value options. Tag 0 is ValueNone and any
                        // other tag is ValueSome, which is why the branches below test Tag == 0
                        // for the empty case.
                        FSharpValueOption<Stamp<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>> matchValue = entityInfo.LastOk;
                        FSharpValueOption<Stamp<string>> matchValue_1 = entityInfo.LastError;
                        // Assigned exactly once in each of the four branches, so it is definitely
                        // assigned before the invoke at the end.
                        ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>> viewInfo;
                        // No successful value is cached, so the result is an error. Which error
                        // depends on whether a failure was recorded.
                        if (matchValue.Tag == 0)
                        {
                            // Neither value nor error exists, so the entity is reported as absent
                            // rather than failed.
                            if (matchValue_1.Tag == 0)
                            {
                                // The Absent case carries only the entity status. The Unit payload
                                // is passed as null, which is how F# represents unit.
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC> absentView = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
                                // Writer takes the result first and the accumulated output second.
                                // Using the empty output here adds nothing to the view's output
                                // besides the error.
                                var absentOnly = new Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewError(absentView), Monoid.Empty<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>>());
                                // The Reader ignores its environment argument and always yields
                                // the prebuilt absentOnly writer. Wrapping it this way keeps every
                                // branch the same shape as the combined case further down.
                                viewInfo = new ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                                    new Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                        FSharpFunc<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
                                            _arg1 => absentOnly)));
                            }
                            else
                            {
                                // Only an error is present, so its string payload becomes the
                                // failure message shown with the status.
                                Stamp<string> failed = matchValue_1.Item;
                                // Failed differs from Absent by carrying the error text. That lets
                                // a view tell apart "never loaded" and "load failed with no
                                // earlier data".
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC> errorView = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>.NewFailed(new EntityStatusView<string>(entityInfo.Status, failed.Item));
                                var errorOnly = new Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewError(errorView), Monoid.Empty<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>>());
                                viewInfo = new ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                                    new Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                        FSharpFunc<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
                                            _arg5 => errorOnly)));
                            }
                        }
                        else
                        {
                            // A successful value exists, so the result is Ok. The only open
                            // question is whether a recorded error needs to be reflected as well.
                            if (matchValue_1.Tag == 0)
                            {
                                // Only a value is present, so it is returned unchanged with an
                                // empty output.
                                Stamp<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>> lastOk_2 = matchValue.Item;
                                Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>> lastOkValue_2 = lastOk_2.Item;
                                // The Stamp wrapper is dropped here. The timestamp matters only
                                // when it has to be compared against an error.
                                var onlyOk = new Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(lastOkValue_2), Monoid.Empty<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>>());
                                viewInfo = new ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                                    new Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                        FSharpFunc<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
                                            _arg4 => onlyOk)));
                            }
                            else
                            {
                                // Both a value and an error are present, so their timestamps
                                // decide whether the error supersedes the value.
                                Stamp<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>> lastOk_1 = matchValue.Item;
                                Stamp<string> lastError_1 = matchValue_1.Item;
                                Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>> lastOkValue_1 = lastOk_1.Item;
                                // The Ok writer is built before the comparison because both
                                // outcomes below need it. It is used either on its own or as the
                                // second half of the combined view.
                                var okMsg = new Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(lastOkValue_1), Monoid.Empty<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>>());
                                // okView is used directly when the value is newer. Otherwise its
                                // Reader becomes the y input to FlaggedMessageKeys.
                                var okView = new ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                                    new Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                        FSharpFunc<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
                                            _arg2 => okMsg)));
                                // The comparison is strict. For example, a value stamped 10
                                // against an error stamped 12 takes the else branch, and so do
                                // equal stamps. Only a value strictly newer than the error is
                                // returned unflagged.
                                if (lastOk_1.Time > lastError_1.Time)
                                {
                                    // The error is older than the value, so it is ignored and the
                                    // view is the plain Ok with an empty output.
                                    viewInfo = okView;
                                }
                                else
                                {
                                    // The flagged output starts from the empty output so that its
                                    // expiration, entity targets, redirect location and value stay
                                    // at their neutral defaults.
                                    ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>>();
                                    // Only the third constructor argument changes, set to OrBool
                                    // true. Every other field is copied from emptyOutput, so this
                                    // output differs from empty in that one flag.
                                    var staleOutput = new ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>(emptyOutput.Expiration, emptyOutput.EntityTargets, OrBool.NewOrBool(true), emptyOutput.RedirectLocation, emptyOutput.Value);
                                    // A Writer with a unit result, where null is F#'s unit value,
                                    // whose only content is the flagged output.
                                    var stale = new Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, Unit>(null, staleOutput);
                                    // The unit result is lifted into an Ok so the writer matches
                                    // the Result shape a ViewInfo expects. The flagged output
                                    // passes through unchanged.
                                    var outputOfStale = new Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(stale.Value), stale.Output);
                                    // This ViewInfo's success type is Unit rather than the
                                    // versioned state. That is why it cannot be assigned to
                                    // viewInfo directly and has to be combined with okView.
                                    var staleView = new ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Unit>(
                                        new Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                            FSharpFunc<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>.FromConverter(
                                                _arg3 => outputOfStale)));
                                    // x supplies the flagged output and y supplies the actual
                                    // value. Both Readers ignore the environment they receive.
                                    Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> x = staleView.ViewInfo;
                                    Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> y = okView.ViewInfo;
                                    // FlaggedMessageKeys takes the two Readers and is used
                                    // directly as the Reader of the result. The outcome keeps the
                                    // versioned-state success type of okView, with x passed first
                                    // and y second.
                                    viewInfo = new ViewInfo<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>>(
                                        new Reader<ViewEnvironment<State, TEnvState, AuthenticatedIdentity, DateTimeOffset, TEnvExtra>, Writer<ViewOutput<EntityTarget, TSource, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                            new FlaggedMessageKeys<TValueA, TValueB, TEnvState, TEnvExtra, TSource, TErrorA, TErrorB, TErrorC>(x, y)));
                                }
                            }
                        }
                        // The chosen Reader is invoked with the environment captured by View. Each
                        // branch's Reader ignores that argument, so the Writer built in the branch
                        // is what this call returns, except in the combined case, where
                        // FlaggedMessageKeys produces the result.
                        return viewInfo.ViewInfo.Reader.Invoke(environment);
                    });
        }
    }
}
