/*
 * A stack-only counterpart of PooledArrayBuilder that keeps a Span over the rented array and
 * writes through it. Growth and Dispose follow the same rent, copy and return-cleared steps.
 * Copying the struct copies its fields, so a copy that grows returns an array the original still
 * uses; pass it by ref. AsCollection exposes the contents as a heap-storable read-only IList, and
 * the nested Enumerator also serves PooledArrayBuilder and Collection.
 */
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteNex.Platform.Serialization
{
    /// <summary>
    /// One building section backed by a pool
    /// </summary>
    public ref struct PooledArraySpanBuilder<T>
    {
        /// <summary>
        /// array, span, capacity and position are updated together on every resize, and span always
        /// views the whole of array.
        /// </summary>
        T[] array;
        Span<T> span;
        int capacity;
        int position;

        /// <summary>
        /// This is a parameterless struct constructor; default(PooledArraySpanBuilder&lt;T&gt;)
        /// skips it and leaves array null.
        /// </summary>
        public PooledArraySpanBuilder()
        {
            this.array = ArrayPool<T>.Shared.Rent(4);
            this.span = this.array.AsSpan();
            this.capacity = this.span.Length;
            this.position = 0;
        }

        /// <summary>
        /// readonly members change no fields, so they can run on a readonly instance without a
        /// defensive copy.
        /// </summary>
        public readonly T[] Array => this.array;

        public readonly ReadOnlySpan<T> Span => this.span[..this.position];

        public readonly int Count => this.position;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Add(T item)
        {
            if (this.position < this.capacity)
            {
                this.span[this.position] = item;
                this.position++;
            }
            else
            {
                this.AddWithResize(item);
            }
        }
        private void AddWithResize(T item)
        {
            // This is reached only when the array is full. For example, capacity 4 with Count 4
            // rents at least 8, copies all 4 items, puts the new item at index 4, and sets Count
            // to 5.
            var newCapacity = this.capacity << 1;
            var newArray = ArrayPool<T>.Shared.Rent(newCapacity);
            Span<T> newSpan;
            try
            {
                newSpan = newArray.AsSpan();
                this.span.CopyTo(newSpan);
                newSpan[this.position] = item;
            }
            catch
            {
                // On a throw, the new array is returned and array, span and count are left
                // untouched.
                ArrayPool<T>.Shared.Return(newArray, true);
                throw;
            }
            var oldArray = this.array;
            this.array = newArray;
            this.span = newSpan;
            this.capacity = newSpan.Length;
            this.position += 1;
            // The old array goes back to the pool only after the fields point at the new one.
            ArrayPool<T>.Shared.Return(oldArray, true);
        }

        public void AddSpan(ReadOnlySpan<T> spanToAdd)
        {
            int newPosition = this.position + spanToAdd.Length;
            if (newPosition > this.capacity)
                this.AddSpanWithResize(spanToAdd, newPosition);
            else
            {
                spanToAdd.CopyTo(this.span[this.position..]);
                this.position = newPosition;
            }
        }

        private void AddSpanWithResize(ReadOnlySpan<T> spanToAdd, int newPosition)
        {
            // Capacity doubles until the total fits. For example, Count 3 with capacity 4 and 6
            // new items needs 9, so it tries 8, then rents 16.
            var newCapacity = this.capacity << 1;
            while (newPosition > newCapacity) newCapacity <<= 1;
            var newArray = ArrayPool<T>.Shared.Rent(newCapacity);
            Span<T> newSpan;
            try
            {
                newSpan = newArray.AsSpan();
                this.span.Slice(0, this.position).CopyTo(newSpan);
                spanToAdd.CopyTo(newSpan[this.position..]);
            }
            catch
            {
                ArrayPool<T>.Shared.Return(newArray, true);
                throw;
            }
            ArrayPool<T>.Shared.Return(this.array, true);
            this.array = newArray;
            this.span = newSpan;
            this.capacity = newSpan.Length;
            this.position = newPosition;
        }

        public void AddCollection<TCollection>(TCollection collectionToAdd) where TCollection : notnull, ICollection<T>
        {
            // Arrays take the span path. Other collections are sized by Count and copied into
            // array, which span views, so the two stay in step.
            if (collectionToAdd is T[] tmpArray)
            {
                this.AddSpan(tmpArray);
                return;
            }
            var newPosition = this.position + collectionToAdd.Count;
            if (newPosition > this.capacity)
                this.AddCollectionWithResize(collectionToAdd, newPosition);
            else
            {
                collectionToAdd.CopyTo(this.array, this.position);
                this.position = newPosition;
            }
        }

        private void AddCollectionWithResize<TCollection>(TCollection collectionToAdd, int newPosition) where TCollection : ICollection<T>
        {
            var newCapacity = this.capacity << 1;
            while (newPosition > newCapacity) newCapacity <<= 1;
            var newArray = ArrayPool<T>.Shared.Rent(newCapacity);
            Span<T> newSpan;
            try
            {
                newSpan = newArray.AsSpan();
                this.span.Slice(0, this.position).CopyTo(newSpan);
                // CopyTo needs an array, so it writes into newArray, which newSpan views.
                collectionToAdd.CopyTo(newArray, this.position);
            }
            catch
            {
                ArrayPool<T>.Shared.Return(newArray, true);
                throw;
            }
            ArrayPool<T>.Shared.Return(this.array, true);
            this.array = newArray;
            this.span = newSpan;
            this.capacity = newSpan.Length;
            this.position = newPosition;
        }

        /// <summary>
        /// Sequences that are not collections are appended one Add at a time.
        /// </summary>
        public void AddRange<TEnumerable>(TEnumerable enumerableToAdd) where TEnumerable : notnull, IEnumerable<T>
        {
            if (enumerableToAdd is ICollection<T> collection)
            {
                this.AddCollection(collection);
                return;
            }
            foreach (var e in enumerableToAdd)
                this.Add(e);
        }

        public readonly ArraySegment<T> AsArraySegment() => new(this.array, 0, this.position);

        /// <summary>
        /// The view shares the current array without copying, so it must not be read after the
        /// builder grows or is disposed.
        /// </summary>
        public readonly Collection AsCollection() => new(this.array, this.position);

        /// <summary>
        /// Enumerates the first Count items of the cached span, not the full rented length.
        /// </summary>
        public readonly RefEnumerator GetEnumerator() => new(this.span[..this.position]);

        /// <summary>
        /// The method is readonly because it only returns the array. The fields still refer to that
        /// array afterwards, so the builder must not be used again.
        /// </summary>
        public readonly void Dispose() => ArrayPool<T>.Shared.Return(this.array, true);

        /// <summary>
        /// Index starts at -1 and MoveNext pre-increments. For length 2, MoveNext returns true at 0
        /// and at 1, and false at 2.
        /// </summary>
        public ref struct RefEnumerator
        {
            readonly Span<T> span;
            readonly int length;
            int index;

            public RefEnumerator(Span<T> span)
            {
                this.index = -1;
                this.span = span;
                this.length = span.Length;
            }

            public bool MoveNext() => (++this.index) < this.length;

            /// <summary>
            /// Reading before the first MoveNext indexes -1 and throws.
            /// </summary>
            public readonly T Current => this.span[this.index];
        }

        /// <summary>
        /// A heap-storable enumerator over the first length slots of an array, used by foreach on
        /// PooledArrayBuilder and on Collection.
        /// </summary>
        public struct Enumerator
        {
            readonly T[] array;
            readonly int length;
            int index;

            public Enumerator(T[] array, int length)
            {
                this.index = -1;
                this.array = array;
                this.length = length;
            }

            public bool MoveNext() => (++this.index) < this.length;

            /// <summary>
            /// It indexes the array directly, so only MoveNext keeps reads below length.
            /// </summary>
            public readonly T Current => this.array[this.index];
        }

        /// <summary>
        /// A read-only list view over the first length slots of a pooled array; every member that
        /// would change the list throws NotSupportedException.
        /// </summary>
        public sealed class Collection : IList<T>, IReadOnlyList<T>
        {
            readonly T[] array;
            readonly int length;

            /// <summary>
            /// The constructor is internal, so instances come from AsCollection.
            /// </summary>
            internal Collection(T[] array, int length)
            {
                this.array = array;
                this.length = length;
            }

            public int Count => this.length;

            public bool IsReadOnly => true;

            public ReadOnlySpan<T> Span => this.array.AsSpan(..this.length);

            public PooledArraySpanBuilder<T>.Enumerator GetEnumerator() => new(this.array, this.length);
            IEnumerator<T> IEnumerable<T>.GetEnumerator()
            {
                var array = this.array;
                var length = this.length;
                for (var i = 0; i < length; i++)
                    yield return array[i];
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                var array = this.array;
                var length = this.length;
                for (var i = 0; i < length; i++)
                    yield return array[i];
            }

            public void Add(T item) => throw new NotSupportedException();
            public void Clear() => throw new NotSupportedException();

            /// <summary>
            /// A linear scan with the default equality comparer over the first length items.
            /// </summary>
            public bool Contains(T item)
            {
                var comparer = EqualityComparer<T>.Default;
                foreach (var a in this.Span)
                    if (comparer.Equals(item, a)) return true;
                return false;
            }

            /// <summary>
            /// Throws if array lacks Count slots from arrayIndex on.
            /// </summary>
            public void CopyTo(T[] array, int arrayIndex)
                => this.Span.CopyTo(array.AsSpan(arrayIndex..));

            public bool Remove(T item) => throw new NotSupportedException();

            /// <summary>
            /// Returns the first matching index, or -1 if none of the first length items match.
            /// </summary>
            public int IndexOf(T item)
            {
                var comparer = EqualityComparer<T>.Default;
                var position = 0;
                foreach (var a in this.Span)
                {
                    if (comparer.Equals(item, a)) return position;
                    position++;
                }
                return -1;
            }

            public void Insert(int index, T item) => throw new NotSupportedException();

            public void RemoveAt(int index) => throw new NotSupportedException();

            /// <summary>
            /// Bounds come from Span, so an index at or past Count throws.
            /// </summary>
            public T this[int index] { get => this.Span[index]; set => throw new NotSupportedException(); }
        }
    }
}
