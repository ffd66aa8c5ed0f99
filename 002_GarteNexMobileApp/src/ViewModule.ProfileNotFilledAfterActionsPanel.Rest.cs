/*
 * Given an optional actions panel, writes it as the output's Actions when present, then runs the
 * profile form reader and turns the form's view into the error side of the screen result.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

public static partial class ViewModule
{
    /// <summary>
    /// Writes the action panel, if any, as the output's Actions, then runs the profile form, whose
    /// view becomes the ErrorView.WhenProfileNotFilled of the screen's result.
    /// </summary>
    internal sealed partial class ValueViewClosure
    {
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(FSharpValueOption<Actions.View> view)
        {
            // With no panel, an Ok writer with empty output is used, so both branches give Then
            // the same writer type and nothing is recorded for Actions.
            var recorded = view.IsSome
                ? WriteActions<Location, MVOption<Never>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(view.Item)
                : new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>());
            return Then(recorded, _ =>
            {
                // valueViewInfo and environment are members of the closure, so the form runs in
                // the environment captured when it was built, not in one passed to Invoke.
                var written = valueViewInfo.ViewInfo.Reader.Invoke(environment);
                // Map only touches Ok. A form view becomes Error(WhenProfileNotFilled), so the
                // screen yields an ErrorView instead of an OkView. A ViewError from the form
                // passes through unchanged, and the form's output is kept as written.
                return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                    ResultModule.Map(FSharpFunc<WhenProfileNotFilled.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(profile => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenProfileNotFilled(profile))), written.Value),
                    written.Output);
            });
        }
    }
}
