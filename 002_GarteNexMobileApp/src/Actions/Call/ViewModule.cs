/*
 * Builds a step-by-step progress view for a call that has been started, based on the state the
 * call command is in. One method picks, for each state, which labelled steps are past (each with
 * an outcome), which step is current and which are still to come. It then wraps the resulting View
 * as a view computation: a reader that ignores its environment and returns a writer holding the
 * view as a success with an empty log. Nothing is shared between calls; each call builds a fresh
 * view from its argument alone.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using CallCommand = GarteNex.Mobile.App.Shared.MainPage.CallCommand;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.Call;

public static class ViewModule
{
    /// <summary>
    /// TD and TError are only carried through into the result types; TMonoid is constrained so that
    /// an empty log value can be produced for the writer.
    /// </summary>
    public static ViewInfo<TD, TMonoid, TError, View> info<TD, TMonoid, TError>(
        CallCommand.StartedState startedState
    )
        where TMonoid : IMonoid<TMonoid>
    {
        // Every View pairs a list of past steps, the current step, a list of upcoming steps and a
        // flag that is false only in the Calling case. In the Calling case, the outcome of each
        // past step depends on Previous. SkippedFromSendingLocation gives location Completed and
        // sending Failed. SendingLocation gives both Completed. Any other value gives location
        // Failed and sending Skipped. Any state that is neither SendingLocation nor Calling falls
        // to the last arm, where nothing is past and getting the location is current.
        var view =
            startedState switch
            {
                CallCommand.StartedState.SendingLocation _ =>
                    new View
                    (
                        FSharpList<Step<PastStepState>>.Cons
                        (
                            new Step<PastStepState>(PastStepState.Completed, "getLocationLabel"),
                            FSharpList<Step<PastStepState>>.Empty
                        ),
                        new Step<Unit>(null, "sendingLocationStatusLabel"),
                        FSharpList<Step<Unit>>.Cons
                        (
                            new Step<Unit>(null, "calling"),
                            FSharpList<Step<Unit>>.Empty
                        ),
                        true
                    )
                ,
                CallCommand.StartedState.Calling calling =>
                    new View
                    (
                        FSharpList<Step<PastStepState>>.Cons
                        (
                            new Step<PastStepState>
                            (
                                calling.Item.Previous switch
                                {
                                    CallCommand.CallingStatePrevious.SkippedFromSendingLocation _ =>
                                        PastStepState.Completed
                                    ,
                                    CallCommand.CallingStatePrevious.SendingLocation _ =>
                                        PastStepState.Completed
                                    ,
                                    _ =>
                                        PastStepState.Failed
                                }
                                ,
                                "getLocationLabel"
                            ),
                            FSharpList<Step<PastStepState>>.Cons
                            (
                                new Step<PastStepState>
                                (
                                    calling.Item.Previous switch
                                    {
                                        CallCommand.CallingStatePrevious.SkippedFromSendingLocation _ =>
                                            PastStepState.Failed
                                        ,
                                        CallCommand.CallingStatePrevious.SendingLocation _ =>
                                            PastStepState.Completed
                                        ,
                                        _ =>
                                            PastStepState.Skipped
                                    }
                                    ,
                                    "sendingLocationStatusLabel"
                                ),
                                FSharpList<Step<PastStepState>>.Empty
                            )
                        ),
                        new Step<Unit>(null, "calling"),
                        FSharpList<Step<Unit>>.Empty,
                        false
                    )
                ,
                _ =>
                    new View
                    (
                        FSharpList<Step<PastStepState>>.Empty,
                        new Step<Unit>(null, "getLocationLabel"),
                        FSharpList<Step<Unit>>.Cons
                        (
                            new Step<Unit>(null, "sendingLocationStatusLabel"),
                            FSharpList<Step<Unit>>.Cons
                            (
                                new Step<Unit>(null, "calling"),
                                FSharpList<Step<Unit>>.Empty
                            )
                        ),
                        true
                    )
            };

        // The result is always Ok, so the TError branch is never produced here, and the log starts
        // as the monoid's empty value.
        var writer =
            new Writer<TMonoid, FSharpResult<View, TError>>
            (
                FSharpResult<View, TError>.NewOk(view),
                Monoid.Empty<TMonoid>()
            );

        // The function ignores its TD argument, so whatever environment is supplied, running the
        // reader returns the same prebuilt writer.
        return
            new ViewInfo<TD, TMonoid, TError, View>
            (
                new Reader<TD, Writer<TMonoid, FSharpResult<View, TError>>>
                (
                    FSharpFunc<TD, Writer<TMonoid, FSharpResult<View, TError>>>.FromConverter(_ => writer)
                )
            );
    }
}
