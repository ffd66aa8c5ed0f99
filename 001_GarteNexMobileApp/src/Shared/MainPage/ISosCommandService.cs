using System;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// An SOS raised for a phone number; its progress comes back as the events observed on this
/// service.
/// </summary>
public interface ISosCommandService : IObservable<SosCommand.Event>
{
    void Start(PhoneNumber phoneNumber);

    void Cancel();
}
