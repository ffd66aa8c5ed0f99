/*
 * Gives an unescaped address, made of a segment list, query values grouped by optional key and an
 * optional fragment, structural equality, hashing and ordering. Ordering checks segments, then the
 * query map, then the fragment, each only on a tie; hashing folds the same three fields in reverse
 * order through CombineHash. Every overload that takes a comparer passes it down to all three
 * fields.
 */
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
        /// An address to write out with asUri: its segments, its query values by key (ValueNone
        /// for values written without a key) and its fragment, all as plain, unescaped text.
        /// </summary>
        [Serializable]
        [Struct, CompilationMapping(SourceConstructFlags.RecordType)]
        public readonly struct StateOfStrings : IEquatable<StateOfStrings>, IStructuralEquatable, IComparable<StateOfStrings>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The fixed seed added at each CombineHash step, the same value the other structural
            /// types shown here add.
            /// </summary>
            private const int HashSeed = -1640531527;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<string> segmentList;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpMap<FSharpValueOption<string>, FSharpList<string>> queryMap;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpValueOption<string> fragmentValue;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<string> segments => segmentList;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpMap<FSharpValueOption<string>, FSharpList<string>> queryParams => queryMap;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpValueOption<string> fragment => fragmentValue;

            public StateOfStrings(FSharpList<string> segments, FSharpMap<FSharpValueOption<string>, FSharpList<string>> queryParams, FSharpValueOption<string> fragment)
            {
                segmentList = segments;
                queryMap = queryParams;
                fragmentValue = fragment;
            }

            public int CompareTo(StateOfStrings obj) => Compare(obj, LanguagePrimitives.GenericComparer);

            public int CompareTo(object obj) => CompareTo((StateOfStrings)obj);

            public int CompareTo(object obj, IComparer comp) => Compare((StateOfStrings)obj, comp);

            /// <summary>
            /// Segments first, then the query, then the fragment.
            /// </summary>
            private int Compare(StateOfStrings other, IComparer comparer)
            {
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, segmentList, other.segmentList);
                if (result != 0)
                {
                    return result;
                }

                // Reached only when the segment lists are equal, e.g. /a?x=1 and /a?x=2 are told
                // apart here.
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, queryMap, other.queryMap);
                if (result != 0)
                {
                    return result;
                }

                // The fragment's own structural CompareTo takes the boxed other fragment and the
                // same comparer.
                return fragmentValue.CompareTo((object)other.fragmentValue, comparer);
            }

            /// <summary>
            /// Mixes a field hash into the running one: seed + value + (hash &lt;&lt; 6) + (hash
            /// &gt;&gt; 2), e.g. from hash 0 the step gives seed + value.
            /// </summary>
            private static int CombineHash(int hash, int value) => HashSeed + (value + ((hash << 6) + (hash >> 2)));

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Fields fold last to first (fragment, query, segments), so the segment hash
                // enters unshifted while the earlier ones pass through more shifts.
                hash = CombineHash(hash, fragmentValue.GetHashCode(comp));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, queryMap));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, segmentList));
                return hash;
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Short-circuits in field order, so the query map is compared only for equal segment
            /// lists, and the fragment only after that.
            /// </summary>
            public bool Equals(StateOfStrings obj, IEqualityComparer comp)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, segmentList, obj.segmentList)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, queryMap, obj.queryMap)
                    && fragmentValue.Equals((object)obj.fragmentValue, comp);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is StateOfStrings other && Equals(other, comp);
            }

            public bool Equals(StateOfStrings obj)
            {
                // Uses F#'s equivalence-relation equality on all three fields, the fragment
                // included, which the comparer overload tests through its own Equals instead.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(segmentList, obj.segmentList)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(queryMap, obj.queryMap)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fragmentValue, obj.fragmentValue);
            }

            public override bool Equals(object obj)
            {
                return obj is StateOfStrings other && Equals(other);
            }
        }
    }
}
