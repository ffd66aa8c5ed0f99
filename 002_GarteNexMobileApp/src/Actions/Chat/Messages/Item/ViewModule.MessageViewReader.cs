using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class ViewModule {
  [global::System.Serializable]
  internal sealed partial class MessageViewReader<G, H, I, A, B, C, D, E, F> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, A, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, B, C>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, D, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<E, F>>, global::Microsoft.FSharp.Core.FSharpResult<View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, G, H, I>>>> {
    public global::GarteNex.Shared.OnlineMessage.Key key;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Mvu.ViewInfo.Builder _viewInfo;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, A, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, B, C>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, D, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<E, F>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Versioned<global::GarteNex.Platform.Domain.Int64Version, global::GarteNex.T.OnlineMessage.State<global::GarteNex.Shared.PhoneNumber, global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Shared.Employee.Key>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, G, H, I>>>> reader;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal MessageViewReader(global::GarteNex.Shared.OnlineMessage.Key key, global::GarteNex.Platform.Mvu.ViewInfo.Builder _viewInfo, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, A, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, B, C>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, D, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<E, F>>, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Versioned<global::GarteNex.Platform.Domain.Int64Version, global::GarteNex.T.OnlineMessage.State<global::GarteNex.Shared.PhoneNumber, global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Shared.Employee.Key>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, G, H, I>>>> reader) {
      this.key = key;
      this._viewInfo = _viewInfo;
      this.reader = reader;
    }
  }
}
