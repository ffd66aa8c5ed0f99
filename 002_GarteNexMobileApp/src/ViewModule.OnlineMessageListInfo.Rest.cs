/*
 * Looks up the message list for one key in the app state. ma is run first for what it writes, then
 * mb supplies the State. LookupInState combines the two and applies EntityInfo__ with the key to
 * the state.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MessagesEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using MessageListInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Writes the message list's entity target (ma), reads the state (mb) and looks the list up
    /// in it.
    /// </summary>
    internal sealed partial class OnlineMessageListInfo
    {
        /// <summary>
        /// key chooses which list's entity info is built. ma yields only Unit and matters for its
        /// output or error; mb yields the State that is searched.
        /// </summary>
        internal OnlineMessageListInfo(Shared.T.OnlineMessageList.Key key, Reader<MessagesEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>> ma, Reader<MessagesEnvironment, Writer<AppOutput, FSharpResult<State, AppError>>> mb)
        {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
        }

        /// <summary>
        /// mb is passed as a thunk, so it is invoked only when LookupInState calls it, after ma's
        /// writer already exists. Both readers receive the same environment.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<MessageListInfo, AppError>> Invoke(MessagesEnvironment environment) =>
            LookupInState(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment), state => EntityTargetModule.T.OnlineMessageList.TStoredEntityTarget.EntityInfo__(key, state));
    }
}
