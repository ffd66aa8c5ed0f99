/*
 * Message list component that scrolls the list element to the bottom after each render, using a JS
 * module imported on the first render. The two Send overloads wrap a keyed item command as an
 * Identified result: ordinary item commands go in the Ok case, and pending-state commands go in
 * the Error case as ItemErrorCommand.NewWhenPending.
 */
using System.Reactive.Disposables;
using System.Threading.Tasks;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.OnlineMessage;
using Microsoft.AspNetCore.Components;
using Microsoft.FSharp.Core;
using Microsoft.JSInterop;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

public partial class Messages<TArg> : PureComponentBase<
    TArg, 
    View, 
    Command> 
{
    [Inject] 
    private IJSRuntime JsRuntime { get; set; } = null!;

    private ElementReference ulElementReference;
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        try
        {
            // The import runs only on the first render. Later renders reuse the stored module
            // reference, and nothing scrolls while that reference is still null.
            if (firstRender) nullableModule = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/_content/GarteNex.Mobile.App.Client/Actions/Chat/Messages.razor.js");
            var module = nullableModule;
            if (module is not null) await module.InvokeVoidAsync("scrollBottom", ulElementReference);
        }
        catch { }
        await base.OnAfterRenderAsync(firstRender);
    }

    private IJSObjectReference? nullableModule;

    private void Send(Key key, Item.Command command)
        => Send(
            Command.NewItem(
                new Identified<Key, FSharpResult<Item.Command, ItemErrorCommand>>(
                    key,
                    FSharpResult<Item.Command, ItemErrorCommand>.NewOk(command))));

    /// <summary>
    /// Pending-state commands travel in the Error case, so the receiver tells them apart from
    /// ordinary item commands by which result case they arrive in.
    /// </summary>
    private void Send(Key key, Item.WhenPending.Command command)
        => Send(
            Command.NewItem(
                new Identified<Key, FSharpResult<Item.Command, ItemErrorCommand>>(
                    key,
                    FSharpResult<Item.Command, ItemErrorCommand>.NewError(ItemErrorCommand.NewWhenPending(command)))));
}
