/*
 * Turns the stored state of the send-message command into a view that reports a SendMessageStatus,
 * picking a branch by whichever recorded outcome, success or error, is newest. With no recorded
 * outcome it reports a Submit status that carries the pending request. After an error it reports
 * an Input status that pairs that request with the error text. After a success it chains view
 * steps around the returned message key: an online-message lookup, then listen,
 * SilencedEntityReader, StampVersion and MapToCommandStatus, and finally WidenError, which
 * converts the local error type to the caller's.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Unit = Microsoft.FSharp.Core.Unit;
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticatedIdentity = GarteNex.Mobile.App.Shared.AuthenticatedIdentity;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using SendMessageCommandRequest = GarteNex.Mobile.App.Shared.Chat.SendMessageCommandRequest;
using SendMessageCommandResponse = GarteNex.Mobile.App.Shared.Chat.SendMessageCommandResponse;
using SendMessageResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Chat.SendMessageCommandResponse, string>;
using SendMessageStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Chat.SendMessageCommandRequest, string>;
using LocalViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using StoredOnlineMessage = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using OnlineMessageInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>;

namespace GarteNex.Mobile.App.Actions.Chat.Input
{
    public static partial class ViewModule
    {
        internal sealed partial class SendMessageCommandStatus<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX> : FSharpFunc<Unit, ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>, SendMessageStatus>> where EX : IMonoid<EX>
        {
            /// <summary>
            /// Builds the view on a unit argument as an F# function object. The result is a
            /// ViewInfo whose reader takes the view environment and writes a ViewOutput next to
            /// either a SendMessageStatus or a ViewError.
            /// </summary>
            public override ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>, SendMessageStatus> Invoke(Unit unit)
            {
                // Every branch starts from this command state. Its EntityInfo decides which branch
                // runs, its Request feeds the Submit and error statuses, and the whole value is
                // handed to WidenError in the success branch.
                var cmndStOption = commandStateOption.Item;
                // Holds the newest recorded outcome as one stamped Result, so the code below
                // handles a single value instead of two separate options.
                FSharpValueOption<Stamp<SendMessageResult>> lastCmndOption;
                {
                    var entInf = cmndStOption.EntityInfo;
                    FSharpValueOption<Stamp<SendMessageCommandResponse>> lastSucc = entInf.LastOk;
                    FSharpValueOption<Stamp<string>> lastFail = entInf.LastError;

                    // There are four cases: both outcomes, only a success, only an error, or
                    // neither. The last case leaves ValueNone.
                    if (lastSucc.IsSome)
                    {
                        if (lastFail.IsSome)
                        {
                            var succ = lastSucc.Value;
                            var fail = lastFail.Value;

                            // The error wins only when the success is strictly earlier, so equal
                            // times keep the success. For example, a success at 12 s and an error
                            // at 15 s give Compare < 0 and the error is reported. Both at 15 s
                            // give 0 and the success is reported.
                            if (System.DateTimeOffset.Compare(succ.Time, fail.Time) < 0)
                            {
                                lastCmndOption = FSharpValueOption<Stamp<SendMessageResult>>.NewValueSome(new Stamp<SendMessageResult>(fail.Time, SendMessageResult.NewError(fail.Item)));
                            }
                            else
                            {
                                lastCmndOption = FSharpValueOption<Stamp<SendMessageResult>>.NewValueSome(new Stamp<SendMessageResult>(succ.Time, SendMessageResult.NewOk(succ.Item)));
                            }
                        }
                        else
                        {
                            // Only a success exists, so it becomes the outcome with its own
                            // timestamp.
                            var res = lastSucc.Value;
                            lastCmndOption = FSharpValueOption<Stamp<SendMessageResult>>.NewValueSome(new Stamp<SendMessageResult>(res.Time, SendMessageResult.NewOk(res.Item)));
                        }
                    }
                    else if (lastFail.IsSome)
                    {
                        // Only an error exists, so it is wrapped as a Result Error that keeps its
                        // timestamp.
                        var res = lastFail.Value;
                        lastCmndOption = FSharpValueOption<Stamp<SendMessageResult>>.NewValueSome(new Stamp<SendMessageResult>(res.Time, SendMessageResult.NewError(res.Item)));
                    }
                    else
                    {
                        // No outcome has been recorded, which sends control to the Submit branch
                        // below.
                        lastCmndOption = FSharpValueOption<Stamp<SendMessageResult>>.ValueNone;
                    }
                }

                // The timestamp only served to choose the newest outcome; from here on only the
                // Result matters.
                if (lastCmndOption.IsSome)
                {
                    var lastStamp = lastCmndOption.Value;

                    var lastResult = lastStamp.Item;

                    // On success, the response's message key identifies the online message whose
                    // stored state drives the reported status.
                    if (lastResult.IsOk)
                    {
                        var resp = lastResult.ResultValue;

                        var key = resp.MessageKey;

                        // This single target names the online message by its key, so the view
                        // output refers to that message.
                        var target = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessage(key));
                        // Starts from the monoid's empty output and replaces only the target list.
                        // Expiration, connectivity issues, redirect location and value all keep
                        // their empty defaults.
                        var empty = GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<EntityTarget, VAL, EX>>();
                        var output = new ViewOutput<EntityTarget, VAL, EX>(
                            empty.Expiration,
                            MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)),
                            empty.ConnectivityIssues,
                            empty.RedirectLocation,
                            empty.Value);
                        // F# represents the unit value as null, so null stands for unit here. The
                        // writer pairs it with the output that carries the target.
                        var written = new Writer<ViewOutput<EntityTarget, VAL, EX>, Unit>(null, output);
                        // Re-wraps the same output with an Ok unit result so that its type matches
                        // what constant expects.
                        var writeTarget = new Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<Unit, LocalViewError>>(
                            FSharpResult<Unit, LocalViewError>.NewOk(written.Value), written.Output);

                        // lx yields unit and writes the target output. It is passed to the lookup
                        // together with ly.
                        var lx = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, Unit>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<Unit, LocalViewError>>>
                                (constant<ST, SS, HEADER, VAL, EX>(writeTarget).Reader));

                        // This reader extracts the application state from the view environment.
                        var readState = new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, AppState>(GetState<ST, SS, HEADER>.Instance);

                        // ly is the application state passed through loadOutgoingMessages. The
                        // lookup receives it as its second view.
                        var ly = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, AppState>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<AppState, LocalViewError>>>
                                (loadOutgoingMessages<ST, SS, HEADER, VAL, EX>(readState).Reader));

                        // Looks up entity info for the online message with this key, built from lx
                        // and ly. The result is an EntityInfo over the versioned stored message.
                        var lz = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, OnlineMessageInfo>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<OnlineMessageInfo, LocalViewError>>>
                                (new GarteNex.Mobile.App.Shared.EntityTargetModule.T.OnlineMessage.LookupEntityInfo<ST, AuthenticatedIdentity, SS, HEADER, VAL, EX, LocalViewError>(key, lx.ViewInfo, ly.ViewInfo)));

                        // The version one step after the initial Int64Version, which StampVersion
                        // receives below.
                        var version = GarteNex.Platform.Domain.Version.successor<Int64Version>(GarteNex.Platform.Domain.Version.initial<Int64Version>());

                        // Through listen, pairs the looked-up entity info with a ViewOutput.
                        var listened = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, (OnlineMessageInfo, ViewOutput<EntityTarget, VAL, EX>)>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<(OnlineMessageInfo, ViewOutput<EntityTarget, VAL, EX>), LocalViewError>>>
                                (listen<ST, SS, HEADER, VAL, EX>(lz.ViewInfo).Reader));

                        // Wraps the listened view in SilencedEntityReader. The result type is the
                        // same as the listened step's.
                        var censored = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, (OnlineMessageInfo, ViewOutput<EntityTarget, VAL, EX>)>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<(OnlineMessageInfo, ViewOutput<EntityTarget, VAL, EX>), LocalViewError>>>
                                (new SilencedEntityReader<ST, SS, HEADER, VAL, EX>(listened.ViewInfo)));

                        // Produces the versioned stored online message from the silenced view and
                        // the version computed above.
                        var l = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, StoredOnlineMessage>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<StoredOnlineMessage, LocalViewError>>>
                                (new StampVersion<ST, SS, HEADER, VAL, EX>(version, censored.ViewInfo)));

                        // An Input status with no attempt, which MapToCommandStatus receives
                        // together with the stored-message view.
                        var i = SendMessageStatus.NewInput(new InputCommandStatus<SendMessageCommandRequest, string>(FSharpValueOption<InputCommandStatusAttempt<SendMessageCommandRequest, string>>.ValueNone));

                        // At this point the status view still uses the local ViewError, whose type
                        // arguments are object and unit.
                        var status = new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, LocalViewError, SendMessageStatus>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, LocalViewError>>>
                                (new MapToCommandStatus<ST, SS, HEADER, VAL, EX>(i, l.ViewInfo)));

                        // WidenError takes the command state and the status view and returns the
                        // ViewError type this method's signature declares.
                        return new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>, SendMessageStatus>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>>>
                                (new WidenError<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX>(cmndStOption, status.ViewInfo)));
                    }
                    else
                    {
                        // On error, the error text is paired with the request taken from the
                        // command state, and the pair becomes the Input status's attempt.
                        var error = lastResult.ErrorValue;
                        var body = FSharpValueOption<InputCommandStatusAttempt<SendMessageCommandRequest, string>>.NewValueSome(new InputCommandStatusAttempt<SendMessageCommandRequest, string>(cmndStOption.Request, error));
                        var i = SendMessageStatus.NewInput(new InputCommandStatus<SendMessageCommandRequest, string>(body));
                        // A constant Ok result with the empty output. No target is written, so
                        // unlike the success branch this view refers to no entity.
                        var written = new Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>>(
                            FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>.NewOk(i),
                            GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<EntityTarget, VAL, EX>>());
                        return new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>, SendMessageStatus>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>>>
                                (new ConstantWriterA<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX>(written)));
                    }
                }
                else
                {
                    // With no outcome yet, the status is Submit with the current request, again
                    // written with an empty output.
                    var i = SendMessageStatus.NewSubmit(new SubmitCommandStatus<SendMessageCommandRequest>(cmndStOption.Request));
                    var written = new Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>>(
                        FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>.NewOk(i),
                        GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<EntityTarget, VAL, EX>>());
                    // Returns a view built from the precomputed writer, so it yields the Submit
                    // status with no lookup.
                    return new ViewInfo<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>, SendMessageStatus>
                            (new Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>>>
                                (new ConstantWriterB<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX>(written)));
                }
            }
        }
    }
}
