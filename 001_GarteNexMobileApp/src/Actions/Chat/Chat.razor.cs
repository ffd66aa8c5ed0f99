/*
 * Turns drawer close clicks into a Close command for this chat and wraps commands from the
 * messages and input parts with the key of the chat's view item before sending them on. The
 * constructor builds a click pipeline that waits for initialization, follows the current
 * DrawerCloseClicks subject and stops at disposal. The two replay subjects carry that lifecycle
 * state.
 */
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using Fills;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using GarteNex.Mobile.App.Actions.Chat.Input;

namespace GarteNex.Mobile.App.Actions.Chat;



public partial class Chat<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
{
    #region Parameters

    /// <summary>
    /// Assigned by SetParameter when a value arrives under this name.
    /// </summary>
    [CascadingParameter(Name = nameof(DrawerCloseClicks))]
    public Subject<MouseEventArgs> DrawerCloseClicks { get; set; } = null;

    #endregion

    #region Lifecycle

    /// <summary>
    /// A buffer of one replays each lifecycle signal, so the pipeline still sees it whichever side
    /// subscribes first.
    /// </summary>
    private readonly ReplaySubject<Unit> initializes = new(1);
    private readonly ReplaySubject<Unit> disposes = new(1);

    public Chat()
    {
        // The Select runs after OnInitialized, so it reads the parameter once set; Switch then
        // forwards clicks as Close commands.
        initializes.Select(_ => DrawerCloseClicks)
                   .Switch()
                   .Do(Fills.FillsObserver.Create<Chat<TArg>, MouseEventArgs>(this, (c, _) => c
                        .Send(Command.NewCommand(Identified.OfValues<AuthenticatedIdentity, CommandContent>(
                            c.View.Item.Key,
                            CommandContent.Close))), Fills.Hint.Of<MouseEventArgs>()))
                    .TakeUntil(disposes)
                    .Subscribe();
    }

    protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
    {
        switch (parameterValue.Name)
        {
            case nameof(DrawerCloseClicks):
                // The cast throws if the cascaded value is not a Subject<MouseEventArgs>.
                DrawerCloseClicks = (Subject<MouseEventArgs>)parameterValue.Value;
                return true;
            default:
                return await base.SetParameter(parameterValue);
        }
    }

    protected override void OnInitialized()
    {
        // Emits once and completes, so the pipeline reads DrawerCloseClicks a single time.
        initializes.OnNext(null);
        initializes.OnCompleted();
    }
    public void Dispose()
    {
        // Signalling disposes first ends the click subscription through TakeUntil; both subjects
        // are then disposed.
        using (initializes)
        using (disposes)
        {
            disposes.OnNext(null);
            disposes.OnCompleted();
        }
    }

    #endregion

    #region Methods

    private void Send(Messages.Command command)
    {
        // Ordinary message commands travel as the Ok case.
        var messagesCommand = FSharpResult<Messages.Command, MessagesErrorCommand>.NewOk(command);

        base.Send(Command.NewCommand(new Identified<AuthenticatedIdentity, CommandContent>(
            View.Item.Key, CommandContent.NewMessages(messagesCommand))));
    }

    private void Send(Input.Command command)
    {
        base.Send(Command.NewCommand(new Identified<AuthenticatedIdentity, CommandContent>(
            View.Item.Key, CommandContent.NewInput(command))));
    }

    private void Send(Messages.WhenPending.Command command)
    {
        var nested = MessagesErrorCommand.NewWhenPending(command);
        // Pending-state commands travel as the Error case of the same result.
        var messagesCommand = FSharpResult<Messages.Command, MessagesErrorCommand>.NewError(nested);
        base.Send(Command.NewCommand(new Identified<AuthenticatedIdentity, CommandContent>(
            View.Item.Key, CommandContent.NewMessages(messagesCommand))));
    }

    #endregion
}
