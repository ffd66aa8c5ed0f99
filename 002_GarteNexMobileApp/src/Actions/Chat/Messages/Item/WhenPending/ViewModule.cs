using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class ViewModule {
  [global::System.Serializable]
  internal sealed partial class PendingMessageView<A, B, C> : global::Microsoft.FSharp.Core.FSharpFunc<A, global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>>> where B: GarteNex.Platform.Domain.IMonoid<B>{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>> writer;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal PendingMessageView(global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>> writer) {
      this.writer = writer;
    }
  }
}
