using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation
{
  /// <summary>
  /// The screen on how early marriage is regulated by law. It takes no data from the environment and shows fixed content apart
  /// from the header title.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class ViewModule
  {
    /// <summary>
    /// Always Ok with View.Default; the only non-empty part of its output is the header title key.
    /// </summary>
    public static ViewInfo<TEnvironment, ViewOutput<TOutput1, TOutput2, AppViewOutputValue<TValue1, TValue2>>, TError, View> info<TEnvironment, TOutput1, TOutput2, TValue1, TValue2, TError>()
    {
      Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
      Shared.Header.Output header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("earlyMarriagePage2Header")));
      AppViewOutputValue<TValue1, TValue2> emptyValue = AppViewOutputValue.empty<TValue1, TValue2>();
      AppViewOutputValue<TValue1, TValue2> value = new AppViewOutputValue<TValue1, TValue2>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
      ViewOutput<TOutput1, TOutput2, AppViewOutputValue<TValue1, TValue2>> output = Monoid.Empty<ViewOutput<TOutput1, TOutput2, AppViewOutputValue<TValue1, TValue2>>>().WithNewValue(value);
      Writer<ViewOutput<TOutput1, TOutput2, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<View, TError>> written = new Writer<ViewOutput<TOutput1, TOutput2, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewOk(View.Default), output);
      return ViewInfo.Generate((TEnvironment _) => written);
    }
  }
}
