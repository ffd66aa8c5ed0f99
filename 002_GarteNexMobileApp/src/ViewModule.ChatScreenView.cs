/*
 * Produces the app-level chat screen view by running the chat module's view reader against the
 * current environment, then wrapping a successful chat view in the app's View union while passing
 * errors and accumulated output through unchanged.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Actions;
using ViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using Result = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;

namespace GarteNex.Mobile.App {
  public static partial class ViewModule {
    /// <summary>
    /// The result is a Writer pairing the view result with the output the chat reader emitted, so
    /// callers receive both together.
    /// </summary>
    public static Writer<ViewOutput, Result> view(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) {
      // Invoking the reader yields the chat result and output; the following line maps only the Ok
      // case through View.NewChat, leaving any ViewError untouched.
      var chat = Actions.Chat.ViewModule.info<Actions.View, MVOption<Never>, Unit, AppViewEnvironmentValue<Unit>, Location, EntityStatusView<string>, Unit, Unit>().ViewInfo.Reader.Invoke(environment);
      return new Writer<ViewOutput, Result>(ResultModule.Map(FSharpFunc<Actions.Chat.View, Actions.View>.FromConverter(Actions.View.NewChat), chat.Value), chat.Output);
    }
  }
}
