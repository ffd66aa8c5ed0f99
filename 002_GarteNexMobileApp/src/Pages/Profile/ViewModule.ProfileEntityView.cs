/*
 * Turns the stored load state of a mobile user profile entity into a view result for the profile
 * page. Invoke reads the optional last successful load and the optional last error, and picks one
 * of four outcomes: a Failed error carrying the error text, an Absent error, an Ok result holding
 * the profile, or, when both exist and the error is not older, a view that chains an output with
 * its OrBool field set to true ahead of the Ok profile. Each branch pairs a result with a
 * ViewOutput in a Writer and wraps it in a Reader inside a ViewInfo. The one chosen reader is then
 * run against environment, so callers get a Writer back, not a Reader.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Microsoft.FSharp.Core;
using AppState = GarteNex.Mobile.App.Shared.State;
using MobileUser = GarteNex.P.MobileUser;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class ViewModule
{
    internal sealed partial class ProfileEntityView<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>
        : FSharpFunc<EntityInfo<string, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>
    {
        /// <summary>
        /// The return type pairs the accumulated ViewOutput with either the versioned profile or a
        /// ViewError, so rendering code can branch on success while still collecting outputs from
        /// every branch.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>> Invoke(EntityInfo<string, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>> entityInfo)
        {
            // Both values are options of a timestamped entry: the outer Item unwraps the option
            // and the inner Item is the payload, while Time is compared only when both are
            // present.
            var lastOk = entityInfo.LastOk;
            var lastError = entityInfo.LastError;
            // Assigned exactly once in each of the four branches below, so the final Invoke never
            // sees an unassigned view.
            ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>> view;

            // With no successful load, the only thing to show is an error; which kind depends on
            // whether a failure was recorded.
            if (lastOk.IsNone)
            {
                if (lastError.IsSome)
                {
                    // The failure keeps both the entity status and the recorded error text, the
                    // inner Item of the error entry, so the page can show why loading failed.
                    var failed = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>.NewFailed(new EntityStatusView<string>(entityInfo.Status, lastError.Item.Item));
                    // The output is the monoid's empty value, so this branch asks for nothing
                    // beyond the error itself.
                    var failedWriter = new Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>(
                        FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>.NewError(failed),
                        Monoid.Empty<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>>());
                    // Every branch wraps its Writer the same way, differing only in the reader
                    // class used, so the final line can treat all outcomes alike.
                    view = new ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>(
                        new Reader<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>(
                            new ConstUserReaderA<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>(failedWriter)));
                }
                else
                {
                    // Absent carries the status with a Unit payload; null is how F# Unit is passed
                    // from C#, so there is no message here.
                    var absent = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
                    var absentWriter = new Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>(
                        FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>.NewError(absent),
                        Monoid.Empty<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>>());
                    // Same wrapping as the failed branch, using ConstUserReaderB around the absent
                    // writer.
                    view = new ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>(
                        new Reader<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>(
                            new ConstUserReaderB<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>(absentWriter)));
                }
            }
            else if (lastError.IsNone)
            {
                // A success with no recorded error is the plain case: the versioned profile
                // becomes the Ok value as it stands.
                var profile = lastOk.Item.Item;
                // Empty output again, so a clean load adds no side requests to the view.
                var lastOkWriter = new Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>(
                    FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>.NewOk(profile),
                    Monoid.Empty<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>>());
                view = new ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>(
                    new Reader<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>(
                        new ConstUserReaderC<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>(lastOkWriter)));
            }
            else
            {
                // Both entries are kept whole here because their Time values decide which one
                // wins.
                var okStamp = lastOk.Item;
                var errorStamp = lastError.Item;
                var okWriter = new Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>(
                    FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>.NewOk(okStamp.Item),
                    Monoid.Empty<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>>());
                // Built before the comparison because both outcomes use it: returned directly when
                // the success is newer, or chained after the output step otherwise.
                var okView = new ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>(
                    new Reader<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>(
                        new ConstUserReaderD<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>(okWriter)));

                // A strictly greater success time wins; for example ok at 5 and error at 3 shows
                // the profile directly. Ok at 3 with error at 5, or both at 5, goes to the else
                // branch, so a tie counts as the error being current.
                if (okStamp.Time > errorStamp.Time)
                {
                    view = okView;
                }
                else
                {
                    // Starts from the empty output so that every field except the flag set below
                    // keeps its neutral value.
                    var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>>();
                    // Copies Expiration, EntityTargets, RedirectLocation and Value from the empty
                    // output and sets only the third field to OrBool true; an OrBool suggests
                    // combining outputs keeps it true once any part sets it.
                    var reloadOutput = new ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>(emptyOutput.Expiration, emptyOutput.EntityTargets, OrBool.NewOrBool(true), emptyOutput.RedirectLocation, emptyOutput.Value);
                    // A Unit writer whose value is null (F# Unit) and whose output is the flagged
                    // output, so this step carries output only.
                    var reloadUnit = new Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, Unit>(null, reloadOutput);
                    // Repackages that writer as an Ok result of Unit with the same output,
                    // matching the result shape a ViewInfo reader must return.
                    var reloadWriter = new Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>.NewOk(reloadUnit.Value),
                        reloadUnit.Output);
                    // This ViewInfo is typed over Unit, not the profile, so it cannot stand as the
                    // view by itself and has to be chained with okView.
                    var reloadView = new ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Unit>(
                        new Reader<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>(
                            new ConstUnitReader<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>(reloadWriter)));
                    // ThenReader is given the output step's ViewInfo first and the profile view
                    // second; the outer ViewInfo is typed over the versioned profile, matching
                    // okView, the second argument.
                    view = new ViewInfo<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>(
                        new Reader<ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>(
                            new ThenReader<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue>(reloadView.ViewInfo, okView.ViewInfo)));
                }
            }

            // Runs whichever reader was chosen against environment, turning the ViewInfo into the
            // Writer this function returns.
            return view.ViewInfo.Reader.Invoke(environment);
        }
    }
}
