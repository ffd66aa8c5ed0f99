/*
 * Turns a signed-out view, whose value is a WhenNotAuthenticated.View, into a view whose value is
 * a nested result: a signed-in identity with an OkView, or an ErrorView. The conversion happens
 * inside the Writer that each view returns, so its outputs and its ViewError channel keep their
 * types. DeferredSignedOutAsErrorForPickedAction runs when applied to unit. It wraps
 * SignedOutReaderAsErrorForPickedAction in a Reader and ViewInfo and runs that on the environment
 * it captured. SignedOutReaderAsErrorForPickedAction runs the signed-out reader and maps its
 * success value. UnitStepThenSignedOutForPickedAction and RecordPickedActionThenSignedOut are
 * function objects whose constructors only store the same signed-out view, a builder, and either a
 * Unit-valued reader or an environment.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class SignedOutReaderAsErrorForPickedAction<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Runs the signed-out reader once for the given environment and rebuilds the Writer with the
      /// same Output and a converted Value. The Writer layout stays the same. Only the success type
      /// of the outer FSharpResult changes, from WhenNotAuthenticated.View to the nested
      /// signed-in-or-error result.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        // Nothing is cached between calls. Each Invoke runs the reader again against whatever
        // environment it is given, and the Writer it returns is used only to build the result
        // below.
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> writer = ma.Reader.Invoke(environment);
        // Only an Ok view is mapped through SignedOutViewAsErrorForPickedAction.dam; an Error passes through unchanged. The
        // writer's Output is passed on as-is, so any outputs the signed-out view produced reach
        // the caller whether it succeeded or failed.
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>(Microsoft.FSharp.Core.ResultModule.Map<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>(ViewModule.SignedOutViewAsErrorForPickedAction.dam, writer.Value), writer.Output);
      }
    }

    /// <summary>
    /// Delays building and running the converted signed-out reader until it is applied to unit. The
    /// environment is fixed at construction, so the unit argument carries no data and every call
    /// runs against the same captured environment.
    /// </summary>
    [Serializable]
    internal sealed class DeferredSignedOutAsErrorForPickedAction<d, e, f, a, b, c> : FSharpFunc<Microsoft.FSharp.Core.Unit, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// The signed-out view to convert. Its ViewInfo property is what gets handed to
      /// SignedOutReaderAsErrorForPickedAction. Its environment, output and error type arguments
      /// must match those of the reader built in Invoke, because only the value type changes there.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      /// <summary>
      /// The only input that reaches the converted reader. Invoke passes it unchanged, so changing
      /// it after construction changes what later calls see.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;

      /// <summary>
      /// Only stores the captured values and does no work, so building a DeferredSignedOutAsErrorForPickedAction costs nothing until it
      /// is invoked.
      /// </summary>
      [DebuggerNonUserCode]
      internal DeferredSignedOutAsErrorForPickedAction(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        this.valueViewInfo = valueViewInfo;
        this.builder = builder;
        this.environment = environment;
      }

      /// <summary>
      /// Ignores its unit argument and works only from the captured fields. A new ViewInfo and
      /// Reader are built on every call, so repeated calls run the signed-out view again instead of
      /// reusing an earlier Writer.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Microsoft.FSharp.Core.Unit unit)
      {
        // Wraps SignedOutReaderAsErrorForPickedAction in a Reader so the result has the same ViewInfo shape as valueViewInfo. Only
        // the value type changes, from WhenNotAuthenticated.View to the signed-in or error
        // outcome.
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> resultViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>(new SignedOutReaderAsErrorForPickedAction<d, e, f, a, b, c>(valueViewInfo.ViewInfo)));
        // Applies the newly built reader to the captured environment. The Writer it produces is
        // returned as-is, with no further mapping, so its Output and nested result come straight
        // from SignedOutReaderAsErrorForPickedAction.
        return resultViewInfo.ViewInfo.Reader.Invoke(environment);
      }
    }

    [Serializable]
    internal sealed partial class UnitStepThenSignedOutForPickedAction<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// The signed-out view, with the same type arguments as in
      /// DeferredSignedOutAsErrorForPickedAction. Its value type is WhenNotAuthenticated.View, and
      /// it shares output type b and error types d, e and f with reader.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      /// <summary>
      /// An environment-to-Writer step whose success value is Unit. Any effect it has is carried
      /// only through its ViewOutput and its possible ViewError. Its output and error type
      /// arguments match valueViewInfo's, so both produce Writers of one shape.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>> reader;

      /// <summary>
      /// Only stores the three arguments. No reader is run and no environment is needed at
      /// construction, because this function receives its environment when it is invoked.
      /// </summary>
      [DebuggerNonUserCode]
      internal UnitStepThenSignedOutForPickedAction(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>> reader)
      {
        this.valueViewInfo = valueViewInfo;
        this.builder = builder;
        this.reader = reader;
      }
    }

    [Serializable]
    internal sealed partial class RecordPickedActionThenSignedOut<d, e, f, a, b, c> : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// The same signed-out view that DeferredSignedOutAsErrorForPickedAction and UnitStepThenSignedOutForPickedAction capture, at the same environment, output and error
      /// types.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder dap;
      /// <summary>
      /// An environment of the type that valueViewInfo's reader accepts, fixed at construction. The
      /// ValueOption&lt;Actions.View&gt; that this function takes arrives separately, at
      /// invocation.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

      /// <summary>
      /// Only stores the arguments, with the builder kept under the field dap. The Actions.View
      /// input, which may be ValueNone, is not known here.
      /// </summary>
      [DebuggerNonUserCode]
      internal RecordPickedActionThenSignedOut(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        this.valueViewInfo = valueViewInfo;
        // The builder is stored under the field name dap, not builder as in DeferredSignedOutAsErrorForPickedAction and UnitStepThenSignedOutForPickedAction.
        dap = builder;
        this.environment = environment;
      }
    }
  }
}
