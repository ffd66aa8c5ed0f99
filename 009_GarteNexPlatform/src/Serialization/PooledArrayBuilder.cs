/*
 * A growable list whose storage is rented from ArrayPool<T>.Shared. When the rented array is full,
 * a larger one is rented, the filled part is copied over, and the old array is returned to the
 * pool cleared. All reads cover only the first Count slots, and Remove, Insert, RemoveAt and the
 * indexer setter throw. Dispose hands the current array back, so views taken from Array, Span or
 * AsArraySegment must not be used after a resize or Dispose.
 */
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteNex.Platform.Serialization
{
#pragma warning disable CS8767

    /// <summary>
    /// One building section backed by a pool
    /// </summary>
    public sealed class PooledArrayBuilder<T> :
        IList<T>, IReadOnlyList<T>, IDisposable
    {
        /// <summary>
        /// The rented array is often longer than requested. capacity caches its real length,
        /// position is Count, and slots from position on hold nothing of the list.
        /// </summary>
        T[] array;
        int capacity;
        int position;

        public PooledArrayBuilder()
        {
            // Rent(4) gives at least four slots, so capacity is read back from the array rather
            // than assumed.
            this.array = ArrayPool<T>.Shared.Rent(4);
            this.capacity = this.array.Length;
            this.position = 0;
        }

        public T[] Array => this.array;

        public ReadOnlySpan<T> Span => this.array.AsSpan(..this.position);

        public int Count => this.position;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Add(T item)
        {
            if (this.position < this.capacity)
            {
                this.array.AsSpan()[this.position] = item;
                this.position++;
            }
            else
            {
                this.AddWithResize(item);
            }
        }

        /// <summary>
        /// This is reached only when position equals capacity, so the whole old array is copied.
        /// For example, a full capacity of 4 becomes a rented array of at least 8, the item lands
        /// at index 4, and Count becomes 5.
        /// </summary>
        private void AddWithResize(T item)
        {
            var newCapacity = this.capacity << 1;
            var newArray = ArrayPool<T>.Shared.Rent(newCapacity);
            Span<T> newSpan;
            try
            {
                newSpan = newArray.AsSpan();
                this.array.AsSpan().CopyTo(newSpan);
                newSpan[this.position] = item;
            }
            catch
            {
                // If the copy or the write throws, the new array goes back to the pool and the
                // builder keeps its old array and count.
                ArrayPool<T>.Shared.Return(newArray, true);
                throw;
            }
            var oldArray = this.array;
            this.array = newArray;
            this.capacity = newSpan.Length;
            this.position += 1;
            // The old array is returned last, cleared so the pool keeps no references to the
            // items.
            ArrayPool<T>.Shared.Return(oldArray, true);
        }

        public void AddSpan(ReadOnlySpan<T> spanToAdd)
        {
            int newPosition = this.position + spanToAdd.Length;
            if (newPosition > this.capacity)
                this.AddSpanWithResize(spanToAdd, newPosition);
            else
            {
                spanToAdd.CopyTo(this.array.AsSpan(this.position..));
                this.position = newPosition;
            }
        }

        private void AddSpanWithResize(ReadOnlySpan<T> spanToAdd, int newPosition)
        {
            // Capacity doubles until the total fits. For example, capacity 4 with Count 3 and a
            // 10-item span needs 13, so it tries 8, then rents 16.
            var newCapacity = this.capacity << 1;
            while (newPosition > newCapacity) newCapacity <<= 1;
            var newArray = ArrayPool<T>.Shared.Rent(newCapacity);
            Span<T> newSpan;
            try
            {
                newSpan = newArray.AsSpan();
                this.array.AsSpan(..this.position).CopyTo(newSpan);
                spanToAdd.CopyTo(newSpan[this.position..]);
            }
            catch
            {
                ArrayPool<T>.Shared.Return(newArray, true);
                throw;
            }
            ArrayPool<T>.Shared.Return(this.array, true);
            this.array = newArray;
            this.capacity = newSpan.Length;
            this.position = newPosition;
        }

        /// <summary>
        /// Arrays take the span path. Other collections are sized by their Count and filled by
        /// their own CopyTo at the current position.
        /// </summary>
        public void AddCollection<TCollection>(TCollection collectionToAdd) where TCollection : notnull, ICollection<T>
        {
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
                this.array.AsSpan(..this.position).CopyTo(newSpan);
                collectionToAdd.CopyTo(newArray, this.position);
            }
            catch
            {
                ArrayPool<T>.Shared.Return(newArray, true);
                throw;
            }
            ArrayPool<T>.Shared.Return(this.array, true);
            this.array = newArray;
            this.capacity = newSpan.Length;
            this.position = newPosition;
        }

        /// <summary>
        /// Collections get the bulk copy path; any other sequence is appended item by item, growing
        /// as needed.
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

        public ArraySegment<T> AsArraySegment() => new(this.array, 0, this.position);

        /// <summary>
        /// foreach binds to this struct enumerator, which captures the array and Count at the call,
        /// so items added during the loop are not seen.
        /// </summary>
        public PooledArraySpanBuilder<T>.Enumerator GetEnumerator() => new(this.array, this.position);
        IEnumerator IEnumerable.GetEnumerator()
        {
            var array = this.array;
            var length = this.position;
            for (var i = 0; i < length; i++)
                yield return array[i];
        }
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            var array = this.array;
            var length = this.position;
            for (var i = 0; i < length; i++)
                yield return array[i];
        }

        public bool IsReadOnly => false;
        public void Clear()
        {
            // Clears only the used slots, keeping the rented array and its capacity for reuse.
            System.Array.Clear(this.array, 0, this.position);
            this.position = 0;
        }

        public bool Contains(T item)
        {
            var comparer = EqualityComparer<T>.Default;
            foreach (var a in this.Span)
                if (comparer.Equals(item, a)) return true;
            return false;
        }

        /// <summary>
        /// Throws if array has fewer than Count slots from arrayIndex on.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
            => this.Span.CopyTo(array.AsSpan(arrayIndex..));

        public bool Remove(T item) => throw new NotSupportedException();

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
        /// Bounds come from Span, so an index at or past Count throws even though the rented array
        /// is longer.
        /// </summary>
        public T this[int index] { get => this.Span[index]; set => throw new NotSupportedException(); }

        /// <summary>
        /// The fields keep pointing at the returned array, so the builder must not be used after
        /// this.
        /// </summary>
        public void Dispose() => ArrayPool<T>.Shared.Return(this.array, true);
    }
#pragma warning restore CS8767
}
