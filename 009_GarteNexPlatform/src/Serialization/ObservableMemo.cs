/*
 * Caches one shared observable per key. The indexer returns FillsObservable.Defer over a lookup
 * that takes the cached entry or builds it through Factory. Factory wraps the user factory's
 * stream in Observable.Using around a FactoryState, hands that to the hot selector, and caches the
 * result. When a subscription through the state ends, its Dispose removes the entry only if the
 * dictionary still holds that exact observable, so the next lookup builds a fresh one.
 */
using Fills;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;

namespace GarteNex.Platform.Serialization
{
    public sealed class ObservableMemo<TArg, TKey, TElement>
        : IKeyLookup<TKey, IObservable<TElement>>,
          IKeyRefLookup<TKey, IObservable<TElement>>,
          IArgRef<TArg>
    {
        private readonly ConcurrentDictionary<TKey, IObservable<TElement>> dictionary;
        private readonly TArg arg;
        private readonly Func<TArg, TKey, IObservable<TElement>> factory;
        private readonly Func<TArg, TKey, IObservable<TElement>, IObservable<TElement>> hotSelector;

        public ObservableMemo(TArg arg, Func<TArg, TKey, IObservable<TElement>> factory, Func<TArg, TKey, IObservable<TElement>, IObservable<TElement>> hotSelector)
        {
            this.dictionary = new();
            this.arg = arg;
            this.factory = factory;
            this.hotSelector = hotSelector;
        }

        /// <summary>
        /// Behaves like the by-value constructor; the in argument is still copied into the arg
        /// field.
        /// </summary>
        public ObservableMemo(in TArg arg, Func<TArg, TKey, IObservable<TElement>> factory, Func<TArg, TKey, IObservable<TElement>, IObservable<TElement>> hotSelector)
        {
            this.dictionary = new();
            this.arg = arg;
            this.factory = factory;
            this.hotSelector = hotSelector;
        }

        public TArg Arg => arg;

        /// <summary>
        /// The lookup lambdas are static and receive the memo and key as tuple or factory state, so
        /// no closure is allocated per read.
        /// </summary>
        public IObservable<TElement> this[TKey key] => FillsObservable.Defer((this, key), static (arg) => arg.Item1.dictionary.GetOrAdd(arg.Item2, static (a, b) => b.Factory(a), arg.Item1));
        public IObservable<TElement> this[in TKey key] => FillsObservable.Defer((this, key), static (arg) => arg.Item1.dictionary.GetOrAdd(arg.Item2, static (a, b) => b.Factory(a), arg.Item1));

        private IObservable<TElement> Factory(TKey key)
        {
            // Constructing the state calls the user factory at once. Under a GetOrAdd race, more
            // than one Factory call can run for a key while only one result is stored.
            var state = new FactoryState(this, key);
            // Using calls state.Use on each subscription and subscribes to whichever stream
            // InnerObservableOf picks. It disposes the state when that subscription ends.
            var result = this.hotSelector(arg, key, Observable.Using(() => state.Use(), FactoryState.InnerObservableOf));
            // Dispose needs this exact reference so it removes only its own entry.
            state.Observable = result; // recursive closing.
            return result;
        }

        private sealed class FactoryState : IDisposable
        {
            readonly ObservableMemo<TArg, TKey, TElement> parent;
            readonly TKey key;
            readonly IObservable<TElement> innerObservable;
            /// <summary>
            /// This is an int rather than a bool so Interlocked.Exchange can set it atomically; 0
            /// means nothing has subscribed yet.
            /// </summary>
            int hasSubscribed;
            bool isReconnect;

            public FactoryState(ObservableMemo<TArg, TKey, TElement> parent, TKey key)
            {
                this.parent = parent;
                this.key = key;
                this.innerObservable = parent.factory(parent.arg, key);
                this.hasSubscribed = 0;
            }

            public IObservable<TElement> Observable { get; set; } = null!;

            /// <summary>
            /// The first subscription reads the stream built in the constructor. Later ones go back
            /// through the memo's indexer, which may yield a newly cached entry.
            /// </summary>
            public static readonly Func<FactoryState, IObservable<TElement>> InnerObservableOf = static (a) => a.isReconnect ? a.parent[a.key] : a.innerObservable;

            public FactoryState Use()
            {
                // Each state allows only one subscription to the inner stream; the hot selector
                // must share it, and a later reconnect is routed to the currently cached entry.
                if (Interlocked.Exchange(ref hasSubscribed, 1) == 1) isReconnect = true;
                // Returning itself makes the state the Using resource, so its Dispose runs at the
                // end of each such subscription.
                return this;
            }


            public void Dispose()
            {
                // The pair overload of TryRemove removes the entry only while the key still maps
                // to this Observable, so a newer entry cached under the same key is kept.
                parent.dictionary.TryRemove(new KeyValuePair<TKey, IObservable<TElement>>(key, Observable));
            }
        }
    }

    public static class ObservableMemo
    {
        public static ObservableMemo<TArg, TKey, TValue> Create<TArg, TKey, TValue>(TArg arg, Func<TArg, TKey, IObservable<TValue>> factory, Func<TArg, TKey, IObservable<TValue>, IObservable<TValue>> hotSelector) => new ObservableMemo<TArg, TKey, TValue>(arg, factory, hotSelector);

        public static ObservableMemo<TArg, TKey, TValue> Create<TArg, TKey, TValue>(in TArg arg, Func<TArg, TKey, IObservable<TValue>> factory, Func<TArg, TKey, IObservable<TValue>, IObservable<TValue>> hotSelector) => new ObservableMemo<TArg, TKey, TValue>(in arg, factory, hotSelector);

        /// <summary>
        /// The hint arguments are never read; they only take part in overload resolution and
        /// generic type inference.
        /// </summary>
        public static ObservableMemo<TArg, TKey, TValue> Create<TArg, TKey, TValue>(TArg arg, Func<TArg, TKey, IObservable<TValue>> factory, Func<TArg, TKey, IObservable<TValue>, IObservable<TValue>> hotSelector, Hint<TKey> keyHint) => new ObservableMemo<TArg, TKey, TValue>(arg, factory, hotSelector);

        public static ObservableMemo<TArg, TKey, TValue> Create<TArg, TKey, TValue>(in TArg arg, Func<TArg, TKey, IObservable<TValue>> factory, Func<TArg, TKey, IObservable<TValue>, IObservable<TValue>> hotSelector, Hint<TKey> keyHint) => new ObservableMemo<TArg, TKey, TValue>(in arg, factory, hotSelector);

        public static ObservableMemo<TArg, TKey, TValue> Create<TArg, TKey, TValue>(TArg arg, Func<TArg, TKey, IObservable<TValue>> factory, Func<TArg, TKey, IObservable<TValue>, IObservable<TValue>> hotSelector, Hint<TKey> keyHint, Hint<TValue> valueHint) => new ObservableMemo<TArg, TKey, TValue>(arg, factory, hotSelector);

        public static ObservableMemo<TArg, TKey, TValue> Create<TArg, TKey, TValue>(in TArg arg, Func<TArg, TKey, IObservable<TValue>> factory, Func<TArg, TKey, IObservable<TValue>, IObservable<TValue>> hotSelector, Hint<TKey> keyHint, Hint<TValue> valueHint) => new ObservableMemo<TArg, TKey, TValue>(in arg, factory, hotSelector);
    }
}
