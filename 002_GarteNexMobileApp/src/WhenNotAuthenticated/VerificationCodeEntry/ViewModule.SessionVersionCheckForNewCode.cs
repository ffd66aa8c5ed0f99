/*
 * Checks a mobile user session's version before a new code is requested.
 * NewCodeSessionVersionCheck runs a reader that yields the versioned session for an environment.
 * When that reader reports an error, its Writer is returned untouched. Otherwise the session goes
 * to NewCodeSessionVersionGuard, and the two outputs are joined in that order. The guard accepts
 * the session when the expected version is at most the session's version. Otherwise it sequences a
 * reader that yields a stored output with one that yields a NotSupported error, and either way it
 * maps the result back to the incoming session by running it against the same environment.
 * NewCodeLastOkSessionAtVersion carries an expected version and an environment.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
    public static partial class ViewModule
    {
    internal sealed partial class NewCodeSessionVersionGuard<a, b, c, d, e, f> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>>> {
      /// <summary>
      /// Receives the versioned session and returns a Writer whose result, on the accepted path,
      /// carries that same session. It relies on expectedVersion, output and environment being set
      /// before the call.
      /// </summary>
      public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>> Invoke(
          GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,
          GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>
            item)
      {
        // The version is read once here and is used only in the comparison below.
        var currentVersion = item.Version;
        // Both branches assign this, so it always holds either the accepting check or the
        // sequenced failing check by the time its reader is taken.
        GarteNex.Platform.Mvu.ViewInfo<
          GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a,
          GarteNex.Mobile.App.Shared.Identity, b,
          c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
          d, AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<object,
          object, object, object,
          Unit>, Unit> versionCheck;
        // Uses F# generic comparison on Int64Version, so equal versions pass. For example, an
        // expected version of 5 with a session at 7 or at 5 takes this branch, while an expected
        // version of 8 with a session at 7 goes to the else branch.
        if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<GarteNex.Platform.Domain.Int64Version>(expectedVersion, currentVersion))
        {
          // An Ok unit result with an empty output from Monoid.Empty, so an up-to-date session
          // emits nothing on this path.
          var upToDate =
            new Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>(FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object, object, object,
              Unit>>.NewOk(null),
              Monoid.Empty<
                GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
                d, AppViewOutputValue<e, f>>>());
          // ReturnUnit wraps the fixed Writer in a reader, which gives both branches the same
          // ViewInfo type.
          versionCheck =
            new GarteNex.Platform.Mvu.ViewInfo<
              GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a,
              GarteNex.Mobile.App.Shared.Identity, b,
              c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<object,
              object, object, object,
              Unit>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<
              GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b,
              c>, Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>>(new ViewModule.ReturnUnit<a, b, c, d, e, f>(upToDate)));
        }
        else
        {
          // Holds the stored output with a null value, which is how F# represents unit. This is
          // the output that surfaces when the session is behind.
          var pending =
            new Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, Unit>(null, output);
          // Re-wraps pending as an Ok result and keeps its output unchanged, so that it matches
          // the result-typed Writer that the readers need.
          var pendingResult =
            new Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>(FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object, object, object,
              Unit>>.NewOk(pending.Value), pending.Output);
          // This reader yields the stored output with an Ok result. It is the first of the two
          // readers that are sequenced below.
          var emitOutput =
            new GarteNex.Platform.Mvu.ViewInfo<
              GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a,
              GarteNex.Mobile.App.Shared.Identity, b,
              c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<object,
              object, object, object,
              Unit>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<
              GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b,
              c>, Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>>(new ViewModule.ReturnUnit<a, b, c, d, e, f>(pendingResult)));
          // NotSupported with a null (unit) payload is the error that marks the session as too
          // old.
          var notSupported =
            GarteNex.Platform.Mvu.ViewError<object, object, object, object,
            Unit>.NewNotSupported(null);
          // The error Writer carries an empty output, so the stored output is supplied only by
          // emitOutput and is not repeated by the failing reader.
          var failed =
            new Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>(FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object, object, object,
              Unit>>.NewError(notSupported),
              Monoid.Empty<
                GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
                d, AppViewOutputValue<e, f>>>());
          // Wrapped in its own reader so it can be chained after emitOutput by SequenceReaders.
          var failure =
            new GarteNex.Platform.Mvu.ViewInfo<
              GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a,
              GarteNex.Mobile.App.Shared.Identity, b,
              c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<object,
              object, object, object,
              Unit>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<
              GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b,
              c>, Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>>(new ViewModule.ReturnUnit<a, b, c, d, e, f>(failed)));
          // SequenceReaders takes readers rather than ViewInfo values, so the inner readers are
          // pulled out here.
          var emitReader = emitOutput.ViewInfo;
          var failureReader = failure.ViewInfo;
          // emitReader goes to SequenceReaders first and failureReader second. Keep this order if either
          // argument changes.
          versionCheck =
            new GarteNex.Platform.Mvu.ViewInfo<
              GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a,
              GarteNex.Mobile.App.Shared.Identity, b,
              c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<object,
              object, object, object,
              Unit>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<
              GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b,
              c>, Writer<
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
              d, AppViewOutputValue<e, f>>, FSharpResult<Unit,
              GarteNex.Platform.Mvu.ViewError<object, object,
              object, object, Unit>>>>(new ViewModule.SequenceReaders<a, b, c, d, e, f>(emitReader, failureReader)));
        }
        // Only the Reader inside ViewInfo is passed on, because MapReaderToState takes a reader, not a
        // ViewInfo.
        var checkReader = versionCheck.ViewInfo;
        // MapReaderToState gets the original item and the check's reader. This is why the final result type
        // holds the same Versioned session that came in.
        var result =
          new GarteNex.Platform.Mvu.ViewInfo<
            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a,
            GarteNex.Mobile.App.Shared.Identity, b,
            c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
            d, AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<object,
            object, object, object,
            Unit>, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,
            GarteNex.T.MobileUserSession.State<Unit,
            GarteNex.Shared.MobileUserSession.Token>>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<
            GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b,
            c>, Writer<
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
            d, AppViewOutputValue<e, f>>, FSharpResult<
            GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,
            GarteNex.T.MobileUserSession.State<Unit,
            GarteNex.Shared.MobileUserSession.Token>>,
            GarteNex.Platform.Mvu.ViewError<object, object,
            object, object, Unit>>>>(new ViewModule.MapReaderToState<a, b, c, d, e, f>(item, checkReader)));
        // Runs the composed reader at once on the environment held by the guard. The caller
        // therefore gets a finished Writer rather than a deferred reader.
        return result.ViewInfo.Reader.Invoke(environment);
      }
    }

    /// <summary>
/// A function value.
/// </summary>
[System.Serializable]
    internal sealed class NewCodeSessionVersionCheck<a, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Unit>>>> {
      /// <summary>
      /// Captures the version bound, the output to emit when the session is behind, and the reader
      /// that produces the session. None of them is checked here.
      /// </summary>
      internal NewCodeSessionVersionCheck(GarteNex.Platform.Domain.Int64Version expectedVersion, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>> output, Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Unit>>>> reader) {
        this.expectedVersion = expectedVersion;
        this.output = output;
        this.reader = reader;
      }

      /// <summary>
      /// Runs the reader for the session, then checks the session's version on the same
      /// environment; the outputs are kept in that order and an error skips the check.
      /// </summary>
      public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> environment) {
        // The session reader runs first on the given environment. Its output must come before the
        // check's output in the result.
        var session = this.reader.Reader.Invoke(environment);
        // A failed session lookup is returned as it is, with its own output. The guard never runs,
        // and the stored output is not emitted.
        if (session.Value.IsError) {
          return session;
        }
        // The guard gets the same environment this call received, so the session lookup and the
        // version check see one consistent state.
        var check = new ViewModule.NewCodeSessionVersionGuard<a, b, c, d, e, f>(this.expectedVersion, this.output, environment).Invoke(session.Value.ResultValue);
        // The check's value becomes the result, and the outputs are appended with the session's
        // first. Swapping the Append arguments would reverse the order in which consumers see
        // them.
        return new Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Unit>>>(check.Value, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>.Append(session.Output, check.Output));
      }

      /// <summary>
      /// The lowest session version the guard accepts. It is passed to the guard on every call.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Int64Version expectedVersion;
      /// <summary>
      /// The output that the guard emits on the rejecting path, ahead of the NotSupported error.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>> output;
      /// <summary>
      /// Source of the versioned session. Its error results stop processing before the version
      /// check.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Unit>>>> reader;
    }

    /// <summary>
/// A function value.
/// </summary>
[System.Serializable]
    internal sealed partial class NewCodeLastOkSessionAtVersion<a, b, c, d, e, f> : Microsoft.FSharp.Core.FSharpFunc<System.ValueTuple<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>>> {
      /// <summary>
      /// The version bound this function value was built with. It is set only by the constructor.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Int64Version expectedVersion;
      /// <summary>
      /// The environment captured when this value was created, kept for use inside this class.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> environment;

      /// <summary>
      /// Copies both arguments as given, without validation.
      /// </summary>
      internal NewCodeLastOkSessionAtVersion(GarteNex.Platform.Domain.Int64Version expectedVersion, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> environment) {
        this.expectedVersion = expectedVersion;
        this.environment = environment;
      }
    }
  }
}
