/*
 * Defines session commands as deferred CommandExecution values, which are run later against an
 * environment that carries the time and services, and which yield either a result or an
 * ExecutionError. verify checks the command's token against the value read from the state and
 * emits no events when they match. initiate settles an access token key, either the one supplied
 * in the command or one drawn from the environment's identifier generator, and turns it into a
 * single initiated event stamped with the environment's time. envelope hands a command to the
 * envelope extension, together with the handler's hub.
 */
namespace GarteNex.T.MobileUserSession
{
    using System;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using GarteNex.Platform.Domain;
    using GarteNex.V;
    using GarteNex.T.Automation;
    using GarteNex.T.User;
    using GarteNex.U.Extensions;
    using Permissions = GarteNex.T.Automation.Permission;

    public static partial class Command
    {
        /// <summary>
        /// Only builds the execution. The comparison, the time query and the mapping run when the
        /// result is run against an environment and a state. If the state holds the same value as
        /// command.token, the result is an empty event list. Any other value gives
        /// InvalidVerificationToken.
        /// </summary>
        public static CommandExecution<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, FSharpList<Event<MobileUserSessionIdentity, TAggregateActionRecord>>> verify<TCommand, TRandomGenerationService, MobileUserSessionIdentity, TAggregateActionRecord>(this VerifyCommand<TCommand> command) where MobileUserSessionIdentity : IRandomGenerable<MobileUserSessionIdentity>
        {
            var builder = new CommandExecution.Builder();
            // Compares with the type's default equality, so for a reference type that does not
            // override Equals this is a reference check. Null equals null, and null never equals a
            // non-null value. The success value is F# unit, which C# represents as null.
            Func<TCommand, CommandExecution<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Unit>> func = s =>
            {
                if (EqualityComparer<TCommand>.Default.Equals(command.token, s))
                    return CommandExecution.ret<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Unit>(MState.ret<CommandExecutionState, ExecutionError, Unit>(null));
                // Covers every mismatch, including a null token compared with a non-null state
                // value.
                return CommandExecution.fail<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Unit>(ExecutionError.InvalidVerificationToken);
            };
            // The time comes from the environment the execution runs with, not from the system
            // clock.
            Reader<CommandExecutionEnvironment<TRandomGenerationService>, DateTimeOffset> now = Reader.For<CommandExecutionEnvironment<TRandomGenerationService>, DateTimeOffset>(one => one.dateTimeOffset);
            // Reads and checks the state, then queries the time, then maps to the final list. The
            // mapped value is always the empty list, so a successful verify produces no events.
            var result = CommandExecution.map<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, DateTimeOffset, FSharpList<Event<MobileUserSessionIdentity, TAggregateActionRecord>>>(CommandExecution.bind<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Unit, DateTimeOffset>(builder.Source<Unit>(CommandExecution.bind<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, TCommand, Unit>(CommandExecution.State<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, TCommand>(), func)), (Unit unit) => CommandExecution.map<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, DateTimeOffset, DateTimeOffset>(CommandExecution.Query<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, DateTimeOffset>(now), (DateTimeOffset at) =>
            {
                // The queried time is available here as at, but no event is built from it.
                return ListModule.Empty<Event<MobileUserSessionIdentity, TAggregateActionRecord>>();
            })));
            return result;
        }

        /// <summary>
        /// On success it yields one event keyed by command.mobileUserSessionIdentity. On error the
        /// error from the key step is passed through unchanged.
        /// </summary>
        public static CommandExecution<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Event<MobileUserSessionIdentity, TAggregateActionRecord>> initiate<TCommand, TRandomGenerationService, MobileUserSessionAccessTokenKey, MobileUserSessionIdentity, MobileUserSessionAccessToken, TAggregateActionRecord>(this InitiateCommand<TCommand, MobileUserSessionAccessTokenKey, MobileUserSessionIdentity> command) where TCommand : InitiateCommand<TCommand, MobileUserSessionAccessTokenKey, MobileUserSessionIdentity>
        {
            // Builds the key step for a given environment, so the generator and the time it uses
            // both come from that env. The state value s is read, but the key depends only on
            // command.authAccessToken and the generator.
            Func<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecution<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, ActiveState<TCommand, MobileUserSessionAccessTokenKey>>> func = env => CommandExecution.bind<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, TCommand, ActiveState<TCommand, MobileUserSessionAccessTokenKey>>(CommandExecution.State<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, TCommand>(), (s) =>
            {
                var builder = new CommandExecution.Builder();
                // Maps the settled key into an ActiveState with a default first argument, the key
                // wrapped in ValueSome and the environment's time.
                return CommandExecution.map<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, MobileUserSessionAccessTokenKey, ActiveState<TCommand, MobileUserSessionAccessTokenKey>>(
                    builder.Source<MobileUserSessionAccessTokenKey>(
                        CommandExecution.map<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Option<MobileUserSessionAccessTokenKey>, MobileUserSessionAccessTokenKey>(
                            CommandExecution.Sample<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Option<MobileUserSessionAccessTokenKey>>(command.authAccessToken),
                            a1 =>
                                {
                                    // Holds the step that produces the key, whichever branch below
                                    // assigns it.
                                    CommandExecution<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Identifier> mobileUserSessionAccessTokenKeyGeneratorService;
                                    switch (a1)
                                    {
                                        // A key supplied in the command is used as it is, and the
                                        // generator is not called.
                                        case Some<MobileUserSessionAccessTokenKey> a2:
                                        {
                                            mobileUserSessionAccessTokenKeyGeneratorService = CommandExecution.ret<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Identifier>(MState.ret<CommandExecutionState, ExecutionError, Identifier>(a2.Value));
                                            break;
                                        }
                                        default:
                                            // The generator is taken from env when the step is
                                            // built. Next() is called only when the query runs, so
                                            // a run without a supplied key draws one identifier.
                                            var generatorServiceAnalog = env.Service.IdentifierGenerator;
                                            mobileUserSessionAccessTokenKeyGeneratorService = CommandExecution.map<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Identifier, Identifier>(
                                                CommandExecution.Query<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Identifier>(Reader.For<CommandExecutionEnvironment<TRandomGenerationService>, Identifier>(one => generatorServiceAnalog.Next())),
                                                (Identifier auto) => auto
                                            );
                                            break;
                                    }

                                    // Both branches assign the variable before this return.
                                    return mobileUserSessionAccessTokenKeyGeneratorService;
                                }
                        )
                    ), (a3) => new ActiveState<TCommand, MobileUserSessionAccessTokenKey>(default, FSharpValueOption<MobileUserSessionAccessTokenKey>.NewValueSome(a3), env.dateTimeOffset)
                );
            });
            // Wraps func as a Reader, so the local State function can run it for a given
            // environment and then reshape its result.
            var reader = new Reader<CommandExecutionEnvironment<TRandomGenerationService>, MState<CommandExecutionState, FSharpResult<ActiveState<TCommand, MobileUserSessionAccessTokenKey>, ExecutionError>>>(func);
            // Runs the key step for one environment and converts its ActiveState result into the
            // initiated event, leaving the state side as the Reader produced it.
            MState<CommandExecutionState, FSharpResult<Event<MobileUserSessionIdentity, TAggregateActionRecord>, ExecutionError>> State(CommandExecutionEnvironment<TRandomGenerationService> environment) {
                return reader.Reader.Invoke(environment)
                    .State.Map(one => {
                        // The Error case keeps its ExecutionError, and the Ok case becomes the
                        // event. The key step and the event timestamp use the same environment, so
                        // the ActiveState time and the event time are the same value.
                        Func<FSharpResult<ActiveState<TCommand, MobileUserSessionAccessTokenKey>, ExecutionError>, FSharpResult<Event<MobileUserSessionIdentity, TAggregateActionRecord>, ExecutionError>>
                                func = r =>
                                r.Match(
                                    e => {
                                        // This is reached when the key step failed. The failure
                                        // surfaces here without any event.
                                        return FSharpResult<Event<MobileUserSessionIdentity, TAggregateActionRecord>,ExecutionError>.NewError(e);
                                    },
                                    s => {
                                        // The initiated event is keyed by the command's session
                                        // identity. It takes the credential, pkce, principal and
                                        // remember flag from the command, and takes the key
                                        // settled above, supplied or generated.
                                        return FSharpResult<Event<MobileUserSessionIdentity, TAggregateActionRecord>,ExecutionError>.NewOk(new Event<MobileUserSessionIdentity, TAggregateActionRecord>(command.mobileUserSessionIdentity, FSharpOption<DateTimeOffset>.Some(environment.dateTimeOffset) , new MobileUserSessionWasInitiatedEvent<MobileUserSessionAccessTokenKey>(command.mobileUserSessionIdentity, command.credential, command.pkce, command.principal, command.remember, s.Token.Value)));
                                    }
                                );
                        // Only Item1, the result part, is converted and placed into the new
                        // MState.
                        return new MState<CommandExecutionState, FSharpResult<Event<MobileUserSessionIdentity, TAggregateActionRecord>, ExecutionError>>(Func
                            .Invoke(func, one.Item1));
                    }); 
            }
            // The returned execution is the Reader over State, so running it runs the key step and
            // the event conversion in a single pass.
            return new CommandExecution<CommandExecutionEnvironment<TRandomGenerationService>, CommandExecutionState, ExecutionError, Event<MobileUserSessionIdentity, TAggregateActionRecord>>(
                new Reader<CommandExecutionEnvironment<TRandomGenerationService>, MState<CommandExecutionState, FSharpResult<Event<MobileUserSessionIdentity, TAggregateActionRecord>, ExecutionError>>>(State)
            );
        }

        public static CommandEnvelope<TCommand, TPrincipalKey> envelope<TCommand, TPrincipalKey, TPermission>
        (
            this TCommand t,
            IHandler<TCommand, TPrincipalKey, TPermission> handler,
            Func<TPrincipalKey, string> toCommandIssuer
        ) where TPrincipalKey: IEquatable<TPrincipalKey> where TCommand : IQualifiedCommand<TPrincipalKey>, ICommand<TPrincipalKey> where TPermission: Permissions
        {
            // Marks the command as originating from a user. It passes the handler's Hub and the
            // function that turns a principal key into an issuer string.
            return CommandEnvelopeExtension.QualifiedCommandOriginatingFromUser<TCommand, TPrincipalKey, TPermission>(t, handler.Hub, toCommandIssuer);
        }

        /// <summary>
        /// Errors that these commands report through CommandExecution.fail. Of these commands, only
        /// verify raises one.
        /// </summary>
        public enum ExecutionError
        {
            /// <summary>
            /// Raised by verify when the state value is not equal to command.token.
            /// </summary>
            InvalidVerificationToken
        }
    }
}
