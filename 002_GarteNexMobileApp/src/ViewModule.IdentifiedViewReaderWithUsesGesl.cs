/*
 * Defines function objects that act as steps of a view pipeline, where each step reads a
 * ViewEnvironment (state, location, identity, current time and an app value) and returns a Writer
 * that pairs a Result with accumulated ViewOutput. WithUsesGesl works out a flag from the mobile
 * user's state, rebuilds the environment with that flag and then hands control to an inner reader.
 * LocationReader lifts a plain environment projection into the Writer and Result shape, giving an
 * Ok value and empty output. OptionalView reuses SomeView to turn an ActionView result into an
 * optional one. IdentifiedViewReader and ReturnView hold values captured when the step is built:
 * an identity, a ViewInfo builder and a reader, or an already computed writer.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using ActionView = GarteNex.Mobile.App.Actions.View;
using BodyView = GarteNex.Mobile.App.Body.View;

namespace GarteNex.Mobile.App;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ViewModule
{
    internal sealed partial class IdentifiedViewReader<TErrorA, TErrorB, TErrorC, TValue, TOutputValue, TOutput>
        : FSharpFunc<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Authenticated identity captured when the step is built, kept together with the builder
        /// and the inner reader.
        /// </summary>
        public AuthenticatedIdentity identity;
        public ViewInfo.Builder builder;
        /// <summary>
        /// Inner step whose Ok value pairs the rendered BodyView with a ViewOutput, and whose
        /// failures arrive as a ViewError. This class's declared result wraps an
        /// Identified&lt;AuthenticatedIdentity, OkView&gt; or an ErrorView instead, so the two
        /// result types differ.
        /// </summary>
        public Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<ValueTuple<BodyView, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

        /// <summary>
        /// Stores the three captured values as given, with no checks on them.
        /// </summary>
        internal IdentifiedViewReader(
            AuthenticatedIdentity identity,
            ViewInfo.Builder builder,
            Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                    FSharpResult<ValueTuple<BodyView, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
        {
            this.identity = identity;
            this.builder = builder;
            this.reader = reader;
        }
    }

    internal sealed class WithUsesGesl<TErrorA, TErrorB, TErrorC, TValue, TOutputValue, TOutput>
        : FSharpFunc<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Mobile user state captured at construction. Its UsesGesl option is read each time the
        /// step is invoked, so every call sees this same captured state.
        /// </summary>
        public GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress> pMobileUserState;
        /// <summary>
        /// Inner step that receives the rewritten environment. Its Writer is returned as it is, so
        /// its output and its result, Ok or error, pass straight through.
        /// </summary>
        public Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

        internal WithUsesGesl(
            GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress> pMobileUserState,
            Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                    FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
        {
            this.pMobileUserState = pMobileUserState;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            var usesGeslOption = pMobileUserState.UsesGesl;
            // A missing value counts as false. None gives false, and Some whose inner Item is
            // false gives false; only Some whose inner Item is true gives true.
            bool usesGesl = usesGeslOption.IsSome && usesGeslOption.Item.Item;
            // Only the app value is rebuilt below, so keep the original to copy its tenant, person
            // and role.
            var value = environment.Value;
            // State, location, identity and time are copied unchanged, and the app value keeps its
            // tenant, person and role. The only difference the inner reader sees is the flag
            // computed above, which replaces whatever flag the incoming environment carried.
            return reader.Reader.Invoke(
                new ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>(
                    environment.State,
                    environment.Location,
                    environment.Identity,
                    environment.Now,
                    new AppViewEnvironmentValue<TValue>(value.CurrentTenant, usesGesl, value.CurrentPerson, value.CurrentRole)));
        }
    }

    internal sealed class GetLocation<TValue>
        : FSharpFunc<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Location>
    {
        /// <summary>
        /// Shared instance: the class has no fields, so one object per TValue serves every caller.
        /// </summary>
        internal static readonly GetLocation<TValue> Instance = new GetLocation<TValue>();

        internal GetLocation()
        {
        }

        public override Location Invoke(
            ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> viewEnvironment)
        {
            return viewEnvironment.Location;
        }
    }

    internal sealed class LocationReader<TErrorA, TErrorB, TErrorC, TValue, TOutputValue, TOutput>
        : FSharpFunc<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Plain reader that maps the environment straight to a Location, with no result or output
        /// of its own.
        /// </summary>
        public Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Location> ma;

        internal LocationReader(
            Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Location> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
            FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // Runs the projection once against the same environment this step received.
            Location location = ma.Reader.Invoke(environment);
            // The result is always Ok, because a bare projection has no way to report a ViewError.
            // The output is the monoid's empty value, so this step adds nothing to the ViewOutput.
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(location),
                Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>>());
        }
    }

    internal sealed class SomeView : FSharpFunc<ActionView, FSharpValueOption<ActionView>>
    {
        /// <summary>
        /// Stateless, so one shared instance is enough for every use, including the Map in
        /// OptionalView.
        /// </summary>
        internal static readonly SomeView Instance = new SomeView();

        internal SomeView()
        {
        }

        public override FSharpValueOption<ActionView> Invoke(ActionView item)
        {
            return FSharpValueOption<ActionView>.NewValueSome(item);
        }
    }

    internal sealed class OptionalView<TErrorA, TErrorB, TErrorC, TValue, TOutputValue, TOutput>
        : FSharpFunc<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Inner step whose Ok value is a single required ActionView.
        /// </summary>
        public Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<ActionView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma;

        internal OptionalView(
            Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                    FSharpResult<ActionView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
            FSharpResult<FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // Runs the inner step once; both its result and its output are reused below.
            var writer = ma.Reader.Invoke(environment);
            // ResultModule.Map applies SomeView only to an Ok value, so Ok item becomes Ok
            // (ValueSome item) while an error passes through unchanged. The writer's output is
            // carried over as it is, and this path never produces ValueNone.
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                ResultModule.Map<ActionView, FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(
                    SomeView.Instance, writer.Value),
                writer.Output);
        }
    }

    internal sealed partial class ReturnView<TErrorA, TErrorB, TErrorC, TValue, TOutputValue, TOutput>
        : FSharpFunc<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Writer captured at construction. Its result already has the optional ActionView shape
        /// that OptionalView produces, and it carries its own ViewOutput.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
            FSharpResult<FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

        internal ReturnView(
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>,
                FSharpResult<FSharpValueOption<ActionView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
        {
            this.writer = writer;
        }
    }
}
