using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

public static partial class Parser
{
    public static partial class Uri
    {
        /// <summary>
        /// What is left of a parsed address: the path's segments, the query's values by key
        /// (ValueNone for values without a key) and the fragment. Location parsers take from it.
        /// </summary>
        public readonly partial struct State
        {
            private const int HashSeed = -1640531527;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> Query
            {
                [DebuggerNonUserCode]
                get => queryMap;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpValueOption<ReadOnlyMemory<char>> Fragment
            {
                [DebuggerNonUserCode]
                get => fragmentValue;
            }

            public State(FSharpList<ReadOnlyMemory<char>> segments, FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> query, FSharpValueOption<ReadOnlyMemory<char>> fragment)
            {
                segmentList = segments;
                queryMap = query;
                fragmentValue = fragment;
            }

            /// <summary>
            /// No segments, no query values and no fragment.
            /// </summary>
            public static State Empty => new State(FSharpList<ReadOnlyMemory<char>>.Empty, MapModule.Empty<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>>(), FSharpValueOption<ReadOnlyMemory<char>>.ValueNone);

            /// <summary>
            /// The segments of m1 and then those of m2; under a key, the values of m1 and then those
            /// of m2; the fragment of m1, or of m2 when m1 has none.
            /// </summary>
            public static State Append(State m1, State m2)
            {
                FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> query = m1.queryMap;
                foreach (var entry in m2.queryMap)
                {
                    query = MapModule.Add(entry.Key, query.TryGetValue(entry.Key, out FSharpList<ReadOnlyMemory<char>> values) ? ListModule.Append(values, entry.Value) : entry.Value, query);
                }

                return new State(ListModule.Append(m1.segmentList, m2.segmentList), query, m1.fragmentValue.IsSome ? m1.fragmentValue : m2.fragmentValue);
            }

            private static int CombineHash(int hash, int value) => HashSeed + (value + ((hash << 6) + (hash >> 2)));

            /// <summary>
            /// The text fields compare as memory does: the same span of the same buffer, not
            /// equal text.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, fragmentValue.GetHashCode(comp));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, queryMap));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, segmentList));
                return hash;
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(State obj, IEqualityComparer comp)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, segmentList, obj.segmentList)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, queryMap, obj.queryMap)
                    && fragmentValue.Equals((object)obj.fragmentValue, comp);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is State other && Equals(other, comp);
            }

            public bool Equals(State obj)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(segmentList, obj.segmentList)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(queryMap, obj.queryMap)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fragmentValue, obj.fragmentValue);
            }

            public override bool Equals(object obj)
            {
                return obj is State other && Equals(other);
            }
        }
    }
}
