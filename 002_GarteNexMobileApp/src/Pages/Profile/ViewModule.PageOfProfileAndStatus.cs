/*
 * Builds the profile page's view as reader-and-writer steps over a view environment.
 * BindProfileAndStatusToPage runs a reader that yields the saved profile paired with its update
 * command status. If that reader fails, the step ends with that error and the output written so
 * far. Otherwise PageOfProfileAndStatus turns the pair into the page: it picks a view for the
 * command status, one for a submitted update that marks the output as pending and one for every
 * other status. It then hands that view, with the initiator, the status and the profile, to
 * ProfileOkViewAfterCommandStep and runs the result against the same environment.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile
{
    public static partial class ViewModule
    {
        internal sealed partial class PageOfProfileAndStatus<a, b, c, g, h, d, e, f> : FSharpFunc<ValueTuple<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>>
        {
            /// <summary>
            /// Turns the saved profile and the update status into the page's writer. The output
            /// gathers what the status branch and ProfileOkViewAfterCommandStep write, and the result holds the
            /// initiator-keyed OkView or a view error.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>> Invoke(ValueTuple<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>> profileState)
            {
                // Item1 is the versioned saved profile and Item2 the status of the update command.
                // The tuple order must match the reader in BindProfileAndStatusToPage that yields this pair.
                GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string> commandStatus = profileState.Item2;
                // The versioned profile is passed on unchanged to ProfileOkViewAfterCommandStep.
                // This method branches only on the status.
                GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> form = profileState.Item1;
                // Its ok type is Unit, so the status branch supplies output and success or failure
                // but no value of its own to the page. Both branches below assign it, so it is
                // always set before profileViewInfo is built.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>, Unit> commandViewInfo;

                // Only the Submit case of the status gets the pending output. Every other case of
                // CommandStatus, whatever it is, takes the else branch with an empty output.
                if (commandStatus is GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>.Submit)
                {
                    // ofIsPending(true) marks the page's output value as pending while the status
                    // is Submit.
                    GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f> pendingValue = GarteNex.Mobile.App.Shared.AppViewOutputValue.ofIsPending<e, f>(true);
                    // Starting from the monoid's empty output keeps every other field at its
                    // neutral value, so the only difference from empty is the value slot.
                    GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>> emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>();
                    // Copies expiration, entity targets, connectivity issues and redirect location
                    // from the empty output and puts the pending value in the last argument. The
                    // argument order must follow the ViewOutput constructor.
                    GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>> pendingOutput = new GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, pendingValue);
                    // A writer whose value is unit, written as a null Unit because that is how F#
                    // represents unit, and whose output is the pending output.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Unit> pendingWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Unit>((Unit)null, pendingOutput);
                    // Lifts that writer into the Ok case and keeps its output, so the type matches
                    // the Result-wrapped writer the ViewInfo reader carries.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>> pendingResult = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>(FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>.NewOk(pendingWriter.Value), pendingWriter.Output);
                    // The finished writer is handed to ConstantSubmitOrVersionErrorWriter and
                    // wrapped as a Reader inside a ViewInfo. This lets it be passed on as a reader
                    // over the environment rather than as a plain writer.
                    commandViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>>(new ConstantSubmitOrVersionErrorWriter<a, b, c, g, h, d, e, f>(pendingResult)));
                }
                else
                {
                    // For any status other than Submit, the result is Ok with unit and the output
                    // is the empty ViewOutput, so this branch adds no pending flag.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>> okResult = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>(FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>.NewOk((Unit)null), GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
                    // Has the same ViewInfo shape as the Submit branch, so both can assign the one
                    // commandViewInfo variable. Only the wrapper class and the writer it holds
                    // differ.
                    commandViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>, Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>>(new ConstantIdleOrAwaitingWriter<a, b, c, g, h, d, e, f>(okResult)));
                }

                // commandViewInfo has to exist before this line because ProfileOkViewAfterCommandStep receives its ViewInfo
                // together with the initiator, the command status and the versioned profile state.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>, GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>> profileViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>, GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>>(new ProfileOkViewAfterCommandStep<a, b, c, g, h, d, e, f>(initiator, commandStatus, form, commandViewInfo.ViewInfo)));
                // Runs the composed reader against the environment given when this step was
                // created, which BindProfileAndStatusToPage sets to the environment of its own
                // call. BindProfileAndStatusToPage then appends the returned writer's output after
                // its reader's output.
                return profileViewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }

        /// <summary>
        /// Binds a reader of the profile-and-status pair to PageOfProfileAndStatus for one
        /// initiator. It threads the environment through, short-circuits on an error result and
        /// concatenates the writer outputs.
        /// </summary>
        [Serializable]
        internal sealed class BindProfileAndStatusToPage<a, b, c, g, h, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>>
        {
            /// <summary>
            /// Builder handed unchanged to each PageOfProfileAndStatus that Invoke creates.
            /// </summary>
            public GarteNex.Platform.Mvu.ViewInfo.Builder dum;

            /// <summary>
            /// Initiator key passed to each PageOfProfileAndStatus along with the builder and the
            /// current environment.
            /// </summary>
            public GarteNex.Shared.Initiator.Key initiator;

            /// <summary>
            /// Reader that runs first on each Invoke. Its ok value must be the (profile, status)
            /// pair in the order PageOfProfileAndStatus unpacks it: profile as Item1 and status as
            /// Item2.
            /// </summary>
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>> reader;

            /// <summary>
            /// Only stores its arguments and runs nothing. Each Invoke builds a fresh page step for
            /// the environment it receives, so one instance can serve many environments.
            /// </summary>
            internal BindProfileAndStatusToPage(GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Shared.Initiator.Key initiator, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>> reader)
            {
                dum = builder;
                this.initiator = initiator;
                this.reader = reader;
            }

            /// <summary>
            /// Reads the profile with its update status, then makes the page of them.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> environment)
            {
                // Runs the stored reader once per call. Its output is kept on both exit paths
                // below.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>> first = reader.Reader.Invoke(environment);
                // On an error result the page step is skipped entirely and no profile view is
                // built.
                if (first.Value.IsError)
                {
                    // Rewraps the same error value under the page's ok type, which a new Result is
                    // needed for because the ok type differs. first.Output is kept, so output
                    // written before the failure still reaches the caller.
                    return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>(FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>.NewError(first.Value.ErrorValue), first.Output);
                }
                // A new PageOfProfileAndStatus is built on every call so that it captures this
                // call's environment. It receives the pair from the ok case.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>> next = new PageOfProfileAndStatus<a, b, c, g, h, d, e, f>(dum, initiator, environment).Invoke(first.Value.ResultValue);
                // Keeps the page step's result, whether ok or error. Append gets first.Output
                // before next.Output, matching the order in which the two steps ran.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>(next.Value, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>.Append(first.Output, next.Output));
            }
        }

        [Serializable]
        internal sealed partial class ProfilePageForIdentity<a, b, c, g, h, d, e, f> : FSharpFunc<ValueTuple<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.Shared.Pages.State>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, OkView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Unit>>>>
        {
            /// <summary>
            /// Builder stored from the constructor argument, in the same way as dum in
            /// BindProfileAndStatusToPage.
            /// </summary>
            public GarteNex.Platform.Mvu.ViewInfo.Builder dun;

            /// <summary>
            /// View environment kept from construction. It has the same type, with the same
            /// parameters a, b and c, as the environment that BindProfileAndStatusToPage and
            /// PageOfProfileAndStatus work over.
            /// </summary>
            public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> environment;

            /// <summary>
            /// Only stores the builder and the environment. The function's input, the authenticated
            /// identity paired with the pages state, is supplied separately when the function is
            /// invoked.
            /// </summary>
            internal ProfilePageForIdentity(GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> environment)
            {
                dun = builder;
                this.environment = environment;
            }
        }
    }
}
