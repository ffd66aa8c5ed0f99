// Stand-in for Microsoft.Maui.Controls.View (.NET MAUI): a view that a handler shows on the device.
namespace Microsoft.Maui.Controls;

public class View
{
}
