/*
 * This renders the messages view from loaded keys. MessagesViewAfterKeysLoad runs the held key
 * reader and hands the keys to MessagesViewOfLoadedKeys, which calls MessagesOfKeys with the same
 * builder and environment. MessagesOfKeys wraps the keys as a constant reader and runs the
 * messages module's MessagesView over it. InitiatorMessagesAtTime takes its own path, through
 * InitiatorMessagesViewAtTime with the initiator and a given time.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using MessagesModule = GarteNex.Mobile.App.Actions.Chat.Messages.ViewModule;
using MessageKeys = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class MessagesViewOfLoadedKeys<d, e, f, a, c, b>
    {
        /// <summary>
        /// The type arguments pass through in the same order: d, e and f stay the error slots, a
        /// the environment value, c the output value and b the output message.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(MessageKeys keys) =>
            MessagesOfKeys<d, e, f, a, c, b>(builder, keys, environment);
    }

    internal sealed partial class MessagesViewAfterKeysLoad<d, e, f, a, c, b>
    {
        /// <summary>
        /// The environment given here both reads the keys and is stored in the
        /// MessagesViewOfLoadedKeys built per call. Loading the keys and rendering them therefore
        /// use one environment.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), keys => new MessagesViewOfLoadedKeys<d, e, f, a, c, b>(builder, environment).Invoke(keys));
    }

    internal sealed partial class InitiatorMessagesAtTime<d, e, f, a, c, b>
    {
        /// <summary>
        /// The initiator's messages at the given time (the messages screen's InitiatorMessagesViewAtTime).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(DateTimeOffset now) =>
            new MessagesModule.InitiatorMessagesViewAtTime<Unit, AppViewEnvironmentValue<a>, b, Actions.View, c, d, e, f>(builder, initiator, environment).Invoke(now);
    }

    /// <summary>
    /// Renders the items of the loaded message keys (the messages screen's MessagesView).
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> MessagesOfKeys<d, e, f, a, c, b>(ViewInfo.Builder builder, MessageKeys keys, ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
        // The keys are wrapped as Ok with Monoid.Empty output, so lifting already-loaded keys adds
        // no written output of its own.
        var written = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
            FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(keys), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        // ConstantMessageKeysResult turns that writer into a reader, which is the form
        // MessagesView takes for its keys.
        var reader = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
            new MessagesModule.ConstantMessageKeysResult<Unit, AppViewEnvironmentValue<a>, b, Actions.View, c, d, e, f>(written));
        // MessagesView runs with the environment passed in. When called from
        // MessagesViewOfLoadedKeys, this is the same environment the keys were read in.
        return new MessagesModule.MessagesView<Unit, AppViewEnvironmentValue<a>, b, Actions.View, c, d, e, f>(builder, reader).Invoke(environment);
    }
}
