/*
 * Defines a serializable F# function value that takes unit and yields view information whose
 * result is a command status for a send-message request. Each instance captures one optional
 * command state at construction. The generic parameters pass through unchanged into the
 * environment, output and error types, and the output's extra type must be a monoid.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared.Chat;
using State = GarteNex.Mobile.App.Shared.State;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class SendMessageCommandStatus<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX>
        : FSharpFunc<Unit, ViewInfo<ViewEnvironment<State, ST, AuthenticatedIdentity, SS, HEADER>, ViewOutput<EntityTarget, VAL, EX>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>, CommandStatus<SendMessageCommandRequest, string>>>
        where EX : IMonoid<EX>
    {
        /// <summary>
        /// The debugger attribute hides this field from variable windows. ValueNone means no
        /// command state has been captured.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> commandStateOption;

        /// <summary>
        /// Internal, so only code in this assembly can create instances. The option is stored
        /// exactly as given.
        /// </summary>
        internal SendMessageCommandStatus(FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> commandStateOption)
        {
            this.commandStateOption = commandStateOption;
        }
    }
}
