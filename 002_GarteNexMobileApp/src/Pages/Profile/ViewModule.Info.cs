/*
 * Assembles the data of the profile page as readers that take the view environment and return a
 * Writer holding a result and the view output written along the way. infoWhenOk lifts the
 * authenticated identity and the page state into that shape, merges them into one pair and binds
 * the pair to the profile step. The chaining closures share one pattern: each step runs on the
 * same environment, an error stops the chain and keeps the output already written, and outputs are
 * appended in run order. Other closures read the user's entry from app state and turn it into the
 * versioned profile. They also hold that profile against the version the last update gave and keep
 * a not-yet-supported update status showing as submitted. ResultReaderFunc turns any failure into
 * the pending screen instead of a page error, and ViewBindFunc merges tab, title and content into
 * a View.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using static GarteNex.Shared.Initiator;
using State = GarteNex.Mobile.App.Shared.State;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class ViewModule
{
    /// <summary>
    /// The profile of the signed-in user with where its last update stands; fails while the
    /// profile is not loaded, or while it is older than the version the last update gave.
    /// </summary>
    public static ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Identified<Key, OkView>> infoWhenOk<a, b, c, d, e, f, g, h>()
    {
        // Handed to DuoContentFunc together with the pair; infoWhenOk itself calls nothing on it.
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
        // Lifts the identity that ProfileIdentityOfEnvironment.dui reads from the environment into
        // the Writer-of-result shape that MergeSources and the chaining closures expect.
        var identity = new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
            new LiftIdentity<a, b, c, g, h, d, e, f>(new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, AuthenticatedIdentity>(ProfileIdentityOfEnvironment<a, b, c>.dui)));
        // The same lift for the page state that GetPageState reads from the environment.
        var pageState = new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
            new LiftPageState<a, b, c, g, h, d, e, f>(new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.Pages.State>(GetPageState<a, b, c>.Instance)));
        // Runs both lifted reads on one environment; on success its value is the (Identity, State)
        // tuple.
        var pair = new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(AuthenticatedIdentity Identity, GarteNex.Mobile.App.Shared.Pages.State State), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(
            new PairIdentityWithPageState<a, b, c, g, h, d, e, f>(identity, pageState));
        // Nothing runs here: the returned ViewInfo only wraps the reader, and each invocation with
        // an environment runs the whole chain again.
        return new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Identified<Key, OkView>>(new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>(new DuoContentFunc<a, b, c, g, h, d, e, f>(builder, pair)));
    }

    internal sealed partial class PairIdentityWithPageState<a, b, c, g, h, d, e, f>
    {
        /// <summary>
        /// The Ok value is the identity-and-page-state tuple that DuoContentFunc passes on to the
        /// profile step.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<AuthenticatedIdentity, GarteNex.Mobile.App.Shared.Pages.State>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            // Both steps run on the same environment; their outputs are kept in order and the
            // first error wins.
            return ViewInfoBuilder.viewInfo.MergeSources(
                new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, AuthenticatedIdentity>(ma),
                new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, GarteNex.Mobile.App.Shared.Pages.State>(mb)).ViewInfo.Reader.Invoke(environment);
        }
    }

    internal sealed partial class DuoContentFunc<TVersionSupplier, TMachineId, TCodeShare, TFirstCallback, TSecondCallback, TPageOutput, TFirstAppOutput, TSecondAppOutput>
    {
        public override Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>> Invoke(ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment)
        {
            // Identity and page state come first because the profile step takes both as its input.
            Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<(AuthenticatedIdentity Identity, GarteNex.Mobile.App.Shared.Pages.State State), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>> first = reader.Reader.Invoke(environment);
            // An error ends the chain and keeps the output written before it.
            if (first.Value.IsError)
            {
                // Rebuilt because the Ok type changes from the pair to Identified<Key, OkView>;
                // the error value itself and the output so far pass through unchanged.
                return new Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>>(FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>.NewError(first.Value.ErrorValue), first.Output);
            }
            // Builds the profile step around duo and this environment and feeds it the pair read
            // above.
            Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>> next = new ProfilePageForIdentity<TVersionSupplier, TMachineId, TCodeShare, TFirstCallback, TSecondCallback, TPageOutput, TFirstAppOutput, TSecondAppOutput>(duo, environment).Invoke(first.Value.ResultValue);
            // The step's result is returned as it stands, error included, while the pair's output
            // stays ahead of the step's output.
            return new Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TFirstCallback, TSecondCallback, Unit>>>(next.Value, ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>.Append(first.Output, next.Output));
        }
    }

    internal sealed partial class CommitInitiatorThenLoadUser<a, b, c, g, h, d, e, f>
    {
        /// <summary>
        /// Writes the user's profile as a target to follow, then looks its entry up in the app
        /// state; a missing entry gives an empty EntityInfo, which the profile step reports.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            // ma runs first, so whatever it writes leads the combined output.
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> told = ma.Reader.Invoke(environment);
            // On failure the state is never read, and the error carries only ma's output.
            if (told.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewError(told.Value.ErrorValue), told.Output);
            }
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> read = mb.Reader.Invoke(environment);
            // Both outputs are kept in run order whether or not the read succeeded.
            ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(told.Output, read.Output);
            // A failed read passes its own error on; otherwise the entry for key is looked up in
            // the state just read.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(
                read.Value.IsError
                    ? FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewError(read.Value.ErrorValue)
                    : FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(EntityTargetModule.P.MobileUser.TStoredEntityTarget.EntityInfo__(key, read.Value.ResultValue)),
                output);
        }
    }

    internal sealed partial class ProfileEntityReader<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>
    {
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> Invoke(ViewEnvironment<State, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC> environment)
        {
            // Gets the entry info for the profile; ProfileEntityView then turns it into the
            // versioned profile or an error.
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> first = reader.Reader.Invoke(environment);
            // An error ends the chain and keeps the output written before it.
            if (first.Value.IsError)
            {
                // The same error, rewrapped for the versioned-profile result type, with only the
                // first step's output.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>(FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>.NewError(first.Value.ErrorValue), first.Output);
            }
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> next = new ProfileEntityView<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>(environment).Invoke(first.Value.ResultValue);
            // Outputs follow run order: the entry read first, then the view of it.
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>(next.Value, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>.Append(first.Output, next.Output));
        }
    }

    internal sealed partial class ProfileConstantReader<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>
    {
        /// <summary>
        /// Ignores the environment and returns the same stored writer on every call, so its output
        /// is written again on every run.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> Invoke(ViewEnvironment<State, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC> _arg1) => writer;
    }

    internal sealed partial class ThenReader<a, b, c, g, h, d, e, f>
    {
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            // ma only gates the chain: its Ok value is Unit and is dropped.
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> first = ma.Reader.Invoke(environment);
            // An error ends the chain and keeps the output written before it.
            if (first.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewError(first.Value.ErrorValue), first.Output);
            }
            // mb runs on the same environment and gives the versioned profile.
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> next = mb.Reader.Invoke(environment);
            // mb's result is taken as it stands, error included, placed after ma's output.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(next.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(first.Output, next.Output));
        }
    }

    /// <summary>
    /// Runs one unit step, then another, on the same environment; the first error ends it.
    /// </summary>
    [Serializable]
    internal sealed class ThenUnitReader<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// Runs first; a failure here stops mb from running at all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma;

        /// <summary>
        /// Runs second, only after ma succeeded, and its result becomes the closure's result.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb;

        [DebuggerNonUserCode]
        internal ThenUnitReader(Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma, Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> first = ma.Reader.Invoke(environment);
            // An error ends the chain and keeps the output written before it.
            if (first.Value.IsError)
            {
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewError(first.Value.ErrorValue), first.Output);
            }
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> next = mb.Reader.Invoke(environment);
            // The output order matches the run order: ma's output, then mb's.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(next.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(first.Output, next.Output));
        }
    }

    internal sealed partial class AwaitExpectedVersion<a, b, c, g, h, d, e, f>
    {
        /// <summary>
        /// The version the last update of the profile gave.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// What reading the profile wrote; it is written again only while the profile is older
        /// than the expected version.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output;

        /// <summary>
        /// The environment VersionCheckedRead was invoked with, passed in unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment;

        /// <summary>
        /// VersionCheckedRead builds one of these on each run and invokes it with the profile it
        /// has just read.
        /// </summary>
        [DebuggerNonUserCode]
        internal AwaitExpectedVersion(Int64Version expectedVersion, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output, ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the version check, then yields the profile it checked.
    /// </summary>
    [Serializable]
    internal sealed class ReturnItemAfterCheck<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// The profile handed back when the check succeeds; the check cannot change it.
        /// </summary>
        public Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> item;

        /// <summary>
        /// Unit step whose result alone decides success or failure; its output is kept either way.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> check;

        [DebuggerNonUserCode]
        internal ReturnItemAfterCheck(Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> item, Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> check)
        {
            this.item = item;
            this.check = check;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> written = check.Reader.Invoke(environment);
            // Map replaces the check's Unit with item on Ok and leaves an error untouched; the
            // check's output is returned in both cases.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(ResultModule.Map(FSharpFunc<Unit, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>.FromConverter(_ => item), written.Value), written.Output);
        }
    }

    internal sealed partial class VersionCheckedRead<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest>
    {
        /// <summary>
        /// Shows the profile once it is at least as new as the version the last update gave.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> Invoke(ViewEnvironment<State, TUpdate, AuthenticatedIdentity, TCache, TCommand> environment)
        {
            // The reader yields the entry info together with an output value of its own; that
            // value is passed to the version step below rather than appended here.
            Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> first = reader.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                // On error only the reader's written output survives; the paired output inside the
                // Ok value never reaches the page.
                return new Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>(FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>.NewError(first.Value.ErrorValue), first.Output);
            }
            var (entityInfo, output) = first.Value.ResultValue;
            // ProfileEntityView turns the entry into the versioned profile or an error, using the
            // same environment.
            Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> user = new ProfileEntityView<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest>(environment).Invoke(entityInfo);
            // Output so far: the reader's output, then the entity view's.
            ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>> userOutput = ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>.Append(first.Output, user.Output);
            if (user.Value.IsError)
            {
                // An entity error is returned as it stands and the version step is skipped.
                return new Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>(user.Value, userOutput);
            }
            // The version step gets the expected version, the held-back output and this
            // environment, and receives the profile just read.
            Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> next = new AwaitExpectedVersion<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest>(expectedVersion, output, environment).Invoke(user.Value.ResultValue);
            // Its result decides the outcome, and its output goes after everything written so far.
            return new Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>(next.Value, ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>.Append(userOutput, next.Output));
        }
    }

    internal sealed partial class CommandStateRead<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest>
    {
        /// <summary>
        /// While the profile has not yet caught up with the update, the update still shows as
        /// being submitted.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> Invoke(ViewEnvironment<State, TUpdate, AuthenticatedIdentity, TCache, TCommand> environment)
        {
            Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> written = reader.Reader.Invoke(environment);
            // Only a NotSupported error is replaced; other errors and every Ok status pass through
            // unchanged.
            if (written.Value.IsError && written.Value.ErrorValue.IsNotSupported)
            {
                // Rebuilds a Submit status from the request held in commandState, so the form
                // keeps showing that request as under way.
                CommandStatus<UpdateMobileUserCommandRequest, string> submit = CommandStatus<UpdateMobileUserCommandRequest, string>.NewSubmit(new SubmitCommandStatus<UpdateMobileUserCommandRequest>(commandState.Request));
                // The read's output is kept even though its error is dropped.
                return new Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>(FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>.NewOk(submit), written.Output);
            }
            return written;
        }
    }

    internal sealed partial class PairProfileWithUpdateStatus<a, b, c, g, h, d, e, f>
    {
        /// <summary>
        /// The Ok value pairs the versioned profile from ma with the update status from mb.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            // Both steps run on the same environment; their outputs are kept in order and the
            // first error wins.
            return ViewInfoBuilder.viewInfo.MergeSources(
                new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>(ma),
                new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>(mb)).ViewInfo.Reader.Invoke(environment);
        }
    }

    internal sealed partial class ResultReaderFunc<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError>
    {
        /// <summary>
        /// The profile's form, or, while the profile can't be shown, the pending screen; the
        /// reason it can't be shown does not fail the page.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>> Invoke(ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment)
        {
            // The inner reader reports errors with object in both callback positions, unlike the
            // TError this closure returns.
            Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>> written = reader.Reader.Invoke(environment);
            // Every inner error, whatever its kind, becomes WhenPending with a new WhenPending
            // view and the error value is dropped; an Ok already holds either the form or an
            // ErrorView and is kept as is.
            FSharpResult<Identified<Key, OkView>, ErrorView> result = written.Value.IsOk
                ? written.Value.ResultValue
                : FSharpResult<Identified<Key, OkView>, ErrorView>.NewError(ErrorView.NewWhenPending(new GarteNex.Mobile.App.WhenPending.View()));
            // The outer result is always Ok, so this step never fails the page and never produces
            // a TError; the inner reader's output is kept.
            return new Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>>(FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>.NewOk(result), written.Output);
        }
    }

    internal sealed partial class ViewBindFunc<TVersionSupplier, TMachineId, TCodeShare, TPageOutput, TFirstAppOutput, TSecondAppOutput, TError>
    {
        /// <summary>
        /// ma and mb yield only Unit, and mc yields the content result that the page wraps.
        /// </summary>
        [DebuggerNonUserCode]
        internal ViewBindFunc(Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>, Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>>> ma, Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>, Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<Unit, TError>>> mb, Reader<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>, Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<FSharpResult<Identified<Key, OkView>, ErrorView>, TError>>> mc)
        {
            this.ma = ma;
            this.mb = mb;
            this.mc = mc;
        }

        /// <summary>
        /// Runs the tab, the title and the content on the same environment and makes the page
        /// of the content.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<View, TError>> Invoke(ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare> environment)
        {
            ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
            // Nesting the merges makes the Ok value the shape (Unit, (Unit, content)), which the
            // Map below unpacks.
            var parts = builder.MergeSources(
                new ViewInfo<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>, ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, TError, Unit>(ma),
                builder.MergeSources(
                    new ViewInfo<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>, ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, TError, Unit>(mb),
                    new ViewInfo<ViewEnvironment<State, TVersionSupplier, AuthenticatedIdentity, TMachineId, TCodeShare>, ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, TError, FSharpResult<Identified<Key, OkView>, ErrorView>>(mc)));
            var written = parts.ViewInfo.Reader.Invoke(environment);
            // values.Item2.Item2 is mc's content; a merge error passes through Map unchanged, and
            // the merged output is returned as written.
            return new Writer<ViewOutput<EntityTarget, TPageOutput, AppViewOutputValue<TFirstAppOutput, TSecondAppOutput>>, FSharpResult<View, TError>>(
                ResultModule.Map(FSharpFunc<ValueTuple<Unit, ValueTuple<Unit, FSharpResult<Identified<Key, OkView>, ErrorView>>>, View>.FromConverter(values => View.NewView(values.Item2.Item2)), written.Value),
                written.Output);
        }
    }
}
