/*
 * Reads parts out of a Parser.Uri.State and gives back a new State without them. It takes path
 * segments from the front, query values per key in query order, and the fragment whole. ParseTaken
 * sits in the middle of the parsers that run a text parser on a part. A positions parser takes the
 * text, the text parser reads some of it, and a putBack function returns the unread remainder to
 * where it came from, so the next parser starts on it. The formatter classes at the end go the
 * other way, escaping values with EscapeDataString to write them into a URI.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

public static partial class Parser
{
    // Parsers over a parsed address: each takes a part from the state, so what follows reads the
    // rest, and a part is never read twice.
    public static partial class Uri
    {
        /// <summary>
        /// The first value under the key, and the state without it; the key goes once its last
        /// value is taken. No match when the key holds no value.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> TakeQueryValue(FSharpValueOption<string> key, State state)
        {
            // A missing key and a key left with an empty list both count as no value.
            if (!state.Query.TryGetValue(key, out FSharpList<ReadOnlyMemory<char>> values) || values.IsEmpty)
            {
                return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>.ValueNone;
            }

            // The last value removes the key, so NoQueryValueFunc and QueryValuesFunc then see the
            // key as absent. For example, a: ["1", "2"] yields "1" and leaves a: ["2"]. The next
            // call yields "2" and removes "a".
            FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> query = values.Tail.IsEmpty ? MapModule.Remove(key, state.Query) : MapModule.Add(key, values.Tail, state.Query);
            // Segments and fragment are carried over untouched. Only the map changes.
            return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>.NewValueSome(new ValueTuple<ReadOnlyMemory<char>, State>(values.Head, new State(state.Segments, query, state.Fragment)));
        }

        /// <summary>
        /// Runs parser on the text that positions takes from the state. What parser leaves of that
        /// text is handed back by putBack, to be read next. The result is ValueNone inside a match
        /// when positions finds no text (and the state is kept), and no match when the text does
        /// not parse.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>> ParseTaken<a>(Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions, Func<ReadOnlyMemory<char>, State, State> putBack, State state)
        {
            // positions decides which part is read, and the state it returns already lacks that
            // text.
            FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> taken = positions.wj.Invoke(state);
            if (taken.Tag == 0)
            {
                // With no text to read, the match still succeeds with ValueNone and the state as
                // given. This is why the Optional parsers treat a missing part as absent rather
                // than failing.
                return FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>>.NewValueSome(new ValueTuple<FSharpValueOption<a>, State>(FSharpValueOption<a>.ValueNone, state));
            }

            // The text parser sees only the taken text, so it cannot read past one segment, value
            // or fragment.
            FSharpValueOption<ValueTuple<a, ReadOnlyMemory<char>>> parsed = parser.wj.Invoke(taken.Item.Item1);
            if (parsed.Tag == 0)
            {
                // Text that is there but does not parse fails the whole step, not an empty result.
                return FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>>.ValueNone;
            }

            ReadOnlyMemory<char> leftover = parsed.Item.Item2;
            // A fully read part stays removed. Otherwise putBack writes the remainder into the
            // state after taking. For example, segment "12abc" read as "12" leaves "abc" as the
            // next segment.
            State next = leftover.IsEmpty ? taken.Item.Item2 : putBack(leftover, taken.Item.Item2);
            return FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>>.NewValueSome(new ValueTuple<FSharpValueOption<a>, State>(FSharpValueOption<a>.NewValueSome(parsed.Item.Item1), next));
        }

        /// <summary>
        /// ParseTaken where the text must be there: no text is no match.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<a, State>> ParseTakenRequired<a>(Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions, Func<ReadOnlyMemory<char>, State, State> putBack, State state)
        {
            FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>> result = ParseTaken(parser, positions, putBack, state);
            // Both a failed parse and missing text become no match, so a required part must exist
            // and parse.
            if (result.Tag == 0 || result.Item.Item1.IsNone)
            {
                return FSharpValueOption<ValueTuple<a, State>>.ValueNone;
            }

            return FSharpValueOption<ValueTuple<a, State>>.NewValueSome(new ValueTuple<a, State>(result.Item.Item1.Item, result.Item.Item2));
        }

        /// <summary>
        /// The remainder goes in front of the segments, so the next segment read starts where the
        /// parser stopped.
        /// </summary>
        internal static State PutBackSegment(ReadOnlyMemory<char> leftover, State state)
        {
            return new State(FSharpList<ReadOnlyMemory<char>>.Cons(leftover, state.Segments), state.Query, state.Fragment);
        }

        /// <summary>
        /// The remainder replaces the fragment. The fragment was cleared when it was taken, so
        /// nothing else is lost.
        /// </summary>
        internal static State PutBackFragment(ReadOnlyMemory<char> leftover, State state)
        {
            return new State(state.Segments, state.Query, FSharpValueOption<ReadOnlyMemory<char>>.NewValueSome(leftover));
        }

        /// <summary>
        /// The key is captured per call, so one function is built for each parser invocation.
        /// </summary>
        internal static Func<ReadOnlyMemory<char>, State, State> PutBackQueryValue(FSharpValueOption<string> key)
        {
            return (leftover, state) =>
            {
                // If taking removed the key because it held its last value, the remainder starts a
                // new list under that key.
                FSharpList<ReadOnlyMemory<char>> values = state.Query.TryGetValue(key, out FSharpList<ReadOnlyMemory<char>> existing) ? existing : FSharpList<ReadOnlyMemory<char>>.Empty;
                // Cons puts the remainder ahead of the key's other values, so it is read before
                // them.
                return new State(state.Segments, MapModule.Add(key, FSharpList<ReadOnlyMemory<char>>.Cons(leftover, values), state.Query), state.Fragment);
            };
        }

        [Serializable]
        internal sealed class SegmentPopper : FSharpFunc<State, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>>
        {
            [DebuggerNonUserCode]
            internal SegmentPopper()
            {
            }

            /// <summary>
            /// The next segment; no match when the path has none left.
            /// </summary>
            public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> Invoke(State state)
            {
                // An empty path means no match, with the state unchanged.
                if (state.Segments.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>.ValueNone;
                }

                // The head is returned, and only the tail stays in the state.
                return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>.NewValueSome(new ValueTuple<ReadOnlyMemory<char>, State>(state.Segments.Head, new State(state.Segments.Tail, state.Query, state.Fragment)));
            }

            internal static readonly SegmentPopper Instance = new SegmentPopper();
        }

        [Serializable]
        internal sealed class SegmentStringPopper : FSharpFunc<State, FSharpValueOption<ValueTuple<string, State>>>
        {
            [DebuggerNonUserCode]
            internal SegmentStringPopper()
            {
            }

            public override FSharpValueOption<ValueTuple<string, State>> Invoke(State state)
            {
                // The next segment is read through segmentMemory, and its state is kept.
                FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> result = segmentMemory.wj.Invoke(state);
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<string, State>>.ValueNone;
                }

                // The segment's text is copied into a new string.
                return FSharpValueOption<ValueTuple<string, State>>.NewValueSome(new ValueTuple<string, State>(result.Item.Item1.ToString(), result.Item.Item2));
            }

            internal static readonly SegmentStringPopper Instance = new SegmentStringPopper();
        }

        [Serializable]
        internal sealed class EndOfPathMatcher : FSharpFunc<State, FSharpValueOption<ValueTuple<Unit, State>>>
        {
            [DebuggerNonUserCode]
            internal EndOfPathMatcher()
            {
            }

            /// <summary>
            /// Matches only when every segment has been read.
            /// </summary>
            public override FSharpValueOption<ValueTuple<Unit, State>> Invoke(State state)
            {
                // Any segment left makes this fail, so placing this after the segment parsers
                // rejects longer paths.
                if (!state.Segments.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<Unit, State>>.ValueNone;
                }

                // Nothing is consumed. The null stands for F#'s unit value.
                return FSharpValueOption<ValueTuple<Unit, State>>.NewValueSome(new ValueTuple<Unit, State>(null, state));
            }

            internal static readonly EndOfPathMatcher Instance = new EndOfPathMatcher();
        }

        [Serializable]
        internal sealed class TakeFragment : FSharpFunc<State, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>>
        {
            [DebuggerNonUserCode]
            internal TakeFragment()
            {
            }

            /// <summary>
            /// The fragment, which the state then no longer has; no match without one.
            /// </summary>
            public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> Invoke(State state)
            {
                // A missing fragment is no match. An empty fragment is still taken.
                if (state.Fragment.IsNone)
                {
                    return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>.ValueNone;
                }

                // The fragment is cleared in the returned state, so it cannot be read twice.
                return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>.NewValueSome(new ValueTuple<ReadOnlyMemory<char>, State>(state.Fragment.Item, new State(state.Segments, state.Query, FSharpValueOption<ReadOnlyMemory<char>>.ValueNone)));
            }

            internal static readonly TakeFragment Instance = new TakeFragment();
        }

        [Serializable]
        internal sealed class TakeFragmentString : FSharpFunc<State, FSharpValueOption<ValueTuple<string, State>>>
        {
            [DebuggerNonUserCode]
            internal TakeFragmentString()
            {
            }

            public override FSharpValueOption<ValueTuple<string, State>> Invoke(State state)
            {
                // The fragment is taken through fragmentMemory, and the state without it is kept.
                FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> result = fragmentMemory.wj.Invoke(state);
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<string, State>>.ValueNone;
                }

                // The fragment's text is copied into a new string.
                return FSharpValueOption<ValueTuple<string, State>>.NewValueSome(new ValueTuple<string, State>(result.Item.Item1.ToString(), result.Item.Item2));
            }

            internal static readonly TakeFragmentString Instance = new TakeFragmentString();
        }

        [Serializable]
        internal sealed class RequireNoFragment : FSharpFunc<State, FSharpValueOption<ValueTuple<Unit, State>>>
        {
            [DebuggerNonUserCode]
            internal RequireNoFragment()
            {
            }

            /// <summary>
            /// Matches when there is no fragment left, or only an empty one, which asUri does not
            /// write either.
            /// </summary>
            public override FSharpValueOption<ValueTuple<Unit, State>> Invoke(State state)
            {
                // Only a non-empty fragment fails, and the state is not changed either way.
                if (state.Fragment.IsSome && !state.Fragment.Item.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<Unit, State>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<Unit, State>>.NewValueSome(new ValueTuple<Unit, State>(null, state));
            }

            internal static readonly RequireNoFragment Instance = new RequireNoFragment();
        }

        [Serializable]
        internal sealed class SegmentWithFunc<a> : FSharpFunc<State, FSharpValueOption<ValueTuple<a, State>>>
        {
            /// <summary>
            /// The text parser run on the taken segment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, a> parser;
            /// <summary>
            /// The parser that takes the text from the state. Its result decides which text is
            /// read.
            /// </summary>
            public Parser<State, ReadOnlyMemory<char>> positions;

            [DebuggerNonUserCode]
            internal SegmentWithFunc(Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions)
            {
                this.parser = parser;
                this.positions = positions;
            }

            /// <summary>
            /// Parses the next segment; what the parser leaves of it stays the next segment.
            /// </summary>
            public override FSharpValueOption<ValueTuple<a, State>> Invoke(State state)
            {
                // Required: a missing segment or one that fails to parse is no match.
                return ParseTakenRequired(parser, positions, PutBackSegment, state);
            }
        }

        [Serializable]
        internal sealed class OptionalSegmentWithFunc<a> : FSharpFunc<State, FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>>>
        {
            /// <summary>
            /// The text parser run on the taken segment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, a> parser;
            /// <summary>
            /// The parser that takes the text from the state.
            /// </summary>
            public Parser<State, ReadOnlyMemory<char>> positions;

            [DebuggerNonUserCode]
            internal OptionalSegmentWithFunc(Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions)
            {
                this.parser = parser;
                this.positions = positions;
            }

            /// <summary>
            /// ValueNone when no segment is left; a segment that does not parse is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>> Invoke(State state)
            {
                // No segment left gives ValueNone and keeps the state. A leftover is pushed back
                // as the next segment.
                return ParseTaken(parser, positions, PutBackSegment, state);
            }
        }

        [Serializable]
        internal sealed class QueryValueMemoryFunc : FSharpFunc<State, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>>
        {
            /// <summary>
            /// ValueNone selects the values written without a key.
            /// </summary>
            public FSharpValueOption<string> key;

            [DebuggerNonUserCode]
            internal QueryValueMemoryFunc(FSharpValueOption<string> key)
            {
                this.key = key;
            }

            public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> Invoke(State state)
            {
                // Yields the first value under the key, as memory, and the state without it.
                return TakeQueryValue(key, state);
            }
        }

        [Serializable]
        internal sealed class QueryValueFunc : FSharpFunc<State, FSharpValueOption<ValueTuple<string, State>>>
        {
            public FSharpValueOption<string> key;

            [DebuggerNonUserCode]
            internal QueryValueFunc(FSharpValueOption<string> key)
            {
                this.key = key;
            }

            public override FSharpValueOption<ValueTuple<string, State>> Invoke(State state)
            {
                // The value is taken as memory first and only copied to a string once it matched.
                FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> result = TakeQueryValue(key, state);
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<string, State>>.ValueNone;
                }

                // The copy is independent of the input buffer.
                return FSharpValueOption<ValueTuple<string, State>>.NewValueSome(new ValueTuple<string, State>(result.Item.Item1.ToString(), result.Item.Item2));
            }
        }

        [Serializable]
        internal sealed class NoQueryValueFunc : FSharpFunc<State, FSharpValueOption<ValueTuple<Unit, State>>>
        {
            public FSharpValueOption<string> key;

            [DebuggerNonUserCode]
            internal NoQueryValueFunc(FSharpValueOption<string> key)
            {
                this.key = key;
            }

            /// <summary>
            /// Matches when the key holds no value (left).
            /// </summary>
            public override FSharpValueOption<ValueTuple<Unit, State>> Invoke(State state)
            {
                // Neither an absent key nor an empty list holds a value, so either one matches.
                if (state.Query.TryGetValue(key, out FSharpList<ReadOnlyMemory<char>> values) && !values.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<Unit, State>>.ValueNone;
                }

                // Nothing is consumed, so the state is returned unchanged.
                return FSharpValueOption<ValueTuple<Unit, State>>.NewValueSome(new ValueTuple<Unit, State>(null, state));
            }
        }

        [Serializable]
        internal sealed class QueryValueWithMemoryFunc : FSharpFunc<State, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>>
        {
            public FSharpValueOption<string> key;

            [DebuggerNonUserCode]
            internal QueryValueWithMemoryFunc(FSharpValueOption<string> key)
            {
                this.key = key;
            }

            public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> Invoke(State state)
            {
                // Yields the key's next value, the same way QueryValueMemoryFunc does.
                return TakeQueryValue(key, state);
            }
        }

        [Serializable]
        internal sealed class QueryValueWithFunc<a> : FSharpFunc<State, FSharpValueOption<ValueTuple<a, State>>>
        {
            /// <summary>
            /// ValueNone selects the values written without a key.
            /// </summary>
            public FSharpValueOption<string> key;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, a> parser;
            /// <summary>
            /// The parser that takes the text from the state.
            /// </summary>
            public Parser<State, ReadOnlyMemory<char>> positions;

            [DebuggerNonUserCode]
            internal QueryValueWithFunc(FSharpValueOption<string> key, Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions)
            {
                this.key = key;
                this.parser = parser;
                this.positions = positions;
            }

            /// <summary>
            /// Parses the next value under the key; what the parser leaves of it comes first
            /// among the key's values next time.
            /// </summary>
            public override FSharpValueOption<ValueTuple<a, State>> Invoke(State state)
            {
                // Required: no value under the key, or a value that fails to parse, is no match.
                return ParseTakenRequired(parser, positions, PutBackQueryValue(key), state);
            }
        }

        [Serializable]
        internal sealed class OptionalQueryValueMemoryFunc : FSharpFunc<State, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>>>
        {
            public FSharpValueOption<string> key;

            [DebuggerNonUserCode]
            internal OptionalQueryValueMemoryFunc(FSharpValueOption<string> key)
            {
                this.key = key;
            }

            public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, State>> Invoke(State state)
            {
                // TakeQueryValue does not match when the key holds no value, so here an absent key
                // is no match, not ValueNone.
                return TakeQueryValue(key, state);
            }
        }

        [Serializable]
        internal sealed class OptionalQueryValueWithFunc<a> : FSharpFunc<State, FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>>>
        {
            public FSharpValueOption<string> key;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, a> parser;
            /// <summary>
            /// The parser that takes the text from the state.
            /// </summary>
            public Parser<State, ReadOnlyMemory<char>> positions;

            [DebuggerNonUserCode]
            internal OptionalQueryValueWithFunc(FSharpValueOption<string> key, Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions)
            {
                this.key = key;
                this.parser = parser;
                this.positions = positions;
            }

            /// <summary>
            /// ValueNone when the key holds no value; a value that does not parse is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>> Invoke(State state)
            {
                // A remainder is put back first among the key's values, as in QueryValueWithFunc.
                return ParseTaken(parser, positions, PutBackQueryValue(key), state);
            }
        }

        [Serializable]
        internal sealed class QueryValuesFunc : FSharpFunc<State, FSharpValueOption<ValueTuple<FSharpList<string>, State>>>
        {
            public FSharpValueOption<string> key;

            [DebuggerNonUserCode]
            internal QueryValuesFunc(FSharpValueOption<string> key)
            {
                this.key = key;
            }

            /// <summary>
            /// Every value under the key, in query order, and the state without the key; an empty
            /// list when it has none.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<string>, State>> Invoke(State state)
            {
                // An absent key still matches with an empty list, and the state is kept as given.
                if (!state.Query.TryGetValue(key, out FSharpList<ReadOnlyMemory<char>> values))
                {
                    return FSharpValueOption<ValueTuple<FSharpList<string>, State>>.NewValueSome(new ValueTuple<FSharpList<string>, State>(FSharpList<string>.Empty, state));
                }

                // Every value is copied to a string, in the order the map holds them.
                FSharpList<string> texts = ListModule.OfSeq(values.Select(value => value.ToString()));
                // The key is removed whole, so no later parser sees any of its values.
                return FSharpValueOption<ValueTuple<FSharpList<string>, State>>.NewValueSome(new ValueTuple<FSharpList<string>, State>(texts, new State(state.Segments, MapModule.Remove(key, state.Query), state.Fragment)));
            }
        }

        [Serializable]
        internal sealed class FragmentWithFunc<a> : FSharpFunc<State, FSharpValueOption<ValueTuple<a, State>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, a> parser;
            /// <summary>
            /// The parser that takes the text from the state.
            /// </summary>
            public Parser<State, ReadOnlyMemory<char>> positions;

            [DebuggerNonUserCode]
            internal FragmentWithFunc(Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions)
            {
                this.parser = parser;
                this.positions = positions;
            }

            /// <summary>
            /// Parses the fragment; what the parser leaves of it stays the fragment.
            /// </summary>
            public override FSharpValueOption<ValueTuple<a, State>> Invoke(State state)
            {
                // Required: no fragment, or a fragment that fails to parse, is no match. A
                // remainder becomes the fragment again.
                return ParseTakenRequired(parser, positions, PutBackFragment, state);
            }
        }

        [Serializable]
        internal sealed class OptionalFragmentWithFunc<a> : FSharpFunc<State, FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, a> parser;
            public Parser<State, ReadOnlyMemory<char>> positions;

            [DebuggerNonUserCode]
            internal OptionalFragmentWithFunc(Parser<ReadOnlyMemory<char>, a> parser, Parser<State, ReadOnlyMemory<char>> positions)
            {
                this.parser = parser;
                this.positions = positions;
            }

            public override FSharpValueOption<ValueTuple<FSharpValueOption<a>, State>> Invoke(State state)
            {
                // No fragment gives ValueNone and keeps the state. A parse failure is no match.
                return ParseTaken(parser, positions, PutBackFragment, state);
            }
        }

        [Serializable]
        internal sealed class EscapeDataStringFunction : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode]
            internal EscapeDataStringFunction()
            {
            }

            public override string Invoke(string text)
            {
                // EscapeDataString percent-encodes every char except RFC 3986 unreserved ones. For
                // example, "a b" becomes "a%20b".
                return System.Uri.EscapeDataString(text);
            }

            internal static readonly EscapeDataStringFunction Instance = new EscapeDataStringFunction();
        }

        [Serializable]
        internal sealed class QueryPairFormatter : FSharpFunc<KeyValuePair<FSharpValueOption<string>, FSharpList<string>>, IEnumerable<string>>
        {
            [DebuggerNonUserCode]
            internal QueryPairFormatter()
            {
            }

            /// <summary>
            /// One "key=value" item per value, escaped; values without a key are written bare.
            /// </summary>
            public override IEnumerable<string> Invoke(KeyValuePair<FSharpValueOption<string>, FSharpList<string>> entry)
            {
                FSharpValueOption<string> key = entry.Key;
                if (key.IsNone)
                {
                    // Each keyless value is written alone. ParseQueryString reads such an item
                    // back under the null key.
                    return entry.Value.Select(System.Uri.EscapeDataString);
                }

                // The key and the value are escaped separately, so '=' or '&' inside them cannot
                // split the item. For example, key "a b" with value "x&y" gives "a%20b=x%26y".
                return entry.Value.Select(value => System.Uri.EscapeDataString(key.Item) + "=" + System.Uri.EscapeDataString(value));
            }

            internal static readonly QueryPairFormatter Instance = new QueryPairFormatter();
        }
    }
}
