using System;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// An emergency call made for a phone number; its progress comes back as the events observed on
/// this service, whether or not a command started it. Disposing it (with its scope) ends its
/// streams.
/// </summary>
public interface ICallCommandService : IObservable<CallCommand.Event>, IDisposable
{
    void Make(PhoneNumber phoneNumber);

    void Skip();

    void HangUp();
}
