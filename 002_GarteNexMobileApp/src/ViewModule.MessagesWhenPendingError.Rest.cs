/*
 * This reader step runs a held reader whose result is either the messages view or a
 * MessagesErrorView, nested inside a ViewError.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class DelayedReader<TEnvironment, TError1, TError2, TError3, TOutput, TValue>
  {
    /// <summary>
    /// The environment goes to reader.Reader and its writer comes back unchanged. MessagesErrorView
    /// stays in the inner result, apart from the outer ViewError.
    /// </summary>
    public override Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>> environment) =>
      reader.Reader.Invoke(environment);
  }
}
