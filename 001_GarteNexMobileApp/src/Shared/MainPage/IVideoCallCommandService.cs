using System;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// A video call made in a connection context; its progress comes back as the events observed on
/// this service. Disposing it (with its scope) ends its streams.
/// </summary>
public interface IVideoCallCommandService : IObservable<VideoCallCommand.Event>, IDisposable
{
    void Make(ConnectionContext context);

    void Skip();

    void HangUp();
}
