namespace GarteNex.Mobile.App.Shared.Geolocation.GetCommand;

/// <summary>
/// Asks for the device's location. The request carries no data. It is a union of one case without
/// data, written as an enum because a C# type cannot have a member of its own name.
/// </summary>
public enum Request
{
    Request
}
