/*
 * Provides function objects for view code that read one value from a ViewEnvironment. Selector
 * classes return a single field of the environment: Location, Identity or Now. Reader view classes
 * hold a Reader in the field ma and call it on each Invoke. They wrap the value they read in a
 * Writer whose result is Ok and whose output is Monoid.Empty. No path in these Invoke methods
 * builds an Error case, so the TError1 to TError3 parameters exist only to fit the result type
 * that other views expect. ConstantView stores a prebuilt Writer, which is set once in its
 * constructor.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class LocationReaderView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Runs the stored reader against the whole environment and reports its value as a
        /// successful view step.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // The reader sees the full environment, including State, Identity, Now and the extra
            // value. If it throws, the exception propagates out of Invoke and no Writer is built.
            Shared.Location g = ma.Reader.Invoke(environment);
            // Puts the value in NewOk and pairs it with the Monoid.Empty output of the ViewOutput
            // type. This step therefore writes no output entries of its own and never reports a
            // ViewError.
            return new Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                FSharpResult<Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(g),
                Monoid.Empty<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>>());
        }
    }

    /// <summary>
    /// Returns the Location of an environment whose location type is Shared.ActionsLocation.
    /// </summary>
    [Serializable]
    internal sealed class ActionsLocationSelector<TEnvironmentValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.ActionsLocation>
    {
        /// <summary>
        /// Holds no state; callers use the shared Instance below instead of creating new objects.
        /// </summary>
        internal ActionsLocationSelector()
        {
        }

        /// <summary>
        /// A plain field read with no checks. Whatever Location holds, including null, is passed
        /// through unchanged.
        /// </summary>
        public override Shared.ActionsLocation Invoke(
            ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> viewEnvironment)
            => viewEnvironment.Location;

        /// <summary>
        /// One instance is created for each TEnvironmentValue type argument, because static fields
        /// of a generic class are kept per closed type.
        /// </summary>
        internal static readonly ActionsLocationSelector<TEnvironmentValue> Instance = new ActionsLocationSelector<TEnvironmentValue>();
    }

    /// <summary>
    /// Same lifting as LocationReaderView, typed for environments whose location is
    /// Shared.ActionsLocation.
    /// </summary>
    [Serializable]
    internal sealed class ActionsLocationReaderView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The reader to run on every Invoke. It is public and not readonly, so code that replaces
        /// it changes the result of later calls.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.ActionsLocation> ma;

        /// <summary>
        /// Stores the reader without checking it. A null reader only fails later, when Invoke
        /// dereferences ma.
        /// </summary>
        internal ActionsLocationReaderView(
            Reader<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.ActionsLocation> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Reads an ActionsLocation through ma and returns it as an Ok result with Monoid.Empty
        /// output.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Shared.ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // Calls the reader's Reader function on the environment it was given. No caching takes
            // place, so each Invoke calls the reader again.
            Shared.ActionsLocation g = ma.Reader.Invoke(environment);
            // The success value is the one the reader returned, with no mapping or validation
            // applied.
            return new Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                FSharpResult<Shared.ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(g),
                Monoid.Empty<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>>());
        }
    }

    /// <summary>
    /// Returns Identity from an environment whose location type is Unit. That is the form used when
    /// a view does not depend on a location.
    /// </summary>
    [Serializable]
    internal sealed class IdentitySelector<TEnvironmentValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.AuthenticatedIdentity>
    {
        /// <summary>
        /// Stateless; the shared Instance is used.
        /// </summary>
        internal IdentitySelector()
        {
        }

        /// <summary>
        /// Direct field projection with no checks, so a null Identity would be returned as null.
        /// </summary>
        public override Shared.AuthenticatedIdentity Invoke(
            ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> viewEnvironment)
            => viewEnvironment.Identity;

        /// <summary>
        /// Shared singleton for each TEnvironmentValue.
        /// </summary>
        internal static readonly IdentitySelector<TEnvironmentValue> Instance = new IdentitySelector<TEnvironmentValue>();
    }

    /// <summary>
    /// Lifts an AuthenticatedIdentity reader into a view result for environments whose location
    /// type is Unit.
    /// </summary>
    [Serializable]
    internal sealed class IdentityReaderView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The identity reader; it is public and can be reassigned after construction.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.AuthenticatedIdentity> ma;

        /// <summary>
        /// Keeps the supplied reader as it is.
        /// </summary>
        internal IdentityReaderView(
            Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.AuthenticatedIdentity> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Gets the identity from ma and returns it as Ok with Monoid.Empty output.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // The reader decides which identity is returned; this class does not read
            // environment.Identity itself.
            Shared.AuthenticatedIdentity g = ma.Reader.Invoke(environment);
            // Wraps the value as Ok, so this step can never add a ViewError.
            return new Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(g),
                Monoid.Empty<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>>());
        }
    }

    /// <summary>
    /// Has the same body as IdentitySelector and returns viewEnvironment.Identity. It is a separate
    /// type with its own Instance.
    /// </summary>
    [Serializable]
    internal sealed class CurrentIdentitySelector<TEnvironmentValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.AuthenticatedIdentity>
    {
        /// <summary>
        /// Stateless; use Instance.
        /// </summary>
        internal CurrentIdentitySelector()
        {
        }

        /// <summary>
        /// Returns the Identity field unchanged.
        /// </summary>
        public override Shared.AuthenticatedIdentity Invoke(
            ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> viewEnvironment)
            => viewEnvironment.Identity;

        /// <summary>
        /// Shared singleton for each TEnvironmentValue.
        /// </summary>
        internal static readonly CurrentIdentitySelector<TEnvironmentValue> Instance = new CurrentIdentitySelector<TEnvironmentValue>();
    }

    /// <summary>
    /// Has the same behavior as IdentityReaderView: it runs an identity reader and lifts the value
    /// into an Ok Writer with empty output.
    /// </summary>
    [Serializable]
    internal sealed class CurrentIdentityReaderView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Reader called on every Invoke; it can be reassigned.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.AuthenticatedIdentity> ma;

        /// <summary>
        /// Stores the reader without a null check.
        /// </summary>
        internal CurrentIdentityReaderView(
            Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.AuthenticatedIdentity> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Reads the identity through ma and reports it as a successful step.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // Exceptions thrown by the reader are not caught here.
            Shared.AuthenticatedIdentity g = ma.Reader.Invoke(environment);
            // Ok result paired with Monoid.Empty output.
            return new Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                FSharpResult<Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(g),
                Monoid.Empty<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>>());
        }
    }

    /// <summary>
    /// Returns the Now timestamp carried by the environment. It is not the system clock, so results
    /// repeat for the same environment.
    /// </summary>
    [Serializable]
    internal sealed class NowSelector<TEnvironmentValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, DateTimeOffset>
    {
        /// <summary>
        /// Stateless; use Instance.
        /// </summary>
        internal NowSelector()
        {
        }

        /// <summary>
        /// DateTimeOffset is a value type, so the returned timestamp is a copy of the field.
        /// </summary>
        public override DateTimeOffset Invoke(
            ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> viewEnvironment)
            => viewEnvironment.Now;

        /// <summary>
        /// Shared singleton for each TEnvironmentValue.
        /// </summary>
        internal static readonly NowSelector<TEnvironmentValue> Instance = new NowSelector<TEnvironmentValue>();
    }

    /// <summary>
    /// Lifts a DateTimeOffset reader into a view result for environments whose location type is
    /// Unit.
    /// </summary>
    [Serializable]
    internal sealed class NowReaderView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The timestamp reader; it is public and can be reassigned.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, DateTimeOffset> ma;

        /// <summary>
        /// Stores the reader as given.
        /// </summary>
        internal NowReaderView(
            Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, DateTimeOffset> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Runs ma on the environment and returns its timestamp as Ok with empty output.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // Whatever time the reader computes is used, whether or not it equals environment.Now.
            DateTimeOffset g = ma.Reader.Invoke(environment);
            // Builds the Writer with NewOk and Monoid.Empty, so no output entries and no error
            // come from this step.
            return new Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(g),
                Monoid.Empty<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>>());
        }
    }

    [Serializable]
    internal sealed partial class ConstantView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The prebuilt Writer, holding a Unit result and its output. It is public and mutable, so
        /// reassigning it changes what this view holds.
        /// </summary>
        public Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> writer;

        /// <summary>
        /// Captures the writer without a null check.
        /// </summary>
        internal ConstantView(
            Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> writer)
        {
            // Stored as is; the Writer value is not copied or inspected.
            this.writer = writer;
        }
    }
}
