/*
 * Works out which view reports the profile-update command's status, from the command state
 * captured in commandStateOption. Invoke first turns the state's stamped LastOk and LastError into
 * at most one latest attempt, then picks one of three ViewInfo results. After a success, it builds
 * a chain of readers that starts from pMobileUserEntityViewInfo and uses the response's version.
 * After a failure, it returns a constant Input status that holds the request and the error. With
 * no attempt recorded, it returns a constant Submit status that holds the request. Each call
 * rebuilds the ViewInfo from whatever the captured fields hold at that moment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using State = GarteNex.Mobile.App.Shared.State;
using Unit = Microsoft.FSharp.Core.Unit;
namespace GarteNex.Mobile.App.Pages.Profile
{
    /// <summary>
    /// Module ViewModule
    /// </summary>
    public static partial class ViewModule
    {
        internal sealed partial class ProfileUpdateStatusInfo<a, b, c, g, h, d, e, f> : FSharpFunc<Unit, ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>>
        {
            public override ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>> Invoke(Unit unitVar)
            {
                // The same command state is handed to CommandStateRead at the end of the success
                // branch, so the outermost reader receives the state this choice was made from.
                var matchValue = commandStateOption.Item;
                
                var matchValue_1 = matchValue.EntityInfo;
                
                // LastOk and LastError are kept separately, each with its own stamp, so both can
                // be set at once and the newer one has to be found.
                var matchValue_2 = matchValue_1.LastOk;
                var matchValue_3 = matchValue_1.LastError;
                
                // Holds the newer of the two outcomes, tagged Ok or Error and keeping its original
                // time, or ValueNone when neither has happened yet.
                FSharpValueOption<Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>> lastAttemptStamped_;
                
                if (!matchValue_2.IsNone)
                {
                    // Only a success is recorded, so it becomes the latest attempt with no time
                    // comparison.
                    if (matchValue_3.IsNone)
                    {
                        var res = matchValue_2.Value;
                        lastAttemptStamped_ = FSharpValueOption<Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>>.NewValueSome(new Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>(res.Time, FSharpResult<UpdateMobileUserCommandResponse, string>.NewOk(res.Item)));
                    }
                    else
                    {
                        var lastOkStamp = matchValue_2.Value;
                        
                        var lastErrorStamp = matchValue_3.Value;
                        
                        Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>> latest;
                        
                        // The error wins only when it is strictly newer; on equal times the
                        // success wins. For example, Ok at t=5 and Error at t=3 gives Compare > 0,
                        // so Ok is kept; with both at t=5, Compare returns 0 and Ok is kept too.
                        if (DateTimeOffset.Compare(lastOkStamp.Time, lastErrorStamp.Time) < 0)
                        {
                            latest = new Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>(lastErrorStamp.Time, FSharpResult<UpdateMobileUserCommandResponse, string>.NewError(lastErrorStamp.Item));
                        }
                        else
                        {
                            latest = new Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>(lastOkStamp.Time, FSharpResult<UpdateMobileUserCommandResponse, string>.NewOk(lastOkStamp.Item));
                        }
                        
                        lastAttemptStamped_ = FSharpValueOption<Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>>.NewValueSome(latest);
                    }
                }
                else if (!matchValue_3.IsNone)
                {
                    // Only a failure is recorded, so it becomes the latest attempt as an Error
                    // stamp.
                    var error = matchValue_3.Value;
                    lastAttemptStamped_ = FSharpValueOption<Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>>.NewValueSome(new Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>(error.Time, FSharpResult<UpdateMobileUserCommandResponse, string>.NewError(error.Item)));
                }
                else
                {
                    // Neither outcome is recorded, which leads to the Submit branch at the end of
                    // the method.
                    lastAttemptStamped_ = FSharpValueOption<Stamp<FSharpResult<UpdateMobileUserCommandResponse, string>>>.ValueNone;
                }
                
                // Past this point only the result tag matters; the stamp time was used only to
                // choose between LastOk and LastError.
                var matchValue_4 = lastAttemptStamped_;
                
                if (!matchValue_4.IsNone)
                {
                    var indexProposed = matchValue_4.Value;
                    
                    var matchValue_5 = indexProposed.Item;
                    
                    // Success path: instead of a fixed status, it returns a reader chain that is
                    // evaluated later against the view environment.
                    if (!matchValue_5.IsError)
                    {
                        var resp = matchValue_5.ResultValue;
                        
                        // The csu field of the response is passed to VersionCheckedRead, so the
                        // entity read below is tied to what the successful command returned.
                        var version = resp.csu;
                        
                        // Innermost link of the chain: the mobile-user entity view captured by
                        // this closure.
                        var entityReader = pMobileUserEntityViewInfo.ViewInfo;
                        
                        // Each step below wraps the previous step's reader, so evaluation runs
                        // outside-in: CommandStateRead, StatusFromRead, VersionCheckedRead,
                        // ProfileClearOutputReader, ProfileListenReader, then the entity reader.
                        // At this step the result is a pair of the entity info and a view output.
                        var pairViewInfo = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, (EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>)>(
                            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                                new ProfileListenReader<a, b, c, g, h, d, e, f>(entityReader)));
                        
                        // Keeps the pair shape of the previous step, so the next step still
                        // receives both the entity info and the output.
                        var outputViewInfo = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, (EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>)>(
                            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                                new ProfileClearOutputReader<a, b, c, g, h, d, e, f>(pairViewInfo.ViewInfo)));
                        
                        // Narrows the result to the versioned user state and passes along the
                        // version taken from the response.
                        var userViewInfo = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>(
                            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                                new VersionCheckedRead<a, b, c, g, h, d, e, f>(version, outputViewInfo.ViewInfo)));
                        
                        // An Input status with no attempt attached; StatusFromRead receives it
                        // together with the versioned-user reader.
                        var inputStatus = CommandStatus<UpdateMobileUserCommandRequest, string>.NewInput(new InputCommandStatus<UpdateMobileUserCommandRequest, string>(FSharpValueOption<InputCommandStatusAttempt<UpdateMobileUserCommandRequest, string>>.ValueNone));
                        
                        // Lifts the versioned-user result up to a CommandStatus, the type this
                        // closure must return.
                        var statusViewInfo = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>(
                            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                                new StatusFromRead<a, b, c, g, h, d, e, f>(inputStatus, userViewInfo.ViewInfo)));
                        
                        // The outermost reader gets the whole command state as well as the status
                        // reader.
                        return new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>(
                            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                                new CommandStateRead<a, b, c, g, h, d, e, f>(matchValue, statusViewInfo.ViewInfo)));
                    }
                    else
                    {
                        // Failure path: the error string from the latest attempt is kept so the
                        // input status can show it.
                        var error = matchValue_5.ErrorValue;
                        
                        // Pairs the request from the command state with the error, so the failed
                        // request stays attached to its message.
                        var val = FSharpValueOption<InputCommandStatusAttempt<UpdateMobileUserCommandRequest, string>>.NewValueSome(new InputCommandStatusAttempt<UpdateMobileUserCommandRequest, string>(commandStateOption.Item.Request, error));
                        
                        var errorStatus = CommandStatus<UpdateMobileUserCommandRequest, string>.NewInput(new InputCommandStatus<UpdateMobileUserCommandRequest, string>(val));
                        
                        // The writer holds an Ok result, so the failure shows up as a status value
                        // and not as a view error; its output is the monoid's empty value, so this
                        // view writes nothing.
                        var errorWriter = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(errorStatus), GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
                        
                        // ConstantWriterA wraps the writer built above, and it is the only value
                        // given to this view.
                        return new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>(
                            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                                new ConstantWriterA<a, b, c, g, h, d, e, f>(errorWriter)));
                    }
                }
                
                // Reached only when neither LastOk nor LastError is set: the status is Submit and
                // holds the current request.
                var commandStatus_ = CommandStatus<UpdateMobileUserCommandRequest, string>.NewSubmit(new SubmitCommandStatus<UpdateMobileUserCommandRequest>(commandStateOption.Item.Request));
                
                // Built the same way as the failure writer: an Ok status and an empty view output,
                // so nothing is written.
                var submitWriter = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(commandStatus_), GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
                
                // ConstantSubmitStatusWriter wraps the writer built above, and it is the only
                // value given to this view.
                return new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>(
                    new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
                        new ConstantSubmitStatusWriter<a, b, c, g, h, d, e, f>(submitWriter)));
            }
        }
    }
}
