/*
 * Turns a versioned mobile-user state into an address message body for a chat item view.
 * MapToAddressBody runs a stored reader against the view environment, then maps only its
 * successful result through ToAddressReceivedBody. That mapping is built with the same address
 * body, so the key being looked up and the message being rendered stay paired. The writer output
 * from the reader passes through unchanged. EntityValueReader and AddressByInitiatorKey hold the
 * reader, builder and environment values captured for these steps.
 */
namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

using System;
using Microsoft.FSharp.Collections;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.T.OnlineMessage;
using static GarteNex.Shared.MobileUser;
using static GarteNex.Shared.Initiator;
using State = GarteNex.Mobile.App.Shared.State;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class EntityValueReader<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TValue1, TValue2> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    /// <summary>
    /// Captures a reader whose successful result wraps the versioned state in an EntityInfo with a
    /// string. The function type of this class yields the bare versioned state instead.
    /// </summary>
    internal EntityValueReader(Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader) => this.reader = reader;

    public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;
  }

  /// <summary>
  /// A closure over the incoming address body. It turns a versioned state into a ReceivedBody whose
  /// address view reflects what that state holds for the body's address key.
  /// </summary>
  [Serializable]
  internal sealed class ToAddressReceivedBody : FSharpFunc<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ReceivedBody<AddressView>>
  {
    internal ToAddressReceivedBody(AddressBody<AddressKey> addressBody) => this.addressBody = addressBody;

    public AddressBody<AddressKey> addressBody;

    /// <summary>
    /// Only the state inside the version wrapper is read; the version itself plays no part in the
    /// result.
    /// </summary>
    public override ReceivedBody<AddressView> Invoke(Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> versionedState)
    {
      Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> versioned = versionedState;
      GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress> value;
      Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> tupledArg = versioned;
      value = tupledArg.Item;
      FSharpValueOption<GarteNex.P.MobileUser.AddressValue<GarteNex.Shared.GeorgianAddress>> found;
      // The key comes from the captured body, not from the state, so the same closure can be
      // applied to any version of the state.
      AddressKey key = this.addressBody.Address;
      FSharpMap<AddressKey, GarteNex.P.MobileUser.AddressValue<GarteNex.Shared.GeorgianAddress>> map = value.Addresses;
      GarteNex.P.MobileUser.AddressValue<GarteNex.Shared.GeorgianAddress> tupledArg2;
      // A missing key is not an error: it becomes ValueNone and still produces a body. For
      // example, if Addresses holds only K1 and the body names K2, the result carries an empty
      // address view rather than failing.
      FSharpValueOption<GarteNex.P.MobileUser.AddressValue<GarteNex.Shared.GeorgianAddress>> value2; if (map.TryGetValue(key, out tupledArg2)) { value2 = FSharpValueOption<GarteNex.P.MobileUser.AddressValue<GarteNex.Shared.GeorgianAddress>>.NewValueSome(tupledArg2); } else { value2 = FSharpValueOption<GarteNex.P.MobileUser.AddressValue<GarteNex.Shared.GeorgianAddress>>.ValueNone; }
      found = value2;
      // Converts the optional GeorgianAddress value into an AddressOption value, keeping the
      // ValueSome or ValueNone shape that the lookup produced.
      FSharpValueOption<GarteNex.P.MobileUser.AddressValue<AddressOption>> mapped = GarteNex.Mobile.App.Actions.Chat.Messages.Item.ViewModule.mapGeorgianAddressToAddressOption(found);
      // The result is always the Address case of ReceivedBody, whether or not the lookup found
      // anything.
      return ReceivedBody<AddressView>.NewAddress(new AddressBody<AddressView>(AddressView.NewAddressView(mapped)));
    }
  }

  /// <summary>
  /// Lifts ToAddressReceivedBody over a reader-of-writer-of-result. This lets the address mapping
  /// compose with view code that runs against the environment and may fail with a ViewError.
  /// </summary>
  [Serializable]
  internal sealed class MapToAddressBody<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TValue1, TValue2> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    internal MapToAddressBody(AddressBody<AddressKey> addressBody, Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma) => (this.addressBody, this.ma) = (addressBody, ma);

    public AddressBody<AddressKey> addressBody;

    public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;

    /// <summary>
    /// Runs the stored reader once per call, so the environment decides which state version is
    /// mapped.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
    {
      Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> _arg = this.ma.Reader.Invoke(environment);
      // Result mapping converts only an Ok value. An Error value keeps its ViewError unchanged,
      // and the writer's accumulated output is copied across as-is, so logged view output survives
      // both outcomes.
      return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(ResultModule.Map<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>(new ToAddressReceivedBody(this.addressBody), _arg.Value), _arg.Output);
    }
  }

  [Serializable]
  internal sealed partial class AddressByInitiatorKey<g, h, i, a, b, c, d, e, f> : FSharpFunc<Key, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
  {
    /// <summary>
    /// Stores the address body, view builder and environment together, so that later work on a Key
    /// sees the values that were current when this instance was built.
    /// </summary>
    internal AddressByInitiatorKey(AddressBody<AddressKey> addressBody, ViewInfo.Builder viewBuilder, ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment) => (this.addressBody, this.viewBuilder, this.environment) = (addressBody, viewBuilder, environment);

    public AddressBody<AddressKey> addressBody;

    public ViewInfo.Builder viewBuilder;

    public ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment;
  }
}
