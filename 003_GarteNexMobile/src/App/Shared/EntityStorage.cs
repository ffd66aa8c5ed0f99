/*
 * Keeps one StoredEntities value as JSON text in the platform preferences store, under the key
 * "StoredEntities", and guards every read and write with one lock per instance. Get and Put read
 * or replace the whole value. Puts does a read-modify-write under that same lock, so two updates
 * through one instance cannot overwrite each other's changes. Missing text, blank text, or a
 * failed read or parse all yield StoredEntities.Empty.
 */
using GarteNex.Platform.Serialization;
using System;
using System.Text.Json;

using Microsoft.Maui.Storage;

namespace GarteNex.Mobile.App.Shared
{
    internal sealed class EntityStorage
    {
        public StoredEntities Get()
        {
            lock (gate)
            { 
                return this.GetCore();
            }
        }
        public void Put(StoredEntities storedEntities) 
        {
            lock (gate) 
            {
                this.PutCore(storedEntities);
            }
        }
        /// <summary>
        /// The update function runs inside the lock, so it should stay short and must not call back
        /// into this instance. Whatever it returns replaces the stored value.
        /// </summary>
        public void Puts<TArg>(TArg arg, Func<TArg, StoredEntities, StoredEntities> updateFunc)
        {
            lock (gate)
            {
                var current = GetCore();
                var updated = updateFunc(arg, current);
                PutCore(updated);
            }
        }
        private StoredEntities GetCore() 
        {
            try
            {
                var text = this.preferences.Get(nameof(StoredEntities), string.Empty);
                // Nothing has been stored yet, or the stored text is blank.
                if (string.IsNullOrWhiteSpace(text))
                {
                    return StoredEntities.Empty;
                }
                else
                {
                    return System.Text.Json.JsonSerializer.Deserialize<StoredEntities>(text, JsonHelper.Options);
                }
            }
            catch
            {
                // Bad or unreadable data is treated as an empty store; it is not raised to the
                // caller.
                return StoredEntities.Empty;
            }
        }
        private void PutCore(StoredEntities storedEntities) 
        {             
            var text = System.Text.Json.JsonSerializer.Serialize(storedEntities, JsonHelper.Options);
            this.preferences.Set(nameof(StoredEntities), text);
        }
        private readonly IPreferences preferences = Preferences.Default;
        private readonly object gate = new();
    }
}
