/*
 * Adapts child views of the Actions area so they can be used where the parent Actions.View type is
 * expected. MapInstructionsResult and MapContactUsResult each run a child reader against the
 * environment they receive. They lift the child's Ok value into the parent union through a
 * singleton wrapper function, and they leave Error values and the view output untouched.
 * WithUnitLocation works on the input side instead: it takes an environment located at an
 * ActionsLocation, rebuilds it with a unit location, and hands it to a reader that expects no
 * location. The types line up so that a mapped child reader can be placed inside such a
 * unit-location adapter, and the child then sees the parent's state, identity, clock and value but
 * not its location.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;


namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class MapInstructionsResult
    : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// Runs ma with the caller's environment and maps its Ok value with InstructionsViewWrapper.Instance. This turns an
    /// Instructions view result into an actions view result.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment)
    {
      // Invoking the stored child reader gives one Writer holding both the Instructions result and
      // its view output. The value and the output below are both read from this single call, so
      // they stay paired for this environment.
      Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Instructions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>> a = ma.Reader.Invoke(environment);
      // ResultModule.Map only touches Ok. An Error carrying a ViewError is returned as the same
      // value, because the error type is identical on both sides. a.Output is passed on unchanged,
      // so anything the child recorded still reaches the caller.
      return new Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>(
                                                                                                                                                                            ResultModule.Map(InstructionsViewWrapper.Instance,
                                                                                                                                                                                             a.Value),
                                                                                                                                                                            a.Output);
    }
  }

  /// <summary>
  /// Adapter from an environment located at an ActionsLocation to a reader whose environment has a
  /// unit location. The wrapped reader already returns Actions.View results, so this class only
  /// reshapes the input and returns the reader's Writer as it is.
  /// </summary>
  [global::System.Serializable]
  internal sealed class WithUnitLocation
    : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// The inner view. It is set once by the constructor and read on every Invoke, so one instance
    /// can serve many calls with different environments.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> reader;

    /// <summary>
    /// Internal, so only code in this assembly builds the adapter around a reader over a
    /// unit-location environment.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WithUnitLocation(
        Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit,
            GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset,
            GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
                GarteNex.Mobile.App.Shared.Location,
                GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                    GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<
            GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<
                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
            reader)
    {
      this.reader = reader;
    }

    /// <summary>
    /// Example: an environment with state S, location L, identity I, time T and value V is passed
    /// on as S, unit, I, T, V. The inner reader never sees L. Whatever it returns, Ok or Error
    /// together with its output, comes back without change.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment)
    {
      // The underlying F# function is taken out of the reader before the new environment is built.
      FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> c = reader.Reader;
      GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> a = environment;
      GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> b = a;
      // null is how compiled F# represents the unit value, so it fills the location slot of the
      // unit-located environment. State, Identity, Now and Value are taken from the incoming
      // environment as they are, in the constructor's order: state, location, identity, time,
      // value.
      return c.Invoke(
        new GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>(
          b.State, null, b.Identity, b.Now, b.Value));
    }
  }
  
  /// <summary>
  /// Function object that lifts a ContactUs.View into the ContactUs case of the parent Actions.View
  /// union. It holds no fields, so one shared instance can serve every call.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ContactUsViewWrapper
    : FSharpFunc<GarteNex.Mobile.App.Actions.ContactUs.View,
      GarteNex.Mobile.App.Actions.View>
  {
    /// <summary>
    /// Shared instance that MapContactUsResult passes to ResultModule.Map, so no wrapper is
    /// allocated per invocation.
    /// </summary>
    internal static readonly ContactUsViewWrapper Instance = new ContactUsViewWrapper();

    /// <summary>
    /// Nothing to initialise, since the class carries no fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ContactUsViewWrapper()
    {
    }

    public override GarteNex.Mobile.App.Actions.View Invoke(GarteNex.Mobile.App.Actions.ContactUs.View Item)
    {
      // NewContactUs is the F# union case constructor. Each call returns a new Actions.View tagged
      // ContactUs, whose payload is Item itself.
      return GarteNex.Mobile.App.Actions.View.NewContactUs(Item);
    }
  }

  
  /// <summary>
  /// ContactUs counterpart of MapInstructionsResult. It runs the child reader ma with the
  /// unit-location environment it is given and returns a Writer whose result is retyped from
  /// ContactUs.View to Actions.View. The output type of that Writer is unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class MapContactUsResult
    : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// Receives the child ContactUs reader and stores it in ma for every later Invoke.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal MapContactUsResult(
        Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit,
            GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset,
            GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
                GarteNex.Mobile.App.Shared.Location,
                GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                    GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<
            GarteNex.Mobile.App.Actions.ContactUs.View, GarteNex.Platform.Mvu.ViewError<
                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
            ma)
    {
      this.ma = ma;
    }

    /// <summary>
    /// Example: if the child yields Ok(cv) with output O, the result is
    /// Ok(Actions.View.NewContactUs(cv)) with O. If the child yields Error(e) with output O, the
    /// result is Error(e) with O, so entity status errors reach the parent unchanged.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment)
    {
      // The environment is forwarded exactly as received. No location is rewritten here; that is
      // done by a unit-location adapter such as WithUnitLocation placed around this function.
      Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.ContactUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>> a = ma.Reader.Invoke(environment);
      // The output is taken from the same Writer as the value, so the child's recorded output
      // stays paired with its mapped result. Only the success type changes between input and
      // output.
      return new Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>(
                                                                                                                                                                            ResultModule.Map(ContactUsViewWrapper.Instance,
                                                                                                                                                                                             a.Value),
                                                                                                                                                                            a.Output);
    }

    /// <summary>
    /// Child reader producing ContactUs.View results. Its output type already matches the parent's,
    /// so only the result type needs mapping. It is assigned only by the constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.ContactUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> ma;
  }

  [global::System.Serializable]
  internal sealed partial class ContactUsRouteWithUnitLocation
    : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// Inner reader over a unit-location environment whose results are already Actions.View. It is
    /// assigned only by the constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> reader;

    /// <summary>
    /// Same shape as the WithUnitLocation constructor: it takes a reader over a unit-location
    /// environment and stores it without any other setup.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ContactUsRouteWithUnitLocation(
        Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit,
            GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset,
            GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
                GarteNex.Mobile.App.Shared.Location,
                GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                    GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<
            GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<
                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                GarteNex.Platform.Mvu.EntityStatusView<string>,
                GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
            reader)
    {
      this.reader = reader;
    }
  }
}
