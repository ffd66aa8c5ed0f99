using GarteNex.Mobile.App.Shared.Chat;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

public partial class MessagesWhenPending<TArg> : PureComponentBase<
    TArg, 
    WhenPending.View, 
    WhenPending.Command> { }
