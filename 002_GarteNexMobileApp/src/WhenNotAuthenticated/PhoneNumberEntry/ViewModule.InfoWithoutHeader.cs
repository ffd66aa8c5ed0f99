/*
 * Builds the phone-number entry view for an unauthenticated session by choosing a command status
 * for the phone-number command and passing it to viewOfCommandStatus. The current identity's
 * session key selects this session's entry in the shared authentication state's phone-number
 * command states. If an entry exists, CommandStatus.view derives the status from it. If not, a
 * fixed Input status with no attempt is used, paired with an empty output. The chosen status view
 * is then run against the same environment the outer view received.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;

using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;

using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Mobile.App.ViewCommon;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using static GarteNex.Platform.Mvu.ViewBuilder;
using static GarteNex.Platform.Domain.DomainPrelude;

public static partial class ViewModule
{
    /// <summary>
    /// Takes no arguments and is generic over the error, output, navigation, query, command and
    /// platform types, so any host that supplies matching environment and output types can use it;
    /// everything it needs is read from the environment.
    /// </summary>
    public static GarteNex.Platform.Mvu.ViewInfo<
        GarteNex.Platform.Mvu.ViewEnvironment<
            GarteNex.Mobile.App.Shared.State,
            TElementsQuery,
            Identity,
            TEntityCommand,
            TAuthorizedCommand
        >,
        GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>,
    TError,
    View
    >
    view<TError, TOutput, TNavigationOutput, TElementsQuery, TEntityCommand, TAuthorizedCommand, TPlatformOutput>()
    {
        // The lambda receives the environment, so the lookup below uses whatever state that
        // environment carries when the view is evaluated.
        return ViewInfo.Generate
        ((
            GarteNex.Platform.Mvu.ViewEnvironment<
                GarteNex.Mobile.App.Shared.State,
                TElementsQuery,
                Identity,
                TEntityCommand,
                TAuthorizedCommand
                > environment
        ) =>
        {
            var state = environment.State;

            var identity = state.Identity;
            // The session key is the only lookup key, so each session reads just the command state
            // stored under its own key.
            var myKey = identity.SessionKey;

            // The dictionary lookup becomes a value option: a missing key gives ValueNone, which
            // the branch below treats as a command with nothing stored yet.
            var commandStateOption =
                state.Shared.AuthenticationState.EnterPhoneNumberCommandStates.TryGetValue(myKey, out var commandState)
                ? FSharpValueOption<CommandState<EnterPhoneNumberCommand.Request, string, EnterPhoneNumberCommand.Response>>.NewValueSome(commandState)
                : FSharpValueOption<CommandState<EnterPhoneNumberCommand.Request, string, EnterPhoneNumberCommand.Response>>.ValueNone;

            // This is declared without a value, so both branches must assign it;
            // definite-assignment checking ensures neither path leaves it unset.
            GarteNex.Platform.Mvu.ViewInfo<
                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, TElementsQuery, Identity, TEntityCommand, TAuthorizedCommand>,
                GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>,
                TError,
                GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>
            > commandStatusViewInfo;

            if (commandStateOption.IsNone)
            {
                // With no stored state, the status is Input, and its attempt is ValueNone.
                var inputStatus =
                    GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>.NewInput
                        (new InputCommandStatus<EnterPhoneNumberCommand.Request, string>(
                            FSharpValueOption<InputCommandStatusAttempt<EnterPhoneNumberCommand.Request, string>>.ValueNone));

                // Pairs an Ok result holding the Input status with the output monoid's empty
                // value, so this branch adds no view output of its own.
                var inputOutput =
                    new Writer<
                        GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>,
                        FSharpResult<GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>, TError>
                    >(
                        FSharpResult<GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>, TError>.NewOk(inputStatus),
                        Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>>());

                // The reader ignores its environment argument and returns the prebuilt writer,
                // because the Input status depends only on the entry being absent.
                commandStatusViewInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<
                        GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, TElementsQuery, Identity, TEntityCommand, TAuthorizedCommand>,
                        GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>,
                        TError,
                        GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>
                    >(
                        new Reader<
                            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, TElementsQuery, Identity, TEntityCommand, TAuthorizedCommand>,
                            Writer<
                                GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>,
                                FSharpResult<GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>, TError>
                            >
                        >(
                            FSharpFunc<
                                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, TElementsQuery, Identity, TEntityCommand, TAuthorizedCommand>,
                                Writer<
                                    GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutput, GarteNex.Mobile.App.Shared.AppViewOutputValue<TNavigationOutput, TPlatformOutput>>,
                                    FSharpResult<GarteNex.Platform.Mvu.CommandStatus<EnterPhoneNumberCommand.Request, string>, TError>
                                >
                            >.FromConverter(_ => inputOutput)));
            }
            else
            {
                // Reading Value is valid here because the None case was handled above; the session
                // key is passed along with the stored state.
                commandStatusViewInfo =
                    CommandStatus.view<EnterPhoneNumberCommand.Request, string, EnterPhoneNumberCommand.Response, TOutput, TNavigationOutput, TElementsQuery, TError, TEntityCommand, TAuthorizedCommand, TPlatformOutput>
                        (myKey, commandStateOption.Value);
            }

            // Wraps the chosen status view with viewOfCommandStatus and invokes its reader with
            // the outer environment, returning what it yields, so the status view and the final
            // view read the same state.
            return viewOfCommandStatus<TError, TOutput, TNavigationOutput, TElementsQuery, TEntityCommand, TAuthorizedCommand, TPlatformOutput>
                (commandStatusViewInfo.ViewInfo).ViewInfo.Reader.Invoke(environment);
        }
        );

    }

}
