/*
 * Implements the Invoke step of lookups that build entity info for a view from a stored record.
 * There is one general form each for the T and P sides, plus forms fixed to a particular record
 * kind. Every Invoke runs two readers over the same environment, ma and then mb, and carries their
 * ViewOutput values along writer-style. ma yields only success or an error, and mb yields the
 * state, which is combined with the key field through an EntityInfo__ helper. A failure in ma
 * skips mb entirely, while a failure in mb still returns the output of both steps.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
namespace GarteNex.Mobile.App.Shared {
  public static partial class EntityTargetModule {
    public static partial class T {
      internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g, h, i, j, k, l, m> {
        /// <summary>
        /// Declares the dependency first, then reads the state of the run and looks the record up in
        /// it; the outputs of both steps are kept in that order and the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>> Invoke(ViewEnvironment<c, g, h, i, j> environment) {
          // told carries no data on success, only whether ma succeeded, plus whatever output ma
          // produced.
          Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> told = this.ma.Reader.Invoke(environment);
          // Returning here means mb never runs, so none of its output appears. For example, ma
          // giving Error x with output O1 yields Error x with O1 alone.
          if (told.Value.IsError) {
            return new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>(FSharpResult<EntityInfo<e, f>, m>.NewError(told.Value.ErrorValue), told.Output);
          }
          // Runs only once ma has succeeded, over the same environment.
          Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>> read = this.mb.Reader.Invoke(environment);
          // told.Output is the first argument, so ma's output precedes mb's in the combined value.
          // Swapping the arguments would change that order.
          ViewOutput<EntityTarget, k, l> output = ViewOutput<EntityTarget, k, l>.Append(told.Output, read.Output);
          // The combined output is returned on both branches. Error y from mb gives Error y with
          // O1 appended by O2, and Ok state gives Ok of what EntityInfo__ on b returns for
          // this.key and that state.
          return new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>(read.Value.IsError ? FSharpResult<EntityInfo<e, f>, m>.NewError(read.Value.ErrorValue) : FSharpResult<EntityInfo<e, f>, m>.NewOk(b.EntityInfo__(this.key, read.Value.ResultValue)), output);
        }
      }
      public static partial class OnlineMessageList {
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> {
          /// <summary>
          /// The same two steps, fixed to the online message list. The state read is this module's
          /// State, and the result payload is a versioned result set of online message keys under a
          /// dynamic Int64 version rather than a single record.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            // Outcome and output of the first reader; only its error value is used, and only on
            // failure.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> told = this.ma.Reader.Invoke(environment);
            // Early exit: mb is skipped and only told's output is returned with the error.
            if (told.Value.IsError) {
              return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>>(FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Reads this module's State only after the first step passed.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> read = this.mb.Reader.Invoke(environment);
            // First-step output goes first, then the read's.
            ViewOutput<EntityTarget, e, f> output = ViewOutput<EntityTarget, e, f>.Append(told.Output, read.Output);
            // TStoredEntityTarget.EntityInfo__ pairs the key with the read state. An error from
            // the read is returned together with the combined output, not just the read's own
            // output.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>>(read.Value.IsError ? FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>.NewError(read.Value.ErrorValue) : FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>.NewOk(TStoredEntityTarget.EntityInfo__(this.key, read.Value.ResultValue)), output);
          }
        }
      }
      public static partial class OnlineMessage {
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> {
          /// <summary>
          /// Form for a single online message. The payload is that message's state, versioned by a
          /// plain Int64 version rather than the dynamic version the list uses.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            // The first reader's result carries no value on success.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> told = this.ma.Reader.Invoke(environment);
            // Failing here returns at once, so the state is never read.
            if (told.Value.IsError) {
              return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>>(FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Runs over the same environment, after the first step succeeded.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> read = this.mb.Reader.Invoke(environment);
            // Keeps the first step's output ahead of the read's.
            ViewOutput<EntityTarget, e, f> output = ViewOutput<EntityTarget, e, f>.Append(told.Output, read.Output);
            // The read's error, if any, still travels with both outputs; otherwise
            // TStoredEntityTarget.EntityInfo__ builds the info from the key and State.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>>(read.Value.IsError ? FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>.NewError(read.Value.ErrorValue) : FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>.NewOk(TStoredEntityTarget.EntityInfo__(this.key, read.Value.ResultValue)), output);
          }
        }
      }
      public static partial class MobileUserSession {
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> {
          /// <summary>
          /// Form for a mobile user session. The payload is the session state typed with Unit and a
          /// session token, versioned by an Int64 version.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            // Outcome of the first step, used only to decide whether to continue.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> told = this.ma.Reader.Invoke(environment);
            // On error, nothing further runs and only the first output is kept.
            if (told.Value.IsError) {
              return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>>(FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Reads State after the first step passed.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> read = this.mb.Reader.Invoke(environment);
            // Orders the outputs as first step, then read.
            ViewOutput<EntityTarget, e, f> output = ViewOutput<EntityTarget, e, f>.Append(told.Output, read.Output);
            // Success goes through the same TStoredEntityTarget.EntityInfo__ helper as the other
            // T-side forms.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>>(read.Value.IsError ? FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>.NewError(read.Value.ErrorValue) : FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>.NewOk(TStoredEntityTarget.EntityInfo__(this.key, read.Value.ResultValue)), output);
          }
        }
      }
    }
    public static partial class P {
      internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g, h, i, j, k, l, m> {
        /// <summary>
        /// Declares the dependency first, then reads the state of the run and looks the record up in
        /// it; the outputs of both steps are kept in that order and the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>> Invoke(ViewEnvironment<c, g, h, i, j> environment) {
          // Same start as the T-side general form: the first reader's outcome alone decides
          // whether to go on.
          Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> told = this.ma.Reader.Invoke(environment);
          // An error here returns before mb is touched.
          if (told.Value.IsError) {
            return new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>(FSharpResult<EntityInfo<e, f>, m>.NewError(told.Value.ErrorValue), told.Output);
          }
          // The read's value type is the environment's first type parameter c, which becomes the
          // state passed on.
          Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>> read = this.mb.Reader.Invoke(environment);
          // told's output stays first in the combined value.
          ViewOutput<EntityTarget, k, l> output = ViewOutput<EntityTarget, k, l>.Append(told.Output, read.Output);
          // On success, EntityInfo__ on b receives this.key and the state; on failure, the error
          // keeps both outputs.
          return new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>(read.Value.IsError ? FSharpResult<EntityInfo<e, f>, m>.NewError(read.Value.ErrorValue) : FSharpResult<EntityInfo<e, f>, m>.NewOk(b.EntityInfo__(this.key, read.Value.ResultValue)), output);
        }
      }
      public static partial class MobileUser {
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> {
          /// <summary>
          /// Form for a mobile user profile. The payload is the user state typed with
          /// GeorgianAddress, and success goes through TStoredEntityTarget.EntityInfo__ like the
          /// T-side fixed forms.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            // First step; its success value is unit and is discarded.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> told = this.ma.Reader.Invoke(environment);
            // Stops before the read when the first step fails.
            if (told.Value.IsError) {
              return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>>(FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Reads State over the unchanged environment.
            Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> read = this.mb.Reader.Invoke(environment);
            // Combines the outputs with the first step's output leading.
            ViewOutput<EntityTarget, e, f> output = ViewOutput<EntityTarget, e, f>.Append(told.Output, read.Output);
            // An error from the read still returns with both outputs attached.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>>(read.Value.IsError ? FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>.NewError(read.Value.ErrorValue) : FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>.NewOk(TStoredEntityTarget.EntityInfo__(this.key, read.Value.ResultValue)), output);
          }
        }
      }
    }
  }
}
