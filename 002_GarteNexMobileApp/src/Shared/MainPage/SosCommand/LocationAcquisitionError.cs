namespace GarteNex.Mobile.App.Shared.MainPage.SosCommand;

/// <summary>
/// The location could not be had. It has one case without data, written as an enum because a C#
/// type cannot have a member of its own name.
/// </summary>
public enum LocationAcquisitionError
{
    LocationAcquisitionError
}
