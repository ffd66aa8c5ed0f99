/*
 * Tracks whether the navigation's "more" section is open. OpenMore and CloseAll set one private
 * flag, and each then calls the base class's MarkAsModified.
 */
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared.TabBar;
using static GarteNex.Mobile.App.TabBar.Navigation.Command;

namespace GarteNex.Mobile.App.TabBar.Navigation
{
    public partial class Navigation<TArg> : PureComponentBase<TArg, View, Command>
    {
        private bool isMoreOpen = false;

        public void OpenMore()
        {
            isMoreOpen = true;
            MarkAsModified();
        }

        public void CloseAll()
        {
            isMoreOpen = false;
            MarkAsModified();
        }
    }
}
