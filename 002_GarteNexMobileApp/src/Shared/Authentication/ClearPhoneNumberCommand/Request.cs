namespace GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand;

/// <summary>
/// Clears the phone number entered, to enter another one. The request carries no data. It is a
/// union of one case without data, written as an enum because a C# type cannot have a member of its
/// own name.
/// </summary>
public enum Request
{
    Request
}
