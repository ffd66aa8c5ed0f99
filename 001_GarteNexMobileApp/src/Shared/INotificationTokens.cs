using System;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared
{
    /// <summary>
    /// The push notification token of this device as it changes; ValueNone while the device has
    /// none.
    /// </summary>
    public interface INotificationTokens : IObservable<FSharpValueOption<MobileUserSession.Token>>
    {
    }
}
