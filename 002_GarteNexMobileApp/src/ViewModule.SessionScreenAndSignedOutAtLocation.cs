/*
 * Two serializable F# function objects that each yield the same Writer type, holding ViewOutput
 * entries beside a nested Result whose outer Error is a ViewError. DeferredScreenForSessionState
 * takes Unit, so everything it needs (a ViewInfo builder, a versioned mobile session state and the
 * view environment) is captured in fields when it is built.
 * LocationReaderThenValueViewInfoAtLocation takes the view environment as its argument and instead
 * captures a ViewInfo, a builder and a Reader that produces a Location. Both only store what their
 * internal constructors are given.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

#pragma warning disable CS8321

namespace GarteNex.Mobile.App
{
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using System;
  using System.Diagnostics;
  using System.Numerics;
  using GarteNex.Platform.Mvu;
  using GarteNex.Platform.Domain;
  using System.Runtime.CompilerServices;
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class DeferredScreenForSessionState<d, e, f, a, b, c> : global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>>
    {
      /// <summary>
      /// Hidden from debugger views. It is the same ViewInfo.Builder type that
      /// LocationReaderThenValueViewInfoAtLocation keeps in its builder field.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Mvu.ViewInfo.Builder ddp;
      /// <summary>
      /// The session state is paired with an Int64Version. Its State is parameterised by Unit and a
      /// MobileUserSession.Token. Unlike the other two fields it has no DebuggerBrowsable
      /// attribute, so debuggers still list it.
      /// </summary>
      public global::GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit,GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState;
      /// <summary>
      /// The environment is captured here rather than passed in, because this function's only input
      /// is Unit. Type parameter a reaches the class only through AppViewEnvironmentValue in this
      /// field.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;
      /// <summary>
      /// Internal, so only code in the same assembly can build the closure. Each argument is stored
      /// with no null or range check, and any null is kept as given.
      /// </summary>
      [DebuggerNonUserCode]
      internal DeferredScreenForSessionState(global::GarteNex.Platform.Mvu.ViewInfo.Builder builder, global::GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit,GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState, global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        // The builder is stored under the field name ddp, not builder as in LocationReaderThenValueViewInfoAtLocation.
        ddp = builder;
        // The this. qualifier is required because the parameter shadows the field. Without it the
        // parameter would be assigned to itself and the field would stay null.
        this.sessionVersionedState = sessionVersionedState;
        // Same shadowing as above. Dropping this. would leave the environment field at its default
        // value.
        this.environment = environment;
      }
    }


    /// <summary>
    /// Takes the view environment and yields a Writer that collects ViewOutput entries beside a
    /// nested result. The outer Error is a ViewError; the outer Ok holds either the identified
    /// authenticated OkView or an ErrorView. Its type parameters must line up with DeferredScreenForSessionState's so both
    /// produce the same Writer type.
    /// </summary>
    [Serializable]
    internal sealed partial class LocationReaderThenValueViewInfoAtLocation<d, e, f, a, b, c> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>>
    {
      /// <summary>
      /// Works over the same environment, output and error types as reader. Its value type is
      /// WhenNotAuthenticated.View, not the OkView or ErrorView that appear in the function's
      /// result.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>,GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
      /// <summary>
      /// Unlike ddp in DeferredScreenForSessionState, the builder here keeps its parameter's name.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;
      /// <summary>
      /// Maps the environment to a Writer whose Ok case is a Location. Its Error case is the same
      /// ViewError instantiation (over d, e, f) as the outer Error of this function's result, so
      /// both can carry the same failures without conversion. Type parameters b and c fix its
      /// ViewOutput entries to the same type as the result's.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Location,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>> reader;
      /// <summary>
      /// Takes the three values in field order: valueViewInfo, builder, then reader.
      /// </summary>
      [DebuggerNonUserCode]
      internal LocationReaderThenValueViewInfoAtLocation(global::GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>,GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, global::GarteNex.Platform.Mvu.ViewInfo.Builder builder, global::GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Location,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>> reader)
      {
        // Parameter and field share a name, so this. is what makes the assignment reach the field.
        this.valueViewInfo = valueViewInfo;
        // This field is reached only through this. because the builder parameter hides it.
        this.builder = builder;
        // Without this. the reader argument would be assigned to itself and the field would remain
        // null.
        this.reader = reader;
      }
    }
  }
}
#pragma warning restore CS8321
