/*
 * Gives the location's actions view a view-info builder field, dkj.
 */
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsViewOfLocation
    {
        public ViewInfo.Builder dkj;
    }
}
