/*
 * Turns an entity's optional, time-stamped last successful value and last error into one view
 * result for a mobile user entity. Invoke picks one of four cases by which of the two are present.
 * In each case it builds a writer holding an Ok or Error result, wraps it in a case-specific
 * wrapper class, and places that inside a reader and a view info. When both are present and the
 * error is not older than the value, a unit writer whose output sets the OrBool flag is placed
 * before the value view. The chosen reader is then run against the environment field, and its
 * writer is returned.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using Entity = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;
using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using EntityResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;
using EntityWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using OutputWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.Unit>;
using EntityReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
using UnitReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
using EntityViewInfo = GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>;
using UnitViewInfo = GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class MobileUserViewOfEntityInfo : FSharpFunc<EntityInfo<string, Entity>, EntityWriter>
    {
        /// <summary>
        /// Takes the (potential) up-to-date versioned entity as an input, and outputs
        /// the view of it, run against the captured environment.
        /// </summary>
        /// <param name="entityInfo"></param>
        /// <returns>
        /// The last ok item, or the error describing why there is none.
        /// </returns>
        public override EntityWriter Invoke(EntityInfo<string, Entity> entityInfo)
        {
            // Every switch case assigns this, so it is definitely assigned when it is read after
            // the switch.
            EntityViewInfo view;
            // The tuple pattern covers the four presence combinations; default handles the
            // remaining (false, false) case, where neither a value nor an error was recorded.
            switch (entityInfo.LastOk.IsSome, entityInfo.LastError.IsSome)
            {
                case (true, true):
                    var lastOk = entityInfo.LastOk.Value;
                    var lastError = entityInfo.LastError.Value;
                    // Built before the time comparison because both the fresh branch and the stale
                    // branch reuse okView; the output starts as the monoid empty, so the value
                    // contributes no output of its own.
                    var okWriter = new EntityWriter(EntityResult.NewOk(lastOk.Item), Monoid.Empty<AppViewOutput>());
                    var okView = new EntityViewInfo(new EntityReader(new MobileUserLastOkValue(okWriter)));
                    // The comparison is strict, so a tie counts as stale: with the value and the
                    // error both stamped at the same time, control goes to the else branch and the
                    // doubt mark is added.
                    if (lastOk.Time > lastError.Time)
                    {
                        view = okView;
                    }
                    else
                    {
                        // The empty output supplies every field except the flag, so the doubt
                        // output differs from the monoid empty only in its third argument.
                        var emptyOutput = Monoid.Empty<AppViewOutput>();
                        // OrBool true is the single change; expiration, entity targets, redirect
                        // location and value are copied unchanged from the empty output.
                        var doubtOutput = new AppViewOutput(emptyOutput.Expiration, emptyOutput.EntityTargets,
                            OrBool.NewOrBool(true), emptyOutput.RedirectLocation, emptyOutput.Value);
                        // For an F# unit value, null is the runtime representation, so this writer
                        // carries no value and only the doubt output.
                        var doubt = new OutputWriter(null, doubtOutput);
                        // Rewraps the unit value as an Ok result while keeping the flagged output,
                        // which gives the shape the unit view info needs.
                        var doubtWriter = new UnitWriter(UnitResult.NewOk(doubt.Value), doubt.Output);
                        // The mark is its own view, so it can be composed with the value view as a
                        // separate step.
                        var doubtView = new UnitViewInfo(new UnitReader(new MobileUserOutOfDateMark(doubtWriter)));
                        // The doubt view and the ok view are passed to MobileUserOutOfDateMarkThenValue in that order. The
                        // result still carries the ok item, not an error; the stale error itself
                        // is never surfaced in this branch.
                        view = new EntityViewInfo(new EntityReader(new MobileUserOutOfDateMarkThenValue(doubtView.ViewInfo, okView.ViewInfo)));
                    }
                    break;
                case (true, false):
                    // Only a value exists and no error was ever recorded, so the item is passed
                    // through with empty output and no time check.
                    var itemAndStamp = entityInfo.LastOk.Value;
                    // Only the item is used; the time stamp paired with it is not read in this
                    // branch.
                    var itemWriter = new EntityWriter(EntityResult.NewOk(itemAndStamp.Item), Monoid.Empty<AppViewOutput>());
                    // The wrapper class differs from the fresh both-present case, although the
                    // writer has the same shape of Ok item with empty output.
                    view = new EntityViewInfo(new EntityReader(new MobileUserValueWithoutError(itemWriter)));
                    break;
                case (false, true):
                    // Only an error exists, so no value is available to fall back on.
                    var errorAndStamp = entityInfo.LastError.Value;
                    // The Failed error pairs the entity status with the error item; the error's
                    // time stamp is not carried into the result.
                    var failed = AppViewError.NewFailed(new EntityStatusView<string>(entityInfo.Status, errorAndStamp.Item));
                    // The error travels in the result, not in the output, which stays at the
                    // monoid empty.
                    var failedWriter = new EntityWriter(EntityResult.NewError(failed), Monoid.Empty<AppViewOutput>());
                    view = new EntityViewInfo(new EntityReader(new MobileUserFailure(failedWriter)));
                    break;
                default:
                    // Absent takes a status view with a unit payload, passed as null, so the error
                    // carries only the entity status.
                    var error = AppViewError.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
                    // With neither a value nor an error, this writer holds only the Absent error
                    // and empty output.
                    var initialView = new EntityWriter(EntityResult.NewError(error), Monoid.Empty<AppViewOutput>());
                    view = new EntityViewInfo(new EntityReader(new MobileUserAbsence(initialView)));
                    break;
            }

            // Every branch has reduced to one view info, so the rest of the method does not depend
            // on which case was taken.
            var reader = view.ViewInfo;
            // Nothing is evaluated against the environment until this call; the switch only chose
            // and assembled the reader, and this call produces the returned writer.
            return reader.Reader.Invoke(environment);
        }
    }
}
