/*
 * Stores a sequence with at least one element as a separate head plus an immutable tail, and
 * enumerates head then tail through a struct enumerator or interface iterators.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace GarteNex.Platform.Serialization;

public readonly record struct NonEmptyArray<T>(T Head, ImmutableArray<T> Tail) : IEnumerable<T>
{
    /// <summary>
    /// The head always counts, so an empty tail gives a length of 1.
    /// </summary>
    public int Length => this.Tail.Length + 1;

    // Enumerators are usually mutable, so 'in' is pointless here
    public Enumerator GetEnumerator() => new(this);

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        yield return this.Head;
        foreach (var tail in this.Tail) yield return tail;
    }

    IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<T>) this).GetEnumerator();

    public struct Enumerator
    {
        private readonly NonEmptyArray<T> parent;
        private int index;

        public Enumerator(NonEmptyArray<T> parent)
        {
            // The first MoveNext raises -2 to -1, which Current maps to Head; later calls index
            // Tail from 0.
            this.index = -2;
            this.parent = parent;
        }

        public bool MoveNext() => ++this.index < this.parent.Tail.Length;

        public readonly T Current
        {
            get
            {
                return index == -1
                    ? this.parent.Head
                    : this.parent.Tail[this.index];
            }
        }
    }
}
