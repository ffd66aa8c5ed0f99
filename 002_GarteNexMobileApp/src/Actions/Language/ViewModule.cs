using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Language;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class ViewModule {
  private static readonly global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language> languageList =
    global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language>.Cons(global::GarteNex.Mobile.App.Shared.Language.Georgian,
    global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language>.Cons(global::GarteNex.Mobile.App.Shared.Language.English,
    global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language>.Cons(global::GarteNex.Mobile.App.Shared.Language.Azerbaijani,
    global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language>.Cons(global::GarteNex.Mobile.App.Shared.Language.Russian,
    global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language>.Cons(global::GarteNex.Mobile.App.Shared.Language.Armenian,
    global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language>.Empty)))));
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static global::Microsoft.FSharp.Collections.FSharpList<global::GarteNex.Mobile.App.Shared.Language> languages {
    get {
      return languageList;
    }
  }
  public static global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, f, g, View> info<a, b, c, d, e, f, g>() where f: global::GarteNex.Platform.Domain.IMonoid<f> {
    global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, f, g, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>> languageInfo;
    global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>> currentLanguage = new global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>>(CurrentLanguageReader<a, b, c, d, e>.Instance);
    languageInfo = new global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, f, g, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>>(new global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, global::GarteNex.Platform.Domain.Writer<f, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, g>>>(new LanguageWriterClosure<f, g, a, b, c, d, e>(currentLanguage)));
    global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, global::GarteNex.Platform.Domain.Writer<f, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, g>>> languageReader = languageInfo.ViewInfo;
    return new global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, f, g, View>(new global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<a, b, c, d, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<e>>, global::GarteNex.Platform.Domain.Writer<f, global::Microsoft.FSharp.Core.FSharpResult<View, g>>>(new LanguageViewClosure<f, g, a, b, c, d, e>(languageReader)));
  }
  [global::System.Serializable]
  internal sealed class CurrentLanguageReader<A, B, C, D, E> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal CurrentLanguageReader() {
    }
    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>> environment) {
      global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E> value = environment.Value;
      return value.Language;
    }
    internal static readonly CurrentLanguageReader<A, B, C, D, E> Instance = new CurrentLanguageReader<A, B, C, D, E>();
  }
  [global::System.Serializable]
  internal sealed class LanguageWriterClosure<F, G, A, B, C, D, E> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>>> where F: global::GarteNex.Platform.Domain.IMonoid<F>{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>> reader;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LanguageWriterClosure(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>> reader) {
      this.reader = reader;
    }
    public override global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>> environment) {
      global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language> language = this.reader.Reader.Invoke(environment);
      return new global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>>(global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>.NewOk(language), global::GarteNex.Platform.Domain.Monoid.Empty<F>());
    }
  }
  [global::System.Serializable]
  internal sealed class LanguageToView : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, View> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LanguageToView() {
    }
    public override View Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language> language) {
      View view = new View(language);
      return view;
    }
    internal static readonly LanguageToView Instance = new LanguageToView();
  }
  [global::System.Serializable]
  internal sealed class LanguageViewClosure<F, G, A, B, C, D, E> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<View, G>>> where F: global::GarteNex.Platform.Domain.IMonoid<F>{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>>> reader;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LanguageViewClosure(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>>, global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>>> reader) {
      this.reader = reader;
    }
    public override global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<View, G>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<A, B, C, D, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<E>> environment) {
      global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, G>> result = this.reader.Reader.Invoke(environment);
      return new global::GarteNex.Platform.Domain.Writer<F, global::Microsoft.FSharp.Core.FSharpResult<View, G>>(global::Microsoft.FSharp.Core.ResultModule.Map<global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Shared.Language>, View, G>(LanguageToView.Instance, result.Value), result.Output);
    }
  }
}
