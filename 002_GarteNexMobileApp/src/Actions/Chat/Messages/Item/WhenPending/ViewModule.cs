using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class ViewModule {
  /// <summary>
  /// The placeholder shown while a message loads reads nothing and writes nothing: always Ok with
  /// its view.
  /// </summary>
  public static global::GarteNex.Platform.Mvu.ViewInfo<A, B, C, View> info<A, B, C>() where B: GarteNex.Platform.Domain.IMonoid<B> {
    var writer = new global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>>(global::Microsoft.FSharp.Core.FSharpResult<View, C>.NewOk(new View()), global::GarteNex.Platform.Domain.Monoid.Empty<B>());
    return new global::GarteNex.Platform.Mvu.ViewInfo<A, B, C, View>(new global::GarteNex.Platform.Domain.Reader<A, global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>>>(new PendingMessageView<A, B, C>(writer)));
  }
  [global::System.Serializable]
  internal sealed partial class PendingMessageView<A, B, C> : global::Microsoft.FSharp.Core.FSharpFunc<A, global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>>> where B: GarteNex.Platform.Domain.IMonoid<B>{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>> writer;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal PendingMessageView(global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>> writer) {
      this.writer = writer;
    }

    public override global::GarteNex.Platform.Domain.Writer<B, global::Microsoft.FSharp.Core.FSharpResult<View, C>> Invoke(A _arg1) => writer;
  }
}
