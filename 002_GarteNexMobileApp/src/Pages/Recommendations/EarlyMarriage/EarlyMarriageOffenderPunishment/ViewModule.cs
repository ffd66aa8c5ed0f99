/*
 * Builds the view description for a static page whose only content beyond empty defaults is a
 * header with a fixed title key. It assembles an app-level output value, wraps it in a platform
 * view output, and pairs that with a successful unit result inside a writer. It then exposes this
 * through a function of the environment, and maps that function so the page yields View.Default
 * with the same output alongside.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment
{
  public static class ViewModule
  {
    /// <summary>
    /// Nothing here inspects TEnvironment, the output and value types or TError, so callers fix
    /// them freely.
    /// </summary>
    public static GarteNex.Platform.Mvu.ViewInfo<TEnvironment, GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, TError, View> info<TEnvironment, TOutput1, TOutput2, TValue1, TValue2, TError>()
    {
      // This string is the one page-specific input; changing the title means changing only this.
      string titleKey = "earlyMarriagePage4Header";
      GarteNex.Mobile.App.Shared.Header.Output emptyHeader = GarteNex.Mobile.App.Shared.Header.OutputModule.empty;
      // Keeps the empty header's Back setting and replaces only the title, wrapped as ValueSome so
      // a title is present.
      GarteNex.Mobile.App.Shared.Header.Output header = new GarteNex.Mobile.App.Shared.Header.Output(emptyHeader.Back, GarteNex.Platform.Domain.MVOption<string>.NewMVOption(Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(titleKey)));
      GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2> emptyValue = GarteNex.Mobile.App.Shared.AppViewOutputValue.empty<TValue1, TValue2>();
      // Copies every field of the empty app value except Header, so pending state, navigation,
      // actions, token update, unread messages and toasts stay at their empty defaults.
      GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2> value = new GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
      GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>> emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>>();
      // Starts from the monoid's empty view output and swaps in only the app value; expiration,
      // entity targets, connectivity issues and redirect location are carried over from it.
      GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>> output = new GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);
      // F# unit is represented as null in C#, so this null is the unit value itself.
      GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.Unit> unitWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.Unit)null, output);
      // Lifts the unit into Ok, so this writer reports success with the header output attached;
      // this method builds no Error.
      GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>> resultWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>>(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>.NewOk(unitWriter.Value), unitWriter.Output);
      // The lambda ignores its environment argument and returns the captured resultWriter instance
      // on every call.
      GarteNex.Platform.Mvu.ViewInfo<TEnvironment, GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, TError, Microsoft.FSharp.Core.Unit> unitInfo = new GarteNex.Platform.Mvu.ViewInfo<TEnvironment, GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, TError, Microsoft.FSharp.Core.Unit>(new GarteNex.Platform.Domain.Reader<TEnvironment, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>>>(Microsoft.FSharp.Core.FSharpFunc<TEnvironment, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>>>.FromConverter((TEnvironment _arg1) => resultWriter)));
      GarteNex.Platform.Domain.Reader<TEnvironment, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>>> unitReader = unitInfo.ViewInfo;
      return new GarteNex.Platform.Mvu.ViewInfo<TEnvironment, GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, TError, View>(new GarteNex.Platform.Domain.Reader<TEnvironment, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<View, TError>>>(Microsoft.FSharp.Core.FSharpFunc<TEnvironment, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<View, TError>>>.FromConverter((TEnvironment environment) =>
      {
        // Runs the unit reader for the given environment to get its result and accumulated output.
        GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, TError>> written = unitReader.Reader.Invoke(environment);
        // Result.Map turns Ok(unit) into Ok(View.Default) and would pass an Error through
        // unchanged; the writer's output is reused as is, so the header reaches the caller with
        // the view.
        return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<TOutput1, TOutput2, GarteNex.Mobile.App.Shared.AppViewOutputValue<TValue1, TValue2>>, Microsoft.FSharp.Core.FSharpResult<View, TError>>(Microsoft.FSharp.Core.ResultModule.Map<Microsoft.FSharp.Core.Unit, View, TError>(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, View>.FromConverter((Microsoft.FSharp.Core.Unit _arg2) => View.Default), written.Value), written.Output);
      })));
    }
  }
}
