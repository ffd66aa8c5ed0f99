using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class ActionsPanelThenSignedOutScreen<TViewError1, TViewError2, TViewError3, T3, TOutputAction, TOutputState>
        {
            /// <summary>
            /// Runs the reader (the actions panel), then the sign-in screen mapped to the main screen's result (DeferredSignedOutScreen).
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> environment) =>
                Then(reader.Reader.Invoke(environment), _ => new DeferredSignedOutScreen<TViewError1, TViewError2, TViewError3, T3, TOutputAction, TOutputState>(valueViewInfo, den, environment).Invoke(null));
        }
    }
}
