/*
 * Turns an entity snapshot and the output gathered so far into a view result for a chat message.
 * When the entity holds a last good state, the inner view returns that state as Ok. Otherwise it
 * joins a step that yields unit, carrying the current output, with a step that yields a
 * NotSupported error. Either inner view is then wrapped with expectedVersion and the incoming
 * output, and it is run at once against environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using FSharpResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>;
using Unit = Microsoft.FSharp.Core.Unit;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>;
using VersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.Actions.Chat.Input
{
    public static partial class ViewModule
    {
        internal sealed partial class EntityInfoHandler<a, b, c, d, e> : FSharpFunc<ValueTuple<EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, d, e>>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>>
        where e : IMonoid<e>
        {
            public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult> Invoke(ValueTuple<EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, d, e>> f)
            {
                // Item1 is the entity snapshot and Item2 is the output gathered so far, and each
                // is read once here before any view is built.
                var output = f.Item2;
                var entity = f.Item1;
                var lastOk = entity.LastOk;
                ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewErr, VersionedState> current;
                // Both branches produce a view over VersionedState, so the version wrapper below
                // handles them the same way.
                if (lastOk.IsSome)
                {
                    // Unwraps the option, then the value it holds, to reach the versioned state.
                    var known = lastOk.Item.Item;
                    // This writer carries empty output, so in this branch the inner view does not
                    // repeat the incoming output.
                    var okWriter = new Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>(FSharpResult.NewOk(known), Monoid.Empty<ViewOutput<EntityTarget, d, e>>());
                    current = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewErr, VersionedState>(
                        new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>>(new ConstantMessageState<a, b, c, d, e>(okWriter)));
                }
                else
                {
                    // F# represents the unit value as null, so null is the unit result here, while
                    // the incoming output passes through unchanged.
                    var unitWriter = new Writer<ViewOutput<EntityTarget, d, e>, Unit>(null, output);
                    // Lifts the unit writer into a Result-typed writer whose error type matches
                    // the failing view's, so the two can be joined below.
                    var passWriter = new Writer<ViewOutput<EntityTarget, d, e>, UnitResult>(UnitResult.NewOk(unitWriter.Value), unitWriter.Output);
                    var pass = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewErr, Unit>(
                        new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, UnitResult>>(new ConstantUnit4<a, b, c, d, e>(passWriter)));

                    var notSupported = ViewErr.NewNotSupported(null);
                    // Like the Ok branch, the failing writer adds no output of its own and carries
                    // only the NotSupported error built with a null payload.
                    var failWriter = new Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>(FSharpResult.NewError(notSupported), Monoid.Empty<ViewOutput<EntityTarget, d, e>>());
                    var fail = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewErr, VersionedState>(
                        new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>>(new ConstantMessageState2<a, b, c, d, e>(failWriter)));

                    // ThenMessageState receives the pass view first and the fail view second, and
                    // the joined view's value type is VersionedState, matching the other branch.
                    current = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewErr, VersionedState>(
                        new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>>(new ThenMessageState<a, b, c, d, e>(pass.ViewInfo, fail.ViewInfo)));
                }

                // Both branches go through this wrapper, which gets expectedVersion and the
                // incoming output whether or not a last good state existed.
                var checkedView = new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewErr, VersionedState>(
                    new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult>>(new VersionedReaderHandler<a, b, c, d, e>(expectedVersion, output, current.ViewInfo)));
                // Running the reader here means Invoke returns a finished writer instead of a
                // deferred view.
                return checkedView.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
