/*
 * The app's concrete versions of the signed-out screen's steps, with the environment value fixed
 * to Unit, the target to Location and the output value to MVOption<Never>. ShowViewReader and
 * NoViewReader each hand an already built unit writer to ConstantStep, so building them needs no
 * environment. BindViewReader keeps the view info, the builder and the panel reader. On each call
 * it builds a new ActionsPanelThenSignedOutScreen with these type arguments and runs it against
 * the environment it is given.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
  using Environment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
  using Output = ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>;
  using Error = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;

  /// <summary>
  /// The app's own instantiation of the signed-out screen's closures (ActionsPanelThenSignedOutScreen and its constant steps
  /// in ViewModule.SignedOutLocationReaderSteps.cs and ViewModule.ActionsPanelThenSignedOutScreen.cs).
  /// </summary>
  public static partial class ViewModule
  {
    /// <summary>
    /// The writer is built before the step exists and is passed to ConstantStep as is.
    /// </summary>
    internal sealed class ShowViewReader(Writer<Output, FSharpResult<Unit, Error>> written)
      : ConstantStep<Environment, Writer<Output, FSharpResult<Unit, Error>>>(written);

    /// <summary>
    /// Same shape as ShowViewReader: a prebuilt unit writer passed to ConstantStep.
    /// </summary>
    internal sealed class NoViewReader(Writer<Output, FSharpResult<Unit, Error>> written)
      : ConstantStep<Environment, Writer<Output, FSharpResult<Unit, Error>>>(written);

    /// <summary>
    /// Runs the actions panel step, then the sign-in screen mapped to the main screen's result.
    /// </summary>
    internal sealed class BindViewReader : FSharpFunc<Environment, Writer<Output, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, Error>>>
    {
      /// <summary>
      /// The signed-out view that is shown after the panel.
      /// </summary>
      public ViewInfo<Environment, Output, Error, WhenNotAuthenticated.View> valueViewInfo;
      public ViewInfo.Builder builder;
      /// <summary>
      /// The actions panel step, with a Unit value; it is passed into the generic screen unchanged.
      /// </summary>
      public Reader<Environment, Writer<Output, FSharpResult<Unit, Error>>> reader;

      /// <summary>
      /// Stores the three values without running anything.
      /// </summary>
      internal BindViewReader(ViewInfo<Environment, Output, Error, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<Environment, Writer<Output, FSharpResult<Unit, Error>>> reader)
      {
        this.valueViewInfo = valueViewInfo;
        this.builder = builder;
        this.reader = reader;
      }

      /// <summary>
      /// The type arguments fill the generic error slots with EntityStatusView&lt;string&gt;, Unit
      /// and Unit, the environment value with Unit, the output value with MVOption&lt;Never&gt; and
      /// the target with Location, matching this file's aliases. A new object is built for each
      /// call, so calls share only the stored fields.
      /// </summary>
      public override Writer<Output, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, Error>> Invoke(Environment environment) =>
        new ActionsPanelThenSignedOutScreen<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(valueViewInfo, builder, reader).Invoke(environment);
    }
  }
}
