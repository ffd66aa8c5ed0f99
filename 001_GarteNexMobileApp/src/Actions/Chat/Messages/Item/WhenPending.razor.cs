using GarteNex.Mobile.App.Shared.Chat;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

public partial class ItemWhenPending<TArg> : PureComponentBase<
    TArg, 
    WhenPending.View, 
    WhenPending.Command> { }
