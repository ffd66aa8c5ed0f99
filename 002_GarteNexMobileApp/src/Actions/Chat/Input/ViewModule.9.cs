using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared.Chat;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class ccn<f, g, h, a, b, c, d, e>
        : FSharpFunc<Unit, ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, CommandStatus<SendMessageCommandRequest, string>>>
        where e : IMonoid<e>
    {
        /// <summary>
        /// Hidden from the debugger's variable view; the value is still public and can be read or
        /// replaced after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> commandStateOption;

        /// <summary>
        /// A ValueNone option means no command state was supplied, so the stored field is empty
        /// rather than null.
        /// </summary>
        internal ccn(FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>> commandStateOption)
        {
            this.commandStateOption = commandStateOption;
        }
    }
}
