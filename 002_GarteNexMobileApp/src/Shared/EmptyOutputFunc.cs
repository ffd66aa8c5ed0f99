/*
 * Function object that returns AppViewOutputValue.empty on each invocation. Instance is one shared
 * object per Action/Toast type pair, so callers can reuse it instead of constructing new ones.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
namespace n.x
{
  using Microsoft.FSharp.Core;

  internal static class Output
  {
    [global::System.Serializable]
    internal sealed class EmptyOutputFunc<Action, Toast> : FSharpFunc<Unit, AppViewOutputValue<Action, Toast>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute] internal EmptyOutputFunc() { }
      public override AppViewOutputValue<Action, Toast> Invoke(Unit unitVar)
      {
          return AppViewOutputValue.empty<Action, Toast>();
      }
      /// <summary>
      /// A static readonly field on a generic class exists once for each closed Action/Toast
      /// instantiation.
      /// </summary>
      internal static readonly EmptyOutputFunc<Action, Toast> Instance = new EmptyOutputFunc<Action, Toast>();
    }
  }
}
