/*
 * Wraps every command the root component emits in one shape: an Identified pair of the caller's
 * Identity and a CommandContent, handed to the base Send as Command.NewCommand. The typed Send
 * overloads turn a state-specific command into an F# Result. Commands for the pending,
 * not-authenticated and profile-not-filled states become Error cases of ErrorCommand. A command
 * for an authenticated user becomes an Ok case carrying its AuthenticatedIdentity. Each overload
 * ends in the two-argument Send, so every path reaches the base component through the same
 * wrapping.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System.Threading.Tasks;
using static GarteNex.Mobile.App.ErrorCommand;
using Header = GarteNex.Mobile.App.Header;
using Body = GarteNex.Mobile.App.Body;
using static GarteNex.Mobile.App.Shared.AuthenticatedIdentity;
using static GarteNex.Mobile.App.CommandContent;
using Microsoft.FSharp.Core;
using static GarteNex.Mobile.App.OkCommand;
using static Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkCommand>, GarteNex.Mobile.App.ErrorCommand>;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Reactive.Linq;

namespace GarteNex.Mobile.App
{
    public partial class Root<TArg> : PureComponentBase<TArg, View, Command>
    {
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
        private ElementReference drawerElementReference;
        private Subject<Microsoft.AspNetCore.Components.Web.MouseEventArgs> DrawerCloseClicks { get; } = new ();

        private void Send(Identity identity, CommandContent commandContent) =>
            base.Send(Command.NewCommand(new Identified<Identity, CommandContent>(identity, commandContent)));

        private void Send(Identity identity, WhenPending.Command whenPendingCommand)
        {
            // The Result type arguments here must match those in the Ok overload. That way all
            // four overloads build the one Result type that CommandContent.NewResult accepts.
            var result = FSharpResult<Identified<AuthenticatedIdentity, OkCommand>, ErrorCommand>.NewError(ErrorCommand.NewWhenPending(whenPendingCommand));
            Send(identity, CommandContent.NewResult(result));
        }

        private void Send(Identity identity, WhenNotAuthenticated.Command whenNotAuthenticatedCommand)
        {
            var result = FSharpResult<Identified<AuthenticatedIdentity, OkCommand>, ErrorCommand>.NewError(ErrorCommand.NewWhenNotAuthenticated(whenNotAuthenticatedCommand));
            Send(identity, CommandContent.NewResult(result));
        }

        private void Send(Identity identity, WhenProfileNotFilled.Command whenProfileNotFilledCommand)
        {
            var result = FSharpResult<Identified<AuthenticatedIdentity, OkCommand>, ErrorCommand>.NewError(ErrorCommand.NewWhenProfileNotFilled(whenProfileNotFilledCommand));
            Send(identity, CommandContent.NewResult(result));
        }

        /// <summary>
        /// This is the only overload that takes an AuthenticatedIdentity. It is paired with the
        /// command inside the Ok case, while the outer Identity still travels in the enclosing
        /// Identified.
        /// </summary>
        private void Send(Identity identity, AuthenticatedIdentity authenticatedIdentity, OkCommand okCommand)
        {
            var result = FSharpResult<Identified<AuthenticatedIdentity, OkCommand>, ErrorCommand>.NewOk(new Identified<AuthenticatedIdentity, OkCommand>(authenticatedIdentity, okCommand));
            Send(identity, CommandContent.NewResult(result));
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Later renders return at once, so only the first render gets past this check.
            if (!firstRender)
            {
                return;
            }
        }
    }
}
