/*
 * Builds an entity view step from two readers run in sequence over one view environment, joining
 * their outputs and passing on the first error.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static partial class IStoredEntityTarget
{
    internal sealed partial class EntityViewFunc<StoredEntityTarget, TKey, TEnv, TEntityTarget, TEntity, TEntityState,
        TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>
    {
        /// <summary>
        /// Records the entity target first, then reads the state and looks the key up in it. An
        /// error of either step ends the run with the output written so far.
        /// </summary>
        public override Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<EntityInfo<TEntity, TEntityState>, TError>> Invoke(
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence> environment)
        {
            // The first reader yields only success or an error. On error the second reader never
            // runs, so its output is absent from the returned writer.
            var told = UnitReader.Reader.Invoke(environment);
            if (told.Value.IsError)
            {
                return new Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<EntityInfo<TEntity, TEntityState>, TError>>(
                    FSharpResult<EntityInfo<TEntity, TEntityState>, TError>.NewError(told.Value.ErrorValue), told.Output);
            }
            var read = ValueReader.Reader.Invoke(environment);
            // Outputs are appended with the first reader's output first. This holds even when the
            // second reader fails, so its output is kept alongside the error.
            var output = ViewOutput<TAction, TPersistenceAction, TChanges>.Append(told.Output, read.Output);
            // On success the read value is paired with the key field through the static
            // EntityInfo__ member of the target type parameter.
            var value = read.Value.IsError
                ? FSharpResult<EntityInfo<TEntity, TEntityState>, TError>.NewError(read.Value.ErrorValue)
                : FSharpResult<EntityInfo<TEntity, TEntityState>, TError>.NewOk(StoredEntityTarget.EntityInfo__(key, read.Value.ResultValue));
            return new Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<EntityInfo<TEntity, TEntityState>, TError>>(value, output);
        }
    }
}
