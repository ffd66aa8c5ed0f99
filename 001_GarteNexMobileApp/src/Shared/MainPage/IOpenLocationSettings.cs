namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// Opens the device's settings so that the user can allow or turn on the location.
/// </summary>
public interface IOpenLocationSettings
{
    /// <summary>
    /// For a location permission that was refused.
    /// </summary>
    void OpenSettings();

    /// <summary>
    /// For location services that are off.
    /// </summary>
    void OpenServiceSettings();
}
