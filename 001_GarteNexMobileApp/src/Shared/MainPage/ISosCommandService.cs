using System;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// An SOS raised for a phone number; its progress comes back as the events observed on this
/// service. Disposing it (with its scope) ends its streams.
/// </summary>
public interface ISosCommandService : IObservable<SosCommand.Event>, IDisposable
{
    void Start(PhoneNumber phoneNumber);

    void Cancel();
}
