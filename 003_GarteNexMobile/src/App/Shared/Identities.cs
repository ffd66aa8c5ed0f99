/*
 * Provides this device's session identity as an observable. The first value comes from the
 * identity saved in preferences, or from a newly generated and saved one when nothing usable is
 * found. Later values come from Reset, which makes and saves a fresh identity and then pushes it.
 * Consecutive equal identities are dropped before the stream is shared.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;

using Fills;
using GarteNex.Mobile.App.Shared.T.MobileUserSession;
using GarteNex.Platform.Serialization;
using Microsoft.Maui.Storage;
using Domain = GarteNex.Shared.MobileUserSession;

namespace GarteNex.Mobile.App.Shared
{
    internal sealed class Identities : MvuApp.IIdentities
    {
        public Identities()
        {
            // Buffer size one keeps a Reset that happens while the initial load is still running.
            // Concat subscribes to changes only after Initial completes, so that identity is still
            // delivered.
            changes = new ReplaySubject<Identity>(1);

            observable = Initial().Concat(changes)
                .DistinctUntilChanged()
                .ShareReplay(1);
        }
        public IDisposable Subscribe(IObserver<Identity> observer) => observable.Subscribe(observer);

        /// <summary>
        /// Only the subject is disposed; subscribers of the shared observable then receive no
        /// further changes.
        /// </summary>
        public void Dispose()
        {
            changes.Dispose();
        }

        public async Task Reset(CancellationToken cancellationToken)
        {
            var identity = await this.ResetCore(cancellationToken).ConfigureAwait(false);
            this.changes.OnNext(identity);
        }
        private Task<Identity> ResetCore(CancellationToken cancellationToken)
        {
            // Every reset builds a brand-new key from a fresh GUID, so earlier identities are
            // never reused.
            var guid = Guid.NewGuid();
            var identity = new Identity(GarteNex.Shared.MobileUserSession.Key.NewKey(guid));
            var text = JsonSerializer.Serialize(identity, JsonHelper.Options);
            preferences.Set(nameof(Identity), text);
            return Task.FromResult(identity);
        }
        private IObservable<Identity> Initial() => Observable.FromAsync(async cancellationToken =>
        {
            string text;
            try
            {
                text = preferences.Get(nameof(Identity), string.Empty);
            }
            catch
            {
                // A failed read leaves text null, which takes the branch below that regenerates
                // the identity.
                text = default;
            }
            try
            {
                Identity? identityOrNull;
                if (text is { } textNotNull)
                {
                    identityOrNull = JsonSerializer.Deserialize<Identity?>(textNotNull, JsonHelper.Options);
                    // Stored JSON that deserializes to null is treated as corrupt and also
                    // triggers a reset.
                    return identityOrNull ?? throw new Exception();
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                // Any read, parse or null failure replaces the stored identity with a new one
                // instead of failing the stream.
                var identity = await ResetCore(cancellationToken).ConfigureAwait(false);
                return identity;
            }
        });

        private readonly IPreferences preferences = Preferences.Default;
        private readonly ReplaySubject<Identity> changes;
        private readonly IObservable<Identity> observable;
    }
}
