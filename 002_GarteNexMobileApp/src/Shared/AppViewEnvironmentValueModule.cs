/*
 * Helpers over AppViewEnvironmentValue<a>. For each of its four fields there is an "Of" getter
 * that returns the field, and an "As" function that passes the field to a mapping and returns the
 * result. map and mapTo build a new value. They copy Language, CanMakeVideoCall and
 * NotificationToken unchanged and replace only the payload. The functions keep no state between
 * calls.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core;
using static GarteNex.Shared.MobileUserSession;
using System.Diagnostics;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace GarteNex.Mobile.App.Shared
{
  using Microsoft.FSharp.Core;

  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class AppViewEnvironmentValueModule
  {
    public static FSharpValueOption<Language> languageOf<a>(AppViewEnvironmentValue<a> value) => value.Language;
    /// <summary>
    /// The {1, 1} argument counts mark mapping and value as two separate curried arguments for F#
    /// callers, so languageAs can be partially applied to a mapping alone.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static a languageAs<a, b>(FSharpFunc<FSharpValueOption<Language>, a> mapping, AppViewEnvironmentValue<b> value) => mapping.Invoke(value.Language);
    public static bool canMakeVideoCallOf<a>(AppViewEnvironmentValue<a> value) => value.CanMakeVideoCall;
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static a canMakeVideoCallAs<a, b>(FSharpFunc<bool, a> mapping, AppViewEnvironmentValue<b> value) => mapping.Invoke(value.CanMakeVideoCall);
    public static FSharpValueOption<Token> notificationTokenOf<a>(AppViewEnvironmentValue<a> value) => value.NotificationToken;
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static a notificationTokenAs<a, b>(FSharpFunc<FSharpValueOption<Token>, a> mapping, AppViewEnvironmentValue<b> value) => mapping.Invoke(value.NotificationToken);
    public static a valueOf<a>(AppViewEnvironmentValue<a> value) => value.Value;
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static b valueAs<a, b>(FSharpFunc<a, b> mapping, AppViewEnvironmentValue<a> value) => mapping.Invoke(value.Value);
    /// <summary>
    /// Only the payload passes through fab. For example, payload 3 with a doubling function gives
    /// payload 6 with the same language, call flag and token.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static AppViewEnvironmentValue<b> map<a, b>(FSharpFunc<a, b> fab, AppViewEnvironmentValue<a> ma) => new AppViewEnvironmentValue<b>(ma.Language, ma.CanMakeVideoCall, ma.NotificationToken, fab.Invoke(ma.Value));
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static AppViewEnvironmentValue<a> mapTo<a, b>(a c, AppViewEnvironmentValue<b> ma)
    {
        // The constant function ignores its argument, so the old payload of type b is read but
        // dropped, and c becomes the new payload.
        FSharpFunc<b, a> d = new ConstantFunc<a, b>(c);
        AppViewEnvironmentValue<b> e = ma;
        return new AppViewEnvironmentValue<a>(e.Language, e.CanMakeVideoCall, e.NotificationToken, d.Invoke(e.Value));
    }
    [Serializable]
    internal sealed class ConstantFunc<a, T1> : FSharpFunc<T1, a>
    {
      public a value;
      [DebuggerNonUserCode()] internal ConstantFunc(a value) { this.value = value; }
      public override a Invoke(T1 _arg1) => value;
    }
  }
}
