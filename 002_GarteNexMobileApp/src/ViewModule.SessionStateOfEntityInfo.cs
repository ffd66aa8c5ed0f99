/*
 * Turns an entity record's last successful and last failed stamps into one step of a view for a
 * versioned mobile user session. Invoke picks a branch from which stamps are present. Each branch
 * puts a plain result into a Writer and wraps that in a ViewInfo reader, then runs the reader
 * against environment at once. When both stamps exist and the failure is not older than the
 * success, the session is still returned, but a step that emits a flagged output is placed ahead
 * of it through OutdatedFlagThenSessionWithReturnSteps. A lone failure becomes a Failed error
 * carrying the entity status and the failure item, and a record with no stamp becomes an Absent
 * error.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using ViewSuccess = GarteNex.Mobile.App.Actions.View;
using VersionedSession = GarteNex.Platform.Domain.Versioned<
    GarteNex.Platform.Domain.Int64Version,
    GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SessionStateFromEntityInfoWithReturnSteps<d, e, f, a, c, b>
        : FSharpFunc<
            EntityInfo<string, VersionedSession>,
            Writer<
                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                FSharpResult<
                    VersionedSession,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                >
            >
        >
    {
        /// <summary>
        /// Chooses one of four branches from whether LastOk and LastError are present. Each branch
        /// builds its own reader and returns the Writer that reader yields for environment. The
        /// result is therefore a session or a view error, together with whatever output the chosen
        /// step adds.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
            FSharpResult<
                VersionedSession,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
            >
        > Invoke(EntityInfo<string, VersionedSession> entityInfo)
        {
            // Both stamps are options, and only their IsSome flags drive the switch. Item is read
            // only inside branches whose pattern has already shown that flag to be true, so no
            // branch reads an empty option.
            var lastOkStamp = entityInfo.LastOk;
            var lastErrorStamp = entityInfo.LastError;

            // The three explicit tuple patterns cover every case where at least one stamp is
            // present, so the default branch is reached only for (false, false).
            switch (lastOkStamp.IsSome, lastErrorStamp.IsSome)
            {
                case (true, true):
                {
                    var lastOk = lastOkStamp.Item;
                    var lastError = lastErrorStamp.Item;
                    // The stamp's Item is the versioned session itself. The stamp's Time is used
                    // only to order it against the failure.
                    var item = lastOk.Item;

                    // Success writer: Ok carries the session and the output is Monoid.Empty, so
                    // this step adds nothing to the view output.
                    var okWriter = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >
                    >(
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >.NewOk(item),
                        Monoid.Empty<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>
                        >()
                    );

                    // okInfo is built before the time test because both outcomes need the plain
                    // session step: it is returned directly when the success is newer, and
                    // otherwise it is handed on as the second step.
                    var okInfo = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        VersionedSession
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                                FSharpResult<
                                    VersionedSession,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                                >
                            >
                        >(new ReturnSessionState<d, e, f, a, b, c>(okWriter))
                    );

                    // The comparison is strictly greater. A success at 10:05 against an error at
                    // 10:00 returns the session with no flag. Equal stamps, say both at 10:00,
                    // fall through to the flagged path, so a tie is treated like a newer error.
                    if (lastOk.Time > lastError.Time)
                    {
                        return okInfo
                            .ViewInfo
                            .Reader
                            .Invoke(environment);
                    }

                    // The flagged output starts from the empty output, so every field except one
                    // keeps its neutral value.
                    var emptyOutput = Monoid.Empty<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>
                    >();

                    // Copies Expiration, EntityTargets, RedirectLocation and Value from the empty
                    // output and sets only the third argument to OrBool true. This is the only
                    // place in this method that builds an output other than Monoid.Empty.
                    var flaggedOutput = new ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>(
                        emptyOutput.Expiration,
                        emptyOutput.EntityTargets,
                        OrBool.NewOrBool(true),
                        emptyOutput.RedirectLocation,
                        emptyOutput.Value
                    );

                    // The Unit value is passed as null, which is how F# represents unit at run
                    // time. This writer exists only to carry flaggedOutput.
                    var flagWriter = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        Unit
                    >(null, flaggedOutput);

                    // Lifts the flag writer into the Result shape the view pipeline expects: an Ok
                    // of unit that never holds an error, with its output passed through unchanged.
                    var flagResultWriter = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        FSharpResult<
                            Unit,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >
                    >(
                        FSharpResult<
                            Unit,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >.NewOk(flagWriter.Value),
                        flagWriter.Output
                    );

                    // ReturnUnitFinal wraps that writer in a reader. The resulting step returns
                    // unit, and its only effect is the flagged output.
                    var flagInfo = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        Unit
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                                FSharpResult<
                                    Unit,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                                >
                            >
                        >(new ReturnUnitFinal<d, e, f, a, b, c>(flagResultWriter))
                    );

                    // OutdatedFlagThenSessionWithReturnSteps receives the flag step first and the
                    // session step second. Its result type is the session, matching okInfo, so
                    // this branch still yields a session alongside the flag.
                    var viewInfo = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        VersionedSession
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                                FSharpResult<
                                    VersionedSession,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                                >
                            >
                        >(new OutdatedFlagThenSessionWithReturnSteps<d, e, f, a, c, b>(flagInfo.ViewInfo, okInfo.ViewInfo))
                    );

                    // Running the combined reader against environment is how this branch returns a
                    // Writer rather than the ViewInfo itself.
                    return viewInfo
                        .ViewInfo
                        .Reader
                        .Invoke(environment);
                }

                // Only a success stamp is present. The session is returned as Ok with empty
                // output, and there is no time check because there is no failure to compare
                // against.
                case (true, false):
                {
                    var lastOk = lastOkStamp.Item;
                    var item = lastOk.Item;

                    // Built the same way as okWriter in the first branch: the session with
                    // Monoid.Empty output.
                    var writer = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >
                    >(
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >.NewOk(item),
                        Monoid.Empty<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>
                        >()
                    );

                    // Wrapped with ReturnSessionState like okInfo, then run at once below.
                    var viewInfo = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        VersionedSession
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                                FSharpResult<
                                    VersionedSession,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                                >
                            >
                        >(new ReturnSessionState<d, e, f, a, b, c>(writer))
                    );

                    return viewInfo
                        .ViewInfo
                        .Reader
                        .Invoke(environment);
                }

                // Only a failure stamp is present. No session is available, so the branch yields
                // an error instead of Ok.
                case (false, true):
                {
                    var lastError = lastErrorStamp.Item;

                    // Failed carries an EntityStatusView<string> built from the entity's Status
                    // and the failure stamp's string item, so both reach the view together.
                    var error = ViewError<
                        EntityStatusView<Unit>,
                        EntityStatusView<string>,
                        d,
                        e,
                        f
                    >.NewFailed(
                        new EntityStatusView<string>(
                            entityInfo.Status,
                            lastError.Item
                        )
                    );

                    // The error writer also uses empty output, so a failure adds no flag, targets
                    // or redirect of its own.
                    var writer = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >
                    >(
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >.NewError(error),
                        Monoid.Empty<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>
                        >()
                    );

                    // ReturnSessionState is used here as in the success branches, because the
                    // reader's type is the same; only the Result inside the writer differs.
                    var viewInfo = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        VersionedSession
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                                FSharpResult<
                                    VersionedSession,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                                >
                            >
                        >(new ReturnSessionState<d, e, f, a, b, c>(writer))
                    );

                    return viewInfo
                        .ViewInfo
                        .Reader
                        .Invoke(environment);
                }

                // Neither stamp is present, so the entity has no recorded outcome of either kind.
                default:
                {
                    // Absent uses EntityStatusView<Unit> with a null item, which is F#'s unit,
                    // because there is no failure payload to report; only Status carries
                    // information.
                    var error = ViewError<
                        EntityStatusView<Unit>,
                        EntityStatusView<string>,
                        d,
                        e,
                        f
                    >.NewAbsent(
                        new EntityStatusView<Unit>(
                            entityInfo.Status,
                            null
                        )
                    );

                    // An error result with empty output, shaped like the failure branch, so
                    // callers can tell Failed from Absent by the ViewError case alone.
                    var writer = new Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >
                    >(
                        FSharpResult<
                            VersionedSession,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                        >.NewError(error),
                        Monoid.Empty<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>
                        >()
                    );

                    var viewInfo = new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                        VersionedSession
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                            Writer<
                                ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>,
                                FSharpResult<
                                    VersionedSession,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>
                                >
                            >
                        >(new ReturnSessionState<d, e, f, a, b, c>(writer))
                    );

                    // As in every branch, the reader is run against environment straight away and
                    // its Writer is the method's result.
                    return viewInfo
                        .ViewInfo
                        .Reader
                        .Invoke(environment);
                }
            }
        }
    }
}
