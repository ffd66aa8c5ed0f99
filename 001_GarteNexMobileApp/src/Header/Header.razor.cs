using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Mobile.App.Header.Command;

namespace GarteNex.Mobile.App.Header
{
    public partial class Header<TArg> : PureComponentBase<TArg, View, Command>
    {
    }
}
