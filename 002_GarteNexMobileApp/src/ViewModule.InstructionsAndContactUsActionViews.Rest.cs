/*
 * Adapts a contact reader that expects no location so it can run where an actions location is
 * supplied, without changing its output or error types.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the mapped contact reader with the actions location dropped (unit in its place).
    /// </summary>
    internal sealed partial class ContactUsWithoutActionsLocation<TError1, TError2, TError3, TEnvironmentValue, TEffect, TCommand>
    {
        internal ContactUsWithoutActionsLocation(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader) => this.reader = reader;

        /// <summary>
        /// The actions location is replaced by null, which is how F# represents the unit value.
        /// State, identity, Now and Value pass through unchanged, so the wrapped reader can't
        /// depend on which actions location was current.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            reader.Reader.Invoke(new ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
    }
}
