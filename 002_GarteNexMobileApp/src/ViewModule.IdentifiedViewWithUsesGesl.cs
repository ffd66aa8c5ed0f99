/*
 * Closure objects for building views, each an F# function that takes the app view environment.
 * WithUsesGesl rebuilds the environment with a flag taken from the user's address state and passes
 * it to the page reader it wraps. The smaller helpers read the location from the environment, lift
 * a location reader into a writer with an Ok result and empty output, and wrap an action in a
 * value option. IdentifiedView and OptionalAction hold their captured values as public fields.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

using PageWriter = Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>;
using BodyReader = Reader<AppEnvironment, Writer<AppOutput, FSharpResult<System.ValueTuple<Body.View, AppOutput>, AppViewError>>>;
using PageReader = Reader<AppEnvironment, Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>>;
using ActionReader = Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Actions.View, AppViewError>>>;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class IdentifiedView : FSharpFunc<AppEnvironment, PageWriter>
    {
        /// <summary>
        /// Identity, builder and body reader captured when the closure is created; the constructor
        /// stores them as given.
        /// </summary>
        public AuthenticatedIdentity identity;
        public ViewInfo.Builder builder;
        public BodyReader reader;

        internal IdentifiedView(AuthenticatedIdentity identity, ViewInfo.Builder builder, BodyReader reader)
        {
            this.identity = identity;
            this.builder = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed class WithUsesGesl : FSharpFunc<AppEnvironment, PageWriter>
    {
        public State<GeorgianAddress> pMobileUserState;
        public PageReader reader;

        internal WithUsesGesl(State<GeorgianAddress> pMobileUserState, PageReader reader)
        {
            this.pMobileUserState = pMobileUserState;
            this.reader = reader;
        }

        /// <summary>
        /// Runs the wrapped page reader on a copy of the environment that differs only in the flag
        /// slot of its value.
        /// </summary>
        public override PageWriter Invoke(AppEnvironment environment)
        {
            var h = reader.Reader;
            var state = environment.State;
            var location = environment.Location;
            var identity = environment.Identity;
            var now = environment.Now;
            var value = environment.Value;

            var usesGesl = pMobileUserState.UsesGesl;
            // A zero tag gives false, and the short-circuit means the inner Item is not read in
            // that case. For example, a nonzero tag whose inner Item is true gives true, and a
            // nonzero tag with false gives false.
            var usesGeslValue = usesGesl.Tag != 0 && usesGesl.Item.Item;

            // State, location, identity, time and the other value fields (ctv, ctx, cty) pass
            // through unchanged. The inner reader therefore sees the caller's environment with the
            // flag added, and its writer result is returned as is.
            return h.Invoke(new AppEnvironment(state, location, identity, now, new AppViewEnvironmentValue<Unit>(value.ctv, usesGeslValue, value.ctx, value.cty)));
        }
    }

    [Serializable]
    internal sealed class EnvironmentLocationForIdentifiedView : FSharpFunc<AppEnvironment, Location>
    {
        /// <summary>
        /// Holds no state, so this one shared instance can be reused.
        /// </summary>
        internal static readonly EnvironmentLocationForIdentifiedView Instance = new EnvironmentLocationForIdentifiedView();

        internal EnvironmentLocationForIdentifiedView()
        {
        }

        public override Location Invoke(AppEnvironment viewEnvironment)
        {
            return viewEnvironment.Location;
        }
    }

    [Serializable]
    internal sealed class ReturnLocationForIdentifiedView : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<Location, AppViewError>>>
    {
        public Reader<AppEnvironment, Location> ma;

        internal ReturnLocationForIdentifiedView(Reader<AppEnvironment, Location> ma)
        {
            this.ma = ma;
        }

        public override Writer<AppOutput, FSharpResult<Location, AppViewError>> Invoke(AppEnvironment environment)
        {
            // Evaluates the captured reader on the same environment, so the returned location
            // depends only on what that reader does with it.
            var location = ma.Reader.Invoke(environment);
            // The result is always Ok, and the output is the monoid's empty value. When this
            // writer is combined with others, it adds no output of its own.
            return new Writer<AppOutput, FSharpResult<Location, AppViewError>>(FSharpResult<Location, AppViewError>.NewOk(location), Monoid.Empty<AppOutput>());
        }
    }

    [Serializable]
    internal sealed class SomeAction : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>>
    {
        internal static readonly SomeAction Instance = new SomeAction();

        internal SomeAction()
        {
        }

        public override FSharpValueOption<Actions.View> Invoke(Actions.View item)
        {
            // Every item is wrapped in ValueSome; this function never yields ValueNone.
            return FSharpValueOption<Actions.View>.NewValueSome(item);
        }
    }

    [Serializable]
    internal sealed partial class OptionalAction
    {
        /// <summary>
        /// Action reader captured when the closure is created, stored as given.
        /// </summary>
        public ActionReader ma;

        internal OptionalAction(ActionReader ma)
        {
            this.ma = ma;
        }
    }
}
