/*
 * Defines small function objects that `ViewModule` uses as reader steps. Each one takes a
 * `ViewEnvironment` and returns a Writer that pairs a result (Ok or `ViewError`) with accumulated
 * `ViewOutput`. `ListenVerificationSession` runs the reader in its `ma` field and copies that
 * writer's output into the Ok value, next to the mobile-user-session `EntityInfo`, while also
 * keeping it as the writer's output. `DiscardOutput` runs a stored reader, keeps its value and
 * swaps the output for the monoid's empty `ViewOutput`. `ReturnSessionState`, `ReturnUnit` and
 * `ReturnSessionStateAgain` ignore the environment and hand back a writer fixed at construction.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
  public static partial class ViewModule
  {
    internal sealed partial class ListenVerificationSession<a, b, c, d, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>>
    {
      /// <summary>
      /// Runs the wrapped reader once against the environment and reshapes its writer, so the Ok
      /// value becomes a tuple of the session `EntityInfo` and the output the reader produced. That
      /// output stays as the writer's own output too, so later steps still see it.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> environment)
      {
        // `this.ma` is a Reader held by this partial class. Invoking its `Reader` delegate with
        // the same environment gives a writer whose value is `Result<EntityInfo, ViewError>` and
        // whose output is whatever that step emitted.
        GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> inner = this.ma.Reader.Invoke(environment);
        // Intermediate writer whose value carries the result together with a copy of the output;
        // it is filled two lines below.
        GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, (global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>)> listened;
        // Read once, so the listened value and the listened output are built from the same output
        // value.
        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>> innerOutput = inner.Output;
        // Builds the listened writer: its value is the pair (inner result, inner output) and its
        // output is that same inner output, so nothing is dropped at this stage. Example: inner =
        // `Writer(Ok(info), O)` gives listened = `Writer((Ok(info), O), O)`.
        listened = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, (global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>)>(new global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>(inner.Value, innerOutput), innerOutput);
        // Unpacking the pair returns exactly the original result and output. The intermediate
        // writer matters only because the final output is read from `listened.Output`.
        global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>> pair = listened.Value;
        global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>> innerResult = pair.Item1;
        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>> output = pair.Item2;
        global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>> _result;
        // `FSharpResult` tags Ok as 0 and Error as 1, so this branch forwards a failure unchanged.
        // The output is still returned below, so output emitted before the failure is kept.
        if (innerResult.Tag == 1)
        {
          // Only the error payload is rewrapped, because the Ok type changes from `EntityInfo` to
          // the tuple while the `ViewError` type stays the same.
          _result = global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>.NewError(innerResult.ErrorValue);
        }
        else
        {
          // Reached only for tag 0 (Ok), where `ResultValue` holds the session entity whose value
          // is a Versioned State with an `Int64Version`.
          GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>> entityInfo = innerResult.ResultValue;
          // On success, pairs the entity with the output captured in the listened value; for
          // `Writer(Ok(info), O)` this produces `Ok((info, O))`.
          _result = global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>.NewOk(new global::System.ValueTuple<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>(entityInfo, output));
        }

        // The returned output is `listened.Output`, which equals the inner output, so this step
        // adds nothing to it. Example: `Writer(Error(err), O)` comes out as `Writer(Error(err),
        // O)`.
        return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>(_result, listened.Output);
      }
    }

    /// <summary>
    /// Wraps a reader whose value already carries a (session `EntityInfo`, `ViewOutput`) tuple and
    /// runs it with the given environment. It returns the same value but an empty output, so the
    /// captured output stays inside the value without also being the writer's output.
    /// </summary>
    [global::System.Serializable]internal sealed class DiscardOutput<a, b, c, d, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>>
    {
      /// <summary>
      /// The step to run. It is set once by the constructor and read on each `Invoke`, so repeated
      /// calls rerun it with whatever environment they receive.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>> reader;
      /// <summary>
      /// Stores the reader without running it; nothing executes until `Invoke` receives an
      /// environment.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]internal DiscardOutput(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>> reader)
      {
        this.reader = reader;
      }

      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> environment)
      {
        // Only `inner.Value` is used from this writer; `inner.Output` is not carried into the
        // result.
        GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> inner = this.reader.Reader.Invoke(environment);
        // `Monoid.Empty` gives the empty `ViewOutput`, so this writer contributes no output of its
        // own, and an Error value passes through unchanged with that empty output. Example: inner
        // = `Writer(Ok((info, O)), O2)` returns `Writer(Ok((info, O)), empty)`.
        return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>), GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>(inner.Value, global::GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
      }
    }

    /// <summary>
    /// Lifts an already computed writer, holding a versioned session State or a `ViewError`, into a
    /// function of the environment. `Invoke` ignores its argument and returns the stored writer, so
    /// every call yields the same value and output with no further work.
    /// </summary>
    [global::System.Serializable]internal sealed class ReturnSessionState<T0, b, c, d, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>>
    {
      /// <summary>
      /// Set only by the constructor. Because `Invoke` returns it as is, the output inside it is
      /// part of every call's result.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> writer;
      /// <summary>
      /// Takes the finished writer; no environment is available here, so the writer must already be
      /// fully computed.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]internal ReturnSessionState(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// The environment parameter is unused; the result depends only on the constructor argument.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, GarteNex.Mobile.App.Shared.Identity, b, c> environment)
      {
        return this.writer;
      }
    }

    /// <summary>
    /// Same constant-function shape as `ReturnSessionState`, but the stored writer's value is
    /// `Result&lt;Unit, ViewError&gt;`. It stands for a step that yields only success or an error,
    /// plus output, with no payload.
    /// </summary>
    [global::System.Serializable]internal sealed class ReturnUnit<T0, b, c, d, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>>
    {
      /// <summary>
      /// Held unchanged for the instance's life and returned as stored from every `Invoke`.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> writer;
      /// <summary>
      /// Accepts the precomputed writer; as in the sibling classes, no work happens until `Invoke`
      /// is called.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]internal ReturnUnit(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// Ignores the environment, so any `ViewEnvironment`, whatever its `T0`, `b` or `c` contents,
      /// yields this same writer.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, GarteNex.Mobile.App.Shared.Identity, b, c> environment)
      {
        return this.writer;
      }
    }

    /// <summary>
    /// Has the same type parameters, field type and `Invoke` body as `ReturnSessionState`: both
    /// return a stored writer of `Result&lt;Versioned session State, ViewError&gt;`. Instances of
    /// the two classes given equal writers behave the same.
    /// </summary>
    [global::System.Serializable]internal sealed class ReturnSessionStateAgain<T0, b, c, d, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, GarteNex.Mobile.App.Shared.Identity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>>>
    {
      /// <summary>
      /// Constructor-set writer. `Invoke` applies no check to it, so an Error stored here surfaces
      /// on every call.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> writer;
      /// <summary>
      /// Stores the writer for later `Invoke` calls without inspecting its result or output.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]internal ReturnSessionStateAgain(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// Returns the stored writer without reading the environment, which makes this a constant
      /// reader step.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, global::Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, GarteNex.Mobile.App.Shared.Identity, b, c> environment)
      {
        return this.writer;
      }
    }
  }
}
