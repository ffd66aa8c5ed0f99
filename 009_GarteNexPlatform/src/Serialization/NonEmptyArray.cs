/*
 * Builds a NonEmptyArray from a required head plus a tail; the head-only overload passes
 * ImmutableArray<T>.Empty as the tail.
 */
using System.Collections.Immutable;

namespace GarteNex.Platform.Serialization
{
    public static class NonEmptyArray
    {
        public static NonEmptyArray<T> Create<T>(T head, ImmutableArray<T> tail)
        {
            return new NonEmptyArray<T>(head, tail);
        }

        public static NonEmptyArray<T> Create<T>(T head)
        {
            return new NonEmptyArray<T>(head, ImmutableArray<T>.Empty);
        }
    }
}
