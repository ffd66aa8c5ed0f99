/*
 * Compares the version carried by an online message against an expected version and turns the
 * outcome into a view step that reads the view environment and writes view output. When the
 * expected version is at or below the message's version, the step succeeds with no output.
 * Otherwise it combines a step that writes the captured output with a step that fails as not
 * supported. The check is then paired with the message itself and run at once against the captured
 * environment. Two further function objects capture the expected version, one with an output and
 * reader, the other with an environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using VersionedOnlineMessage = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using ViewFailure = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
    internal sealed partial class VersionedItemHandler<TEmail, TAddress, TEmployee, TNotification, TRequest>
        : FSharpFunc<VersionedOnlineMessage, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedOnlineMessage, ViewFailure>>>
        where TRequest : IMonoid<TRequest>
    {
        /// <summary>
        /// Builds the whole check as nested reader values first and evaluates it only at the end,
        /// so nothing touches the environment until the final Invoke.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedOnlineMessage, ViewFailure>> Invoke(VersionedOnlineMessage item)
        {
            var currentVersion = item.Version;

            ViewInfo<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, ViewOutput<EntityTarget, TNotification, TRequest>, ViewFailure, Unit> versionCheck;
            // Uses F# generic comparison on the two versions. With expectedVersion 5 and a message
            // at version 7, 5 <= 7 holds and the quiet branch is taken. With expectedVersion 8
            // against version 7, the else branch runs.
            if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic(expectedVersion, currentVersion))
            {
                // Ok unit with the monoid's empty output, so this path adds nothing to what the
                // writer has collected.
                var unchanged = new Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>(
                    FSharpResult<Unit, ViewFailure>.NewOk(null),
                    Monoid.Empty<ViewOutput<EntityTarget, TNotification, TRequest>>());

                versionCheck = new ViewInfo<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, ViewOutput<EntityTarget, TNotification, TRequest>, ViewFailure, Unit>(
                    new Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>>(
                        new ConstantUnit<TEmail, TAddress, TEmployee, TNotification, TRequest>(unchanged)));
            }
            else
            {
                // Null is the .NET value of F# unit, and the captured output becomes the writer's
                // log.
                var told = new Writer<ViewOutput<EntityTarget, TNotification, TRequest>, Unit>(null, output);
                // Rewraps the told writer as an Ok result while keeping its output, so that output
                // is carried into the sequenced step.
                var emitted = new Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>(
                    FSharpResult<Unit, ViewFailure>.NewOk(told.Value),
                    told.Output);
                var emit = new ViewInfo<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, ViewOutput<EntityTarget, TNotification, TRequest>, ViewFailure, Unit>(
                    new Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>>(
                        new ConstantUnit2<TEmail, TAddress, TEmployee, TNotification, TRequest>(emitted)));

                var notSupported = ViewFailure.NewNotSupported(null);
                // The not-supported error is paired with the monoid's empty output, so the failing
                // step adds no output of its own.
                var failed = new Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>(
                    FSharpResult<Unit, ViewFailure>.NewError(notSupported),
                    Monoid.Empty<ViewOutput<EntityTarget, TNotification, TRequest>>());
                var fail = new ViewInfo<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, ViewOutput<EntityTarget, TNotification, TRequest>, ViewFailure, Unit>(
                    new Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>>(
                        new ConstantUnit3<TEmail, TAddress, TEmployee, TNotification, TRequest>(failed)));

                // The emitting step is passed to SequenceReaders first and the failing step
                // second. Swapping the arguments changes the order in which they are handed over.
                versionCheck = new ViewInfo<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, ViewOutput<EntityTarget, TNotification, TRequest>, ViewFailure, Unit>(
                    new Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<Unit, ViewFailure>>>(
                        new SequenceReaders<TEmail, TAddress, TEmployee, TNotification, TRequest>(emit.ViewInfo, fail.ViewInfo)));
            }

            // Passes the original item together with the check to ReplaceResult. The resulting
            // step's result type is the versioned message rather than unit.
            var handled = new ViewInfo<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, ViewOutput<EntityTarget, TNotification, TRequest>, ViewFailure, VersionedOnlineMessage>(
                new Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedOnlineMessage, ViewFailure>>>(
                    new ReplaceResult<TEmail, TAddress, TEmployee, TNotification, TRequest>(item, versionCheck.ViewInfo)));

            // Runs the assembled reader against the environment held by this handler and returns
            // its writer unchanged.
            return handled.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class VersionedReaderHandler<TEmail, TAddress, TEmployee, TNotification, TRequest>
        : FSharpFunc<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedOnlineMessage, ViewFailure>>>
        where TRequest : IMonoid<TRequest>
    {
        /// <summary>
        /// These fields are public and mutable, so any code holding the instance can replace the
        /// expected version, output or reader after construction.
        /// </summary>
        public Int64Version expectedVersion;
        public ViewOutput<EntityTarget, TNotification, TRequest> output;
        public Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedOnlineMessage, ViewFailure>>> reader;

        /// <summary>
        /// Stores all three arguments exactly as given, with no null or range checks.
        /// </summary>
        internal VersionedReaderHandler(
            Int64Version expectedVersion,
            ViewOutput<EntityTarget, TNotification, TRequest> output,
            Reader<ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedOnlineMessage, ViewFailure>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class EntityInfoHandler<a, b, c, d, e>
        : FSharpFunc<ValueTuple<EntityInfo<string, VersionedOnlineMessage>, ViewOutput<EntityTarget, d, e>>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<VersionedOnlineMessage, ViewFailure>>>
        where e : IMonoid<e>
    {
        /// <summary>
        /// Keeps the expected version and the environment together on the instance. A later call
        /// that receives an entity info and output pair can then reach both. The constructor stores
        /// them without checks.
        /// </summary>
        public Int64Version expectedVersion;
        public ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment;

        internal EntityInfoHandler(
            Int64Version expectedVersion,
            ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            this.expectedVersion = expectedVersion;
            this.environment = environment;
        }
    }
}
