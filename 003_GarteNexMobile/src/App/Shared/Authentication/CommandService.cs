/*
 * Sends authentication commands to the server over a SignalR hub connection and handles local
 * sign-out state. Each command waits for the first connection that appHubConnections emits, then
 * invokes a named hub method with the session key and request and returns the typed response.
 * Close first asks the user to confirm through an alert on the main page and fails without
 * contacting the hub if they decline. Reset only touches local state: it empties entity storage
 * and then resets identities.
 */
namespace GarteNex.Mobile.App.Shared.Authentication;

using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Mobile.MauiBlazor;
using GarteNex.Mobile.WebRtc.Client;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Serialization;
using GarteNex.Shared;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http.Json;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using static GarteNex.Mobile.App.Client.Resources.Resource;

/// <summary>
/// Scoped per container scope, so one instance is shared by everything resolved in that scope.
/// </summary>
internal sealed class CommandService : ICommandService
{
    /// <summary>
    /// Observable of hub connections; each call takes only its first emitted value rather than
    /// holding on to a connection.
    /// </summary>
    private readonly AppHubConnections appHubConnections;
    private readonly Identities identities;
    private readonly EntityStorage entityStorage;
    private readonly GarteNex.Mobile.MauiBlazor.MainPage mainPage;
 
    public CommandService(
        AppHubConnections appHubConnections,
        Identities identities,
        EntityStorage entityStorage,
        GarteNex.Mobile.MauiBlazor.MainPage mainPage)
    {
        this.appHubConnections = appHubConnections;
        this.identities = identities;
        this.entityStorage = entityStorage;
        this.mainPage = mainPage;
    }

    /// <summary>
    /// The cancellation token covers both waiting for a connection and the hub invocation;
    /// ConfigureAwait(false) means code after the await may resume off the UI thread.
    /// </summary>
    public async Task<Authentication.AgreeToTermsAndConditionsCommand.Response> AgreeToTermsAndConditions(MobileUserSession.Key key, Authentication.AgreeToTermsAndConditionsCommand.Request request, CancellationToken cancellationToken) =>
        await (await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false)).InvokeAsync<Authentication.AgreeToTermsAndConditionsCommand.Response>("AuthenticationAgreeToTermsAndConditions", key, request, cancellationToken).ConfigureAwait(false);

    /// <summary>
    /// Same pattern as AgreeToTermsAndConditions; only the hub method name and response type
    /// differ.
    /// </summary>
    public async Task<Authentication.EnterPhoneNumberCommand.Response> EnterPhoneNumber(MobileUserSession.Key key, Authentication.EnterPhoneNumberCommand.Request request, CancellationToken cancellationToken) =>
        await (await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false)).InvokeAsync<Authentication.EnterPhoneNumberCommand.Response>("AuthenticationEnterPhoneNumber", key, request, cancellationToken).ConfigureAwait(false);

    public async Task<Authentication.ClearPhoneNumberCommand.Response> ClearPhoneNumber(MobileUserSession.Key key, Authentication.ClearPhoneNumberCommand.Request request, CancellationToken cancellationToken) =>
        await (await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false)).InvokeAsync<Authentication.ClearPhoneNumberCommand.Response>("AuthenticationClearPhoneNumber", key, request, cancellationToken).ConfigureAwait(false);

    public async Task<Authentication.RefreshVerificationTokenCommand.Response> RefreshVerificationToken(MobileUserSession.Key key, Authentication.RefreshVerificationTokenCommand.Request request, CancellationToken cancellationToken) =>
        await (await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false)).InvokeAsync<Authentication.RefreshVerificationTokenCommand.Response>("AuthenticationRefreshVerificationToken", key, request, cancellationToken).ConfigureAwait(false);

    public async Task<Authentication.VerifyCommand.Response> Verify(MobileUserSession.Key key, Authentication.VerifyCommand.Request request, CancellationToken cancellationToken) =>
        await (await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false)).InvokeAsync<Authentication.VerifyCommand.Response>("AuthenticationVerify", key, request, cancellationToken).ConfigureAwait(false);

    /// <summary>
    /// The confirmation dialog comes before the hub call, so a declined logout never reaches the
    /// server.
    /// </summary>
    public async Task<Authentication.CloseCommand.Response> Close(MobileUserSession.Key key, Authentication.CloseCommand.Request request, CancellationToken cancellationToken)
    {
        // DisplayAlert resolves true when the accept button (yes) is tapped; the title, message
        // and button texts come from the statically imported Resource class.
        if (!await this.mainPage.DisplayAlert(logout, logoutConfirmation, yes, no))
        {
            // Callers see a thrown exception instead of a response when the user cancels, so they
            // must catch it to tell cancellation apart from success.
            throw new Exception("Cancelled by the user.");
        }
        return await (await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false)).InvokeAsync<Authentication.CloseCommand.Response>("AuthenticationClose", key, request, cancellationToken).ConfigureAwait(false);
    }

    public async Task Reset(CancellationToken cancellationToken)
    {
        // Storage is emptied before identities are reset, so if the identity reset throws, the
        // stored entities are already gone.
        this.entityStorage.Put(StoredEntities.Empty);
        await this.identities.Reset(cancellationToken);
    }
}
