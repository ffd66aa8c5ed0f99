namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// Sends the device's current location to the chat. The request carries no data. It is a union of
/// one case without data, written as an enum because a C# type cannot have a member of its own
/// name.
/// </summary>
public enum SendCurrentLocationCommandRequest
{
    SendCurrentLocationCommandRequest
}
