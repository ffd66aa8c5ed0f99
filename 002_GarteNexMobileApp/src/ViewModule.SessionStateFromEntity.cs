/*
 * Turns an entity's last good session state and last error into a view result for that session.
 * Invoke checks which of the two options are set and picks one of four outcomes: absent, failed,
 * plain ok, or ok beside an error. Each outcome is wrapped in a Reader over the view environment,
 * and that Reader yields a Writer pairing a result with view output. When both a state and an
 * error exist, their Time stamps decide between two paths: the cached state is shown as is, or it
 * is chained after a view whose output sets the OrBool field. The chosen Reader is run at once, so
 * the caller gets a Writer rather than a deferred view.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

public static partial class ViewModule
{
    internal sealed partial class SessionStateFromEntityInfo<d, e, f, a, b, c> :
        FSharpFunc<
            EntityInfo<string, SessionState>,
            Writer<
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Each Writer built here starts from Monoid.Empty output. Only the branch where the error
        /// is not older changes a field of it, so a new case should keep to that shape unless it
        /// means to alter the output.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            EntityInfo<string, SessionState> entityInfo)
        {
            // Both are option values. Their four IsNone combinations choose the branch below, and
            // Item is read only after IsNone has been checked false.
            var lastOk = entityInfo.LastOk;
            var lastError = entityInfo.LastError;

            // Declared without a value. C# definite assignment then forces every branch to set it
            // before the final Invoke reads it.
            ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                SessionState> result;

            // There is no good state, so the result is an error whichever way the error option
            // falls.
            if (lastOk.IsNone)
            {
                // With no error either, the entity has nothing to report yet, so the Absent error
                // carries only the status.
                if (lastError.IsNone)
                {
                    // The second argument is null because F# represents the unit value as null, so
                    // this status view holds the status alone.
                    var error = ViewError<
                        EntityStatusView<Unit>,
                        EntityStatusView<string>,
                        d,
                        e,
                        f>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));

                    // The error sits in the Writer next to empty output, so this case adds no
                    // expiration, entity targets or redirect to the view.
                    var writer = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewError(error),
                        Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());

                    // The writer is fully computed before any environment exists and is handed to
                    // AbsentSession, the function this Reader wraps.
                    result = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        SessionState>(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                                FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new AbsentSession<d, e, f, a, b, c>(writer)));
                }
                else
                {
                    // Only an error exists. Its Item is the string placed in a Failed error
                    // together with the current status.
                    var stamp = lastError.Item;
                    var error = ViewError<
                        EntityStatusView<Unit>,
                        EntityStatusView<string>,
                        d,
                        e,
                        f>.NewFailed(new EntityStatusView<string>(entityInfo.Status, stamp.Item));

                    // Same shape as the absent case: an Error result with empty output, differing
                    // only in the error case and the status view's payload.
                    var or = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewError(error),
                        Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());

                    // FailedSession receives the ready writer, just as AbsentSession does in the
                    // branch above.
                    result = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        SessionState>(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                                FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new FailedSession<d, e, f, a, b, c>(or)));
                }
            }
            else if (lastError.IsNone)
            {
                // Only a good state exists. Its Item, the versioned session value, becomes the Ok
                // result, and its Time goes unused because no error competes with it.
                var state = lastOk.Item;
                var writer = new Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(state.Item),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());

                result = new ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    SessionState>(
                    new Reader<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new OkSessionWithoutError<d, e, f, a, b, c>(writer)));
            }
            else
            {
                // Both exist. The state's Time and the error's Time are compared below to learn
                // whether the error came after the last good state.
                var state = lastOk.Item;
                var stamp = lastError.Item;

                var okWriter = new Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(state.Item),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());

                // cache is built before the comparison because both outcomes use it. It is
                // returned directly when the state is newer, or passed after the flag view
                // otherwise.
                var cache = new ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    SessionState>(
                    new Reader<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new OkSessionBesideError<d, e, f, a, b, c>(okWriter)));

                // The comparison is strictly greater. A state at time 7 with an error at 5 shows
                // the cache unchanged, while a state at 5 with an error at 5 or 7 takes the else
                // branch, so equal times count as the error not being older.
                if (state.Time > stamp.Time)
                {
                    result = cache;
                }
                else
                {
                    // output copies every field of the empty output except the third, which
                    // becomes OrBool true. This is the one place in the method where view output
                    // differs from empty.
                    var empty = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>();
                    var output = new ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>(
                        empty.Expiration,
                        empty.EntityTargets,
                        OrBool.NewOrBool(true),
                        empty.RedirectLocation,
                        empty.Value);

                    // The Writer's value is null, the F# unit, and its output is the flagged
                    // output. @do then lifts that unit into an Ok result, so the same output fits
                    // the Writer type carrying ViewError.
                    var @if = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, Unit>(null, output);
                    var @do = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(@if.Value),
                        @if.Output);

                    // reset has Unit as its result type, so it can supply output or an error but
                    // never a SessionState.
                    var reset = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        Unit>(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new OutdatedSessionFlag<d, e, f, a, b, c>(@do)));

                    // The inner ViewInfo of each wrapper is taken, so OutdatedFlagThenSession
                    // receives the wrapped values rather than the outer ViewInfo objects.
                    var @in = reset.ViewInfo;
                    var @is = cache.ViewInfo;

                    // The reset view and the cached view are handed to OutdatedFlagThenSession in that order. The
                    // result type is SessionState, so the value shown still comes from the last
                    // good state.
                    result = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        SessionState>(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                                FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                            new OutdatedFlagThenSession<d, e, f, a, b, c>(@in, @is)));
                }
            }

            // Runs the chosen Reader against environment, turning the selected view into the
            // Writer that this FSharpFunc returns for the given entity info.
            return result.ViewInfo.Reader.Invoke(environment);
        }
    }
}
