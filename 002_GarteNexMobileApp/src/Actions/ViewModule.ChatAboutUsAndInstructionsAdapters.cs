/*
 * Lifts the readers that build the chat, about-us and instructions screens into readers that all
 * yield the shared View union, so they share one view type. The mapping classes run a wrapped
 * Reader against the environment. They apply Result.Map with a singleton case constructor to the
 * Ok value and pass the Writer's Output on untouched. The DropLocation classes accept an
 * environment whose location slot holds an ActionsLocation. They rebuild it with that slot set to
 * unit and hand it to a wrapped reader that already yields View. The function type each mapping
 * class implements is the same as the function type that the DropLocation readers wrap. No class
 * keeps state beyond the reader its constructor stores.
 */
using System;
using GarteNex.Mobile.App.Actions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions {
  public static partial class ViewModule
  {
    /// <summary>
    /// Turns a reader that produces a Chat.View into a function that produces the shared View. The
    /// function takes the same unit-location environment, and error values and Writer output are
    /// carried over unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ChatViewMapping<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Screen-level reader whose success value is Chat.View rather than View. It is set once by
      /// the constructor, and the debugger attribute only hides it from variable windows.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;

      /// <summary>
      /// Stores the given reader without inspecting or wrapping it, and it is invoked only when
      /// Invoke runs.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ChatViewMapping(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Runs the chat reader once per call and converts its result. No environment fields are read
      /// or changed here, so the caller's environment reaches the chat reader as is.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Keeps the whole Writer rather than just its value, because the output accumulated by the
        // chat reader has to be copied into the new Writer.
        global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> result = ma.Reader.Invoke(environment);
        // Result.Map touches only the Ok case. Ok chatView becomes Ok (ChatToView.Instance applied
        // to chatView), and Error err stays Error err with the same ViewError type. For example,
        // Writer(Ok v, o) becomes Writer(Ok View-of-v, o), and Writer(Error e, o) becomes
        // Writer(Error e, o).
        return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(global::Microsoft.FSharp.Core.ResultModule.Map<global::GarteNex.Mobile.App.Actions.Chat.View, View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>(global::GarteNex.Mobile.App.Actions.ViewModule.ChatToView.Instance, result.Value), result.Output);
      }
    }

    /// <summary>
    /// Adapts a reader that expects a unit location so that it can be called with an environment
    /// carrying an ActionsLocation. Apart from the names, its code is identical to
    /// DropLocationForInstructions, and nothing in it is specific to the about-us screen.
    /// </summary>
    [Serializable]
    internal sealed class DropLocationForAboutUs<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Reader that already yields View, and it is invoked with a unit location. This is the same
      /// function type that the mapping classes in this module implement.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;

      /// <summary>
      /// Stores the reader as given, and the location is reshaped only at call time.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DropLocationForAboutUs(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
      {
        this.reader = reader;
      }

      /// <summary>
      /// Narrows the incoming environment and delegates. The Writer the inner reader returns goes
      /// back unchanged, with no mapping of the value or output.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.ActionsLocation, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Reads the underlying F# function out of the Reader wrapper so it can be invoked directly
        // with the rebuilt environment.
        FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> inner = reader.Reader;
        // Copies State, Identity, Now and Value from the incoming environment into a new one, in
        // that constructor order. The location is passed as null, which is how F# represents the
        // unit value at runtime. For example, (s, loc, id, t, v) becomes (s, null, id, t, v). The
        // ActionsLocation is dropped, so the inner reader cannot branch on it.
        return inner.Invoke(new GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
      }
    }

    /// <summary>
    /// Case constructor that wraps an AboutUs.View in the View.AboutUs case. It is used as the
    /// mapping function for Result.Map in AboutUsViewMapping.
    /// </summary>
    [Serializable]
    internal sealed class AboutUsToView : FSharpFunc<global::GarteNex.Mobile.App.Actions.AboutUs.View, View>
    {
      /// <summary>
      /// Has no fields to set. Callers use the shared Instance rather than constructing new copies.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AboutUsToView()
      {
      }

      /// <summary>
      /// Pure wrap with no checks. Whatever value arrives becomes the payload of the AboutUs case.
      /// </summary>
      public override View Invoke(global::GarteNex.Mobile.App.Actions.AboutUs.View Item)
      {
        return View.NewAboutUs(Item);
      }

      /// <summary>
      /// A single shared instance is enough because the class holds no state, and
      /// AboutUsViewMapping passes this instance to Result.Map on every call.
      /// </summary>
      internal static readonly global::GarteNex.Mobile.App.Actions.ViewModule.AboutUsToView Instance = new global::GarteNex.Mobile.App.Actions.ViewModule.AboutUsToView();
    }

    /// <summary>
    /// Turns a reader that produces an AboutUs.View into one that produces the shared View. It
    /// works the same way as ChatViewMapping, but uses AboutUsToView as the case constructor.
    /// </summary>
    [Serializable]
    internal sealed class AboutUsViewMapping<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Screen-level reader whose success type is AboutUs.View. It is set once by the constructor
      /// and never replaced.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.AboutUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;

      /// <summary>
      /// Stores the given reader as is. Nothing runs until Invoke is called.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AboutUsViewMapping(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.AboutUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Evaluates the about-us reader against the unit-location environment it receives and
      /// converts the success value to View.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Keeps the full Writer so that its Output can be forwarded alongside the mapped value.
        global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<global::GarteNex.Mobile.App.Actions.AboutUs.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> result = ma.Reader.Invoke(environment);
        // Only an Ok value is rewrapped, as View.AboutUs of the inner view. An Error value keeps
        // its ViewError unchanged, and result.Output is carried over as is in both cases.
        return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(global::Microsoft.FSharp.Core.ResultModule.Map<global::GarteNex.Mobile.App.Actions.AboutUs.View, View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>(global::GarteNex.Mobile.App.Actions.ViewModule.AboutUsToView.Instance, result.Value), result.Output);
      }
    }

    /// <summary>
    /// Accepts an ActionsLocation environment and calls a reader that expects a unit location. It
    /// reshapes the environment in the same way as DropLocationForAboutUs.
    /// </summary>
    [Serializable]
    internal sealed class DropLocationForInstructions<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Reader that already yields View. Its environment type has a unit location, so it cannot
      /// receive the ActionsLocation.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;

      /// <summary>
      /// Stores the wrapped reader. Conversion of the environment happens per call in Invoke.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DropLocationForInstructions(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
      {
        this.reader = reader;
      }

      /// <summary>
      /// Rebuilds the environment without its location and returns the inner reader's Writer
      /// untouched.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.ActionsLocation, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Extracts the F# function held by the Reader so it can be called with the narrowed
        // environment.
        FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> inner = reader.Reader;
        // Carries State, Identity, Now and Value over and sets the location to null, which is F#'s
        // runtime form of unit. The ActionsLocation is not passed on in any form.
        return inner.Invoke(new GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
      }
    }

    /// <summary>
    /// Case constructor that wraps an Instructions.View in the View.Instructions case, the
    /// instructions counterpart of AboutUsToView.
    /// </summary>
    [Serializable]
    internal sealed class InstructionsToView : FSharpFunc<global::GarteNex.Mobile.App.Actions.Instructions.View, View>
    {
      /// <summary>
      /// Stateless, so the static Instance is the one shared function object.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal InstructionsToView()
      {
      }

      /// <summary>
      /// Performs no validation. The argument becomes the payload of the Instructions case as
      /// given.
      /// </summary>
      public override View Invoke(global::GarteNex.Mobile.App.Actions.Instructions.View Item)
      {
        return View.NewInstructions(Item);
      }

      /// <summary>
      /// A single shared instance is enough because the class holds no state. It can be passed to
      /// Result.Map wherever an Instructions.View has to become a View.
      /// </summary>
      internal static readonly global::GarteNex.Mobile.App.Actions.ViewModule.InstructionsToView Instance = new global::GarteNex.Mobile.App.Actions.ViewModule.InstructionsToView();
    }

    [Serializable]
    internal sealed partial class InstructionsViewMapping<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Screen-level reader whose success type is Instructions.View, not View. The class's
      /// function type promises Result of View, so a value read through this field has to be
      /// wrapped, for example with InstructionsToView.Instance, before it is returned.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Instructions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;

      /// <summary>
      /// Stores the instructions reader as given, with no conversion at construction time.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal InstructionsViewMapping(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Instructions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
      {
        this.ma = ma;
      }
    }
  }
}
