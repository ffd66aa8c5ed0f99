/*
 * Builds small F# function objects for the app's view code. Each one subclasses FSharpFunc, and
 * all but one take the view environment (State, Location, AuthenticatedIdentity, a DateTimeOffset
 * and an app value) and return a Writer that pairs a ViewOutput with a Result.
 * ProfileNotFilledActionsPanelAsSome runs an inner reader and turns its Ok View into a value
 * option, leaving errors and output as they were. Three classes ignore the environment and return
 * a writer fixed at construction. ProfileNotFilledViewAsError turns a WhenProfileNotFilled.View
 * into an Error result. Stored writers and readers are assigned in constructors, and Invoke only
 * reads them.
 */
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App;
public static partial class ViewModule
{
  internal sealed partial class ProfileNotFilledActionsPanelAsSome : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
  {
    /// <summary>
    /// Changes the inner Writer's Ok type from a bare View to an FSharpValueOption of View, so this
    /// class has the same function type as ProfileNotFilledNoActionsPanel, and a caller can use
    /// either one where that type is expected. The inner view runs once per call to Invoke, so
    /// calling this twice runs it twice.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment) {
      // The inner view gets exactly the environment passed to Invoke, so it sees the caller's
      // State, Location, identity and time. Its Ok value is a plain View and not yet an option,
      // which is why the Result is rebuilt below before anything is returned.
      Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> written = ma.Reader.Invoke(environment);
      // Only the Ok value is passed through the function held in WrapValueSome.Instance, which turns each View
      // into a FSharpValueOption of View. An Error of ViewError passes through untouched, so every
      // failure from the inner view reaches the caller with the same EntityStatusView payload it
      // had. The Output half is carried over as it came, so whatever the inner view emitted stays
      // in place and nothing is added or dropped here.
      return new Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>(global::Microsoft.FSharp.Core.ResultModule.Map<GarteNex.Mobile.App.Actions.View, global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>((global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Mobile.App.Actions.View, global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>>)ViewModule.WrapValueSome.Instance, written.Value), written.Output);
    }
  }
  /// <summary>
  /// A constant reader: Invoke ignores the environment and returns the writer given to the
  /// constructor. Every call therefore gives the same Output and the same Result, whether that
  /// Result is Ok with a value option of View or Error with a ViewError. Its base type is the same
  /// as ProfileNotFilledActionsPanelAsSome, so the two can stand in for each other, one computing
  /// its result and the other fixed.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProfileNotFilledNoActionsPanel : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
  {
    /// <summary>
    /// The writer that every Invoke returns. The constructor sets it, and Invoke reads it on each
    /// call, so the Output and Result stored here are exactly what the caller receives.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer;
    /// <summary>
    /// Only stores the writer. No part of it is evaluated or checked here, so an Error inside it is
    /// not noticed at construction and comes out later through Invoke.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProfileNotFilledNoActionsPanel(Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer)
    {
      this.writer = writer;
    }
    /// <summary>
    /// The environment parameter is never read, so a change in State, Location, identity or time
    /// between two calls does not change what is returned.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment) {
      // Example: if the stored writer's Value is Ok ValueNone, a call made with one Location and a
      // later call made with another both return Ok ValueNone, with the same Output.
      return writer;
    }
  }
  /// <summary>
  /// This is the same constant wrapper as ProfileNotFilledNoActionsPanel, but for a writer whose Ok value is Unit. Only the
  /// outcome (success or ViewError) and the Output carry information.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SignedInRecordedActionWriter : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
  {
    /// <summary>
    /// The Unit-valued writer returned on every call. Because its Ok value is Unit, a caller learns
    /// only whether it succeeded, and what Output came with it, not any computed value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer;
    /// <summary>
    /// Stores the writer without inspecting it. A ViewError held inside is kept as data and handed
    /// back by Invoke; it is not raised or logged at this point.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SignedInRecordedActionWriter(Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer)
    {
      this.writer = writer;
    }
    /// <summary>
    /// The environment is ignored here, as in ProfileNotFilledNoActionsPanel. A stored Ok Unit
    /// yields Ok Unit on every call, and a stored ViewError yields that same ViewError, along with
    /// the stored Output each time.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment) {
      return writer;
    }
  }
  /// <summary>
  /// Same shape as SignedInRecordedActionWriter: a constant reader over a Unit-valued writer. The two classes have identical
  /// field and base types, so either one accepts the same writer.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SignedInNoActionWriter : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
  {
    /// <summary>
    /// Set once by the constructor and returned by Invoke. Its Output comes back with the Result on
    /// every call, so any entries in it appear again each time this function is invoked.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer;
    /// <summary>
    /// As with the other constant readers, construction does nothing but assign the field. Building
    /// an instance runs no view code and reads no environment.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SignedInNoActionWriter(Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> writer)
    {
      this.writer = writer;
    }
    /// <summary>
    /// Any environment gets the same writer back, including one with a different
    /// AuthenticatedIdentity, so the result does not depend on which identity is signed in or on
    /// the current time.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment) {
      return writer;
    }
  }
  /// <summary>
  /// Maps a WhenProfileNotFilled.View to a Result that is always an Error: the view is placed in
  /// the ErrorView.WhenProfileNotFilled case. The Ok type, an Identified pairing of
  /// AuthenticatedIdentity and OkView, appears only in the signature and is never built here. The
  /// result type matches the inner Result of AppProfileFormReaderAsErrorView, so this function's
  /// output has the same shape.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProfileNotFilledViewAsError : global::Microsoft.FSharp.Core.FSharpFunc<WhenProfileNotFilled.View, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProfileNotFilledViewAsError() { }
    /// <summary>
    /// The input view is not inspected or checked. Any WhenProfileNotFilled.View, whatever it
    /// holds, leads to the same Error case, with that view inside it.
    /// </summary>
    public override global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenProfileNotFilled.View view) {
      WhenProfileNotFilled.View profileView = view;
      // Example: given a view v, the result is Error(ErrorView.WhenProfileNotFilled v). A caller
      // that matches on it finds the Error branch carrying v, and never the Ok branch, so code
      // that reads the Identified OkView must handle this case separately.
      return global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenProfileNotFilled(profileView));
    }
    /// <summary>
    /// ProfileNotFilledViewAsError holds no state, so this one shared instance can serve every caller. Creating more
    /// instances would change nothing but allocation.
    /// </summary>
    internal static readonly ProfileNotFilledViewAsError dkr = new ProfileNotFilledViewAsError();
  }
  [global::System.Serializable]
  internal sealed partial class AppProfileFormReaderAsErrorView : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>>
  {
    /// <summary>
    /// AppProfileFormReaderAsErrorView's output nests two results. The outer one carries ViewError, and the inner one separates
    /// an Identified OkView from an ErrorView. The reader stored here yields a
    /// WhenProfileNotFilled.View on success, which is the same type ProfileNotFilledViewAsError takes as input.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> ma;
    /// <summary>
    /// Stores the reader without running it. No environment is needed to build this object, and no
    /// view output or ViewError is produced during construction.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal AppProfileFormReaderAsErrorView(Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> ma)
    {
      // The reader is kept as given. Its success type is WhenProfileNotFilled.View, which differs
      // from the nested Result this class's function type returns.
      this.ma = ma;
    }
  }
}
