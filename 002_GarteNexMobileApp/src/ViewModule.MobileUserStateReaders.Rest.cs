/*
 * Readers that produce the versioned mobile user state with a GeorgianAddress. SequencedViewReader
 * hands its two readers, ma and mb, to SequenceReaders together with a single environment, so both
 * steps run against identical inputs. AddressEntityOutput starts from entity info that has already
 * been loaded rather than reading it from the environment. It lifts that info into a constant
 * reader that writes nothing, and EntityViewInfo.anySuccess then chooses between the last value,
 * Failed and Absent. Any output this step produces therefore comes from anySuccess, not from the
 * lifted reader.
 */
using System;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using GarteNex.Shared;
using Microsoft.FSharp.Core;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class SequencedViewReader<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput>
        {
            /// <summary>
            /// Both readers get the same environment argument, so neither can observe a different
            /// state, location or time from the other.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment) =>
                SequenceReaders(ma, mb, environment);
        }

        /// <summary>
        /// The user of the entity info (EntityViewInfo.anySuccess): the last value, with the
        /// connectivity flag raised when an error is not older than it; else Failed, or Absent when
        /// nothing is loaded yet.
        /// </summary>
        internal sealed partial class AddressEntityOutput<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput>
        {
            /// <summary>
            /// The lambda ignores its environment argument (_), so the result depends only on the
            /// entityInfo passed in. Its output is Monoid.Empty, so nothing is written before
            /// anySuccess runs. The environment used in the final Invoke is the object's field, not
            /// a parameter of this method; it is only what the anySuccess reader is run against.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> Invoke(EntityInfo<string, Versioned<Int64Version, State<GeorgianAddress>>> entityInfo) =>
                EntityViewInfo.anySuccess(new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>, EntityInfo<string, Versioned<Int64Version, State<GeorgianAddress>>>>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>(
                        FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>.FromConverter(_ =>
                            new(FSharpResult<EntityInfo<string, Versioned<Int64Version, State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>.NewOk(entityInfo), Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>>())))))
                    .ViewInfo.Reader.Invoke(environment);
        }
    }
}
