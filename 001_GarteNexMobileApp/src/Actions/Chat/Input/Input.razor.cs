/*
 * Chat input component that holds the typed message and a reactive open/closed flag. Integers
 * pushed into Clicks are folded into isOpens: a negative value closes, zero toggles and a positive
 * value opens, starting from closed. ShareReplay(1) hands each new subscriber the latest state.
 * Sending dispatches the current text as a Send command and then clears it.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Fills;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.MobileUser;
using GarteNex.Mobile.App.Shared.Chat;
using AddressType = GarteNex.P.MobileUser.AddressType;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public partial class Input<TArg> : PureComponentBase<
    TArg, 
    View, 
    Command> 
{
    private readonly IObservable<bool> isOpens;

    private Subject<int> Clicks { get; }
    
    private string message = string.Empty;
    private string Message
    { 
        get => message;
        set
        {
            message = value;
            // Every assignment, including the clear after sending, calls MarkAsModified.
            MarkAsModified();
        }
    }

    public Input() 
    {
        Clicks = new();

        // Example: clicks 0, 0, 1, -1 give true, false, true, false.
        isOpens = Clicks
            .Scan(
                false,
                (isOpen, click) => click switch
                {
                    < 0 => false,
                    0 => !isOpen,
                    > 0 => true,
                })
            .ShareReplay(1);
    }

    private void OnSendMessage()
    { 
        Send(Command.NewSend(new SendMessageCommandRequest(Message)));
        // The text is cleared only after the request has been built, so the request carries what
        // was typed.
        Message = string.Empty;
    }
    
    private void BackdropOnClick()
        => Clicks.OnNext(-1);
}
