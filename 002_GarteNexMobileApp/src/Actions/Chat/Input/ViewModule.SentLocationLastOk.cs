/*
 * Turns an entity's last confirmed state into a view result for the chat input, checked against an
 * expected version. The Invoke method picks one of two readers: a constant Ok carrying the last
 * confirmed state, or, when there is none, the caller's output combined with a NotSupported error
 * through SequenceView. Either reader is wrapped in ExpectedVersionView with the class's
 * expectedVersion and the caller's output, then run once against the class's environment. Constant
 * turns a fixed writer into a reader that ignores its environment.
 */
using Microsoft.FSharp.Core;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

using OnlineMessageState = GarteNex.Platform.Domain.Versioned<
  GarteNex.Platform.Domain.Int64Version,
  GarteNex.T.OnlineMessage.State<
    GarteNex.Shared.PhoneNumber,
    GarteNex.Shared.MobileUser.AddressKey,
    GarteNex.Shared.Employee.Key
  >
>;
using ChatViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using StateResult = Microsoft.FSharp.Core.FSharpResult<
  GarteNex.Platform.Domain.Versioned<
    GarteNex.Platform.Domain.Int64Version,
    GarteNex.T.OnlineMessage.State<
      GarteNex.Shared.PhoneNumber,
      GarteNex.Shared.MobileUser.AddressKey,
      GarteNex.Shared.Employee.Key
    >
  >,
  GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>
>;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<
  Microsoft.FSharp.Core.Unit,
  GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>
>;

namespace GarteNex.Mobile.App.Actions.Chat.Input;
public static partial class ViewModule
{
  internal sealed partial class LastOkView<TStore, THeader, TClock, TOutput, TOuterOutput>
    : FSharpFunc<
        (
          EntityInfo<string, OnlineMessageState>,
          ViewOutput<EntityTarget, TOutput, TOuterOutput>
        ),
        Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, StateResult>
      >
    where TOuterOutput : IMonoid<TOuterOutput>
  {
    /// <summary>
    /// Takes the entity info and the output accumulated so far as one tuple, and returns the
    /// written output together with either the state or a view error.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, StateResult> Invoke(
      (
        EntityInfo<string, OnlineMessageState>,
        ViewOutput<EntityTarget, TOutput, TOuterOutput>
      ) f
    )
    {
      var output = f.Item2;
      var info = f.Item1;
      // LastOk is an F# option, and only its presence decides which branch below builds lastState.
      var lastOk = info.LastOk;

      ViewInfo<
        ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
        ViewOutput<EntityTarget, TOutput, TOuterOutput>,
        ChatViewError,
        OnlineMessageState
      > lastState;

      if (lastOk.IsSome)
      {
        // The option's Item holds a wrapper whose own Item is the versioned state that the view
        // returns.
        var state = lastOk.Item.Item;
        // Monoid.Empty is used as the output, so the success path adds nothing of its own to the
        // log.
        var stateWriter = new Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, StateResult>(
          StateResult.NewOk(state),
          Monoid.Empty<ViewOutput<EntityTarget, TOutput, TOuterOutput>>()
        );
        lastState = Constant(stateWriter);
      }
      else
      {
        // F# Unit is null on the C# side, so this writer carries no value, only the caller's
        // output.
        var told = new Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, Unit>(null!, output);
        // Re-wraps that output as an Ok Unit result so it can be built into a view with the same
        // error type as the failure view.
        var tellWriter = new Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, UnitResult>(
          UnitResult.NewOk(told.Value),
          told.Output
        );
        var tell = Constant(tellWriter);

        // The NotSupported error is built with a null argument and paired with empty output.
        var notSupported = ChatViewError.NewNotSupported(null!);
        var errorWriter = new Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, StateResult>(
          StateResult.NewError(notSupported),
          Monoid.Empty<ViewOutput<EntityTarget, TOutput, TOuterOutput>>()
        );
        var failure = Constant(errorWriter);

        // SequenceView receives the tell view first and the failure view second; the result of
        // this branch is whatever it makes of that pair.
        lastState = new ViewInfo<
          ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
          ViewOutput<EntityTarget, TOutput, TOuterOutput>,
          ChatViewError,
          OnlineMessageState
        >(
          new Reader<
            ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
            Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, StateResult>
          >(
            new SequenceView<TStore, THeader, TClock, TOutput, TOuterOutput>(tell.ViewInfo, failure.ViewInfo)
          )
        );
      }

      // Both branches pass through ExpectedVersionView, which also receives expectedVersion and
      // the caller's output alongside the chosen reader.
      var checkedState = new ViewInfo<
        ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
        ViewOutput<EntityTarget, TOutput, TOuterOutput>,
        ChatViewError,
        OnlineMessageState
      >(
        new Reader<
          ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
          Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, StateResult>
        >(
          new ExpectedVersionView<TStore, THeader, TClock, TOutput, TOuterOutput>(
            expectedVersion,
            output,
            lastState.ViewInfo
          )
        )
      );

      // All the readers above are only built, not run, until this single call with the
      // environment.
      return checkedState.ViewInfo.Reader.Invoke(environment);
    }

    /// <summary>
    /// Wraps a fixed writer in a reader whose function discards its argument, so every environment
    /// yields that same writer.
    /// </summary>
    private static ViewInfo<
      ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
      ViewOutput<EntityTarget, TOutput, TOuterOutput>,
      ChatViewError,
      TValue
    > Constant<TValue>(
      Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<TValue, ChatViewError>> writer
    ) =>
      new(
        new Reader<
          ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
          Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<TValue, ChatViewError>>
        >(
          FSharpFunc<
            ViewEnvironment<State, TStore, AuthenticatedIdentity, THeader, TClock>,
            Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<TValue, ChatViewError>>
          >.FromConverter(_ => writer)
        )
      );
  }
}
