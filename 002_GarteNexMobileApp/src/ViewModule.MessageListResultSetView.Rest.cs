using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using GarteNex.Mobile.App.Shared;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// The message list of the entity info, picked by EntityResultSetView: the last value,
        /// marked out of date when an error is not older than it; else Failed, or Absent when
        /// nothing is loaded yet.
        /// </summary>
        internal sealed partial class MessageListResultSetOfEntityInfo<d, e, f, a, b, c>
        {
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> entityInfo) =>
                new EntityResultSetView<d, e, f, a, c, b>(environment).Invoke(entityInfo);
        }
    }
}
