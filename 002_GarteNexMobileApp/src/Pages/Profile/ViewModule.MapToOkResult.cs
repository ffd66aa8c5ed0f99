/*
 * Closure objects for a view pipeline in which every step is a function from a ViewEnvironment to
 * a Writer that pairs logged ViewOutput with a Result. The Return* classes are constant steps:
 * they ignore the environment and hand back a Writer built beforehand, so a ready value can sit in
 * a chain that expects an environment-reading step. MapToOkResult runs a wrapped reader and uses
 * the stateless WrapOk singleton to turn a successful Identified<Key, OkView> into an inner Ok,
 * passing outer errors and the output log through unchanged. DuoContentFunc, ResultReaderFunc and
 * ViewBindFunc hold the builder and readers they are constructed with in public fields that their
 * constructors fill.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.Initiator;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class DuoContentFunc<TVersionSupplier, TMachineId, TCodeShare, TFirstCallback, TSecondCallback, TPageOutput, TFirstAppOutput, TSecondAppOutput> : FSharpFunc<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
          ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<
            Identified<Key, OkView>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>
          >>
      >
  {
    /// <summary>
    /// The ViewInfo builder kept alongside the reader; like every captured field here it is hidden
    /// from the debugger's variable view.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Platform.Mvu.ViewInfo.Builder duo;
    /// <summary>
    /// Step that, given an environment, yields the authenticated identity paired with the shared
    /// page State, or a ViewError, together with the view output it logged.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
          ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
          FSharpResult<(AuthenticatedIdentity Identity, GarteNex.Mobile.App.Shared.Pages.State State), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>>
      > reader;

    /// <summary>
    /// Stores both arguments as given, with no checks on them.
    /// </summary>
    [DebuggerNonUserCode]
    internal DuoContentFunc(Platform.Mvu.ViewInfo.Builder duo,
      Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
        Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
          FSharpResult<(AuthenticatedIdentity Identity, GarteNex.Mobile.App.Shared.Pages.State State), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>>
      > reader)
    {
      this.duo = duo;
      this.reader = reader;
    }
  }

  /// <summary>
  /// Constant step whose result type is Result&lt;Unit, TError&gt;, so it reports only success or
  /// failure plus the Writer's output.
  /// </summary>
  [Serializable]
  internal sealed class ReturnUnitWriter<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError> : FSharpFunc<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>>
  >
  {
    /// <summary>
    /// The Writer returned by every Invoke; it is built before this closure, so its output and its
    /// Ok or Error case are fixed at construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>> writer;

    [DebuggerNonUserCode]
    internal ReturnUnitWriter(Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>> writer)
    {
      this.writer = writer;
    }

    /// <summary>
    /// The environment is never read: whichever environment is passed, the stored writer comes back
    /// as it is.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>> Invoke(
      ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment
    ) => writer;
  }

  /// <summary>
  /// Behaves exactly like ReturnUnitWriter with the same type parameters; it is a separate class,
  /// so the two are distinct types even though they act alike.
  /// </summary>
  [Serializable]
  internal sealed class ReturnUnitWriterSecond<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError> : FSharpFunc<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>>
  >
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>> writer;

    [DebuggerNonUserCode]
    internal ReturnUnitWriterSecond(Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>> writer)
    {
      this.writer = writer;
    }

    public override Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>> Invoke(
      ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment
    ) => writer;
  }

  /// <summary>
  /// Stateless function that lifts a successful Identified&lt;Key, OkView&gt; into Ok of an inner
  /// Result whose error side is ErrorView; MapToOkResult passes it to ResultModule.Map as the
  /// mapping.
  /// </summary>
  [Serializable]
  internal sealed class WrapOk : FSharpFunc<
    Identified<Key, OkView>, FSharpResult<Identified<Key, OkView>, ErrorView>
  >
  {
    [DebuggerNonUserCode]
    internal WrapOk()
    {
    }

    /// <summary>
    /// Only the Ok case is ever built here; ErrorView just fixes the inner Result's error type.
    /// </summary>
    public override FSharpResult<Identified<Key, OkView>, ErrorView> Invoke(Identified<Key, OkView> ResultValue) =>
      FSharpResult<Identified<Key, OkView>, ErrorView>.NewOk(ResultValue);

    /// <summary>
    /// One shared instance is enough because the class has no fields.
    /// </summary>
    internal static readonly WrapOk Instance = new();
  }

  /// <summary>
  /// Adapts a step whose success is a plain Identified&lt;Key, OkView&gt; so that it fits where the
  /// success side must be Result&lt;Identified&lt;Key, OkView&gt;, ErrorView&gt;.
  /// </summary>
  [Serializable]
  internal sealed class MapToOkResult<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput> : FSharpFunc<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<
        FSharpResult<Identified<Key, OkView>, ErrorView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>
  >
  {
    /// <summary>
    /// The wrapped step; its ViewError with object callback slots becomes the outer error of this
    /// closure's result without change.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Identified<Key, OkView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>> ma;

    [DebuggerNonUserCode]
    internal MapToOkResult(Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Identified<Key, OkView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>> ma)
    {
      this.ma = ma;
    }

    /// <summary>
    /// Produces the same log as the wrapped step and a result one level deeper on the success side.
    /// </summary>
    public override Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<
        FSharpResult<Identified<Key, OkView>, ErrorView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>> Invoke(
      ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment)
    {
      // Runs the wrapped step with the same environment first, because both its log and its result
      // are needed to build the returned Writer.
      var writer = ma.Reader.Invoke(environment);

      // Map touches only the success case: Ok v becomes Ok(Ok v), and Error e stays Error e with
      // the same e. writer.Output is passed through, so this mapping adds no output entries.
      return new Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<
          FSharpResult<Identified<Key, OkView>, ErrorView>,
          ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>(ResultModule.Map<
        Identified<Key, OkView>, FSharpResult<Identified<Key, OkView>, ErrorView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>(WrapOk.Instance, writer.Value), writer.Output);
    }
  }

  /// <summary>
  /// Constant step like ReturnUnitWriter, but its result carries the nested
  /// Result&lt;Identified&lt;Key, OkView&gt;, ErrorView&gt; on success.
  /// </summary>
  [Serializable]
  internal sealed class ReturnResultWriter<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError> : FSharpFunc<
    ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
    Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
      FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
    >
  >
  {
    /// <summary>
    /// Writer fixed at construction and returned by every Invoke; its inner Result can already be
    /// Ok or Error with an ErrorView.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
    > writer;

    /// <summary>
    /// Stores the prepared writer as given.
    /// </summary>
    [DebuggerNonUserCode]
    internal ReturnResultWriter(
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
        FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
      > writer
    )
    {
      this.writer = writer;
    }

    /// <summary>
    /// The environment is unused; the stored writer is the whole answer.
    /// </summary>
    public override Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
      FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
    > Invoke(
      ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment
    ) => writer;
  }

  /// <summary>
  /// Same behaviour and type parameters as ReturnResultWriter, kept as a separate type.
  /// </summary>
  [Serializable]
  internal sealed class ReturnResultWriterSecond<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError> : FSharpFunc<
    ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
    Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
      FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
    >
  >
  {
    /// <summary>
    /// Writer fixed at construction and returned by every Invoke of this class.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
    > writer;

    /// <summary>
    /// Stores the prepared writer as given.
    /// </summary>
    [DebuggerNonUserCode]
    internal ReturnResultWriterSecond(
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
        FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
      > writer
    )
    {
      this.writer = writer;
    }

    /// <summary>
    /// The environment is unused; the stored writer is returned as it is.
    /// </summary>
    public override Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
      FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>
    > Invoke(
      ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment
    ) => writer;
  }

  [Serializable]
  internal sealed partial class ResultReaderFunc<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError> : FSharpFunc<
    ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
    Writer<
      ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>,
      TError>
    >
  >
  {
    /// <summary>
    /// Captured step whose success side is already the nested Result&lt;Identified&lt;Key,
    /// OkView&gt;, ErrorView&gt; and whose error side is the concrete ViewError with object in both
    /// callback slots, unlike the generic TError in the class's own function type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>> reader;

    /// <summary>
    /// Stores the reader as given; the environment is only supplied later, when the closure is
    /// invoked.
    /// </summary>
    [DebuggerNonUserCode]
    internal ResultReaderFunc(Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>> reader)
    {
      this.reader = reader;
    }
  }

  [Serializable]
  internal sealed partial class ViewBindFunc<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError> : FSharpFunc<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<View, TError>>
  >
  {
    /// <summary>
    /// First of three captured steps: ma and mb each yield only Unit on success plus logged output,
    /// while mc carries the nested OkView or ErrorView result; the closure itself is typed to
    /// produce Result&lt;View, TError&gt;.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>>
    > ma;
    /// <summary>
    /// Second Unit-valued step, of the same type as ma, so either field can hold any step that
    /// yields Result&lt;Unit, TError&gt;.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>>
    > mb;
    /// <summary>
    /// The only one of the three captured steps whose success carries view data: an
    /// Identified&lt;Key, OkView&gt; or an ErrorView inside the outer Result.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>,
      Writer<
        ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>,
        FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>>
    > mc;
  }
}
