using System;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// A video call made in a connection context; its progress comes back as the events observed on
/// this service.
/// </summary>
public interface IVideoCallCommandService : IObservable<VideoCallCommand.Event>
{
    void Make(ConnectionContext context);

    void Skip();

    void HangUp();
}
