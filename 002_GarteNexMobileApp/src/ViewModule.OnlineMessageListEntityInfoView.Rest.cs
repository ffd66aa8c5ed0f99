/*
 * Turns an entity info for the message list that is already in hand into a writer of the list's
 * value. It wraps the info in a ViewInfo whose reader ignores its environment and hands that to
 * EntityViewInfo.success, which applies its rule for choosing between the stored value, Failed and
 * Absent.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MessagesEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using MessageList = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Resolves the message list's entity info to its value as EntityViewInfo.success does: the
    /// stored value when it is newer than any failure, else Failed, else Absent.
    /// </summary>
    internal sealed partial class EntityInfoView
    {
        /// <summary>
        /// The environment used at the end is not a parameter of Invoke; it is the environment
        /// member referenced inside the class.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<MessageList, AppError>> Invoke(EntityInfo<string, MessageList> entityInfo)
        {
            // An Ok result carrying the given info with empty output, so any output in the final
            // writer comes from EntityViewInfo.success, not from this wrapping.
            var found = new Writer<AppOutput, FSharpResult<EntityInfo<string, MessageList>, AppError>>(FSharpResult<EntityInfo<string, MessageList>, AppError>.NewOk(entityInfo), Monoid.Empty<AppOutput>());
            // The reader discards its environment and returns the same found writer in every case,
            // which lets success be reused for a value that needs no further reading.
            var info = new ViewInfo<MessagesEnvironment, AppOutput, AppError, EntityInfo<string, MessageList>>(
                new Reader<MessagesEnvironment, Writer<AppOutput, FSharpResult<EntityInfo<string, MessageList>, AppError>>>(FSharpFunc<MessagesEnvironment, Writer<AppOutput, FSharpResult<EntityInfo<string, MessageList>, AppError>>>.FromConverter(_ => found)));
            // Only the Reader of the ViewInfo that success returns is run, and it is run against
            // the class's environment.
            return EntityViewInfo.success(info).ViewInfo.Reader.Invoke(environment);
        }
    }
}
