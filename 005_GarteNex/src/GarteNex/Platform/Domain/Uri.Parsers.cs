/*
 * Reads a relative URI reference into a Parser.Uri.State. It reads the path first, then an
 * optional "?" query, then an optional "#" fragment. Each step is a small parser object that takes
 * a ReadOnlyMemory<char> and returns its value with the unread rest, or ValueNone (Tag 0) for no
 * match. OrElse, AsByte, Consumed, After and AsSome are the shared combinators, and they keep no
 * state, so a parser can be rerun on the same input to backtrack. The query and fragment stay raw
 * slices of the input until StateParser decodes them: the query with HttpUtility, and the segments
 * and fragment with Unescape.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

// The grammar of a relative URI reference (RFC 3986): path, then an optional "?" query, then an
// optional "#" fragment. Each closure below is one step of it; the values of Defaults.CharCombinators
// hold one instance of each, in the order they are built.
public static partial class Parser
{
    public static partial class Char
    {
        public static partial class Uri
        {
            /// <summary>
            /// The first parser's result, or when it does not match, the second's on the same input.
            /// </summary>
            internal static FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>> OrElse<T>(FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>>> first, FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>>> second, ReadOnlyMemory<char> state)
            {
                // Tag 0 is ValueNone, so only a failed first parser leads to the second.
                FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>> result = first.Invoke(state);
                // The second parser gets the original state, not anything the first one read. A
                // failed first parser therefore needs no rollback.
                return result.Tag == 0 ? second.Invoke(state) : result;
            }

            /// <summary>
            /// The char the parser reads, as a byte; URI chars outside pct-encoding are ASCII.
            /// </summary>
            internal static FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> AsByte(FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>> p, ReadOnlyMemory<char> state)
            {
                // The char parser runs first, and its rest is passed through unchanged.
                FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> result = p.Invoke(state);
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.ValueNone;
                }

                // The cast keeps only the char's low byte. The remaining input is the char
                // parser's own rest.
                return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<byte, ReadOnlyMemory<char>>((byte)result.Item.Item1, result.Item.Item2));
            }

            /// <summary>
            /// The text the parser reads, as the span of the input it consumed.
            /// </summary>
            internal static FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>> Consumed<T>(FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>>> p, ReadOnlyMemory<char> state)
            {
                // The consumed text is found from the lengths alone, so the parser's rest must be
                // a suffix of state, with chars only taken off the front.
                FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>> result = p.Invoke(state);
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>>.ValueNone;
                }

                // For example, state "a%20b?x" has length 7. If the parser leaves "?x" (length 2),
                // then Slice(0, 5) gives "a%20b", still percent-encoded, with "?x" as the rest.
                ReadOnlyMemory<char> rest = result.Item.Item2;
                return FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>(state.Slice(0, state.Length - rest.Length), rest));
            }

            /// <summary>
            /// The second parser's result, read after the first one has matched.
            /// </summary>
            internal static FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>> After<TSkipped, T>(FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<TSkipped, ReadOnlyMemory<char>>>> skipped, FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>>> p, ReadOnlyMemory<char> state)
            {
                // The skipped parser's value is dropped, and only its rest matters.
                FSharpValueOption<ValueTuple<TSkipped, ReadOnlyMemory<char>>> result = skipped.Invoke(state);
                // If the skipped parser fails, p never runs, so a leading "?" or "#" decides
                // whether the part exists at all.
                return result.Tag == 0 ? FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>>.ValueNone : p.Invoke(result.Item.Item2);
            }

            /// <summary>
            /// The parser's result as ValueSome; no match stays no match.
            /// </summary>
            internal static FSharpValueOption<ValueTuple<FSharpValueOption<T>, ReadOnlyMemory<char>>> AsSome<T>(FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>>> p, ReadOnlyMemory<char> state)
            {
                // Wrapping the value lets a present part share one result type with the fallback
                // that yields ValueNone, so OrElse can choose between them.
                FSharpValueOption<ValueTuple<T, ReadOnlyMemory<char>>> result = p.Invoke(state);
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpValueOption<T>, ReadOnlyMemory<char>>>.ValueNone;
                }

                // The rest is the wrapped parser's, so a present part is still consumed.
                return FSharpValueOption<ValueTuple<FSharpValueOption<T>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<T>, ReadOnlyMemory<char>>(FSharpValueOption<T>.NewValueSome(result.Item.Item1), result.Item.Item2));
            }

            /// <summary>
            /// The text of a segment or fragment with its pct-encoding decoded; text without '%'
            /// is kept as it is.
            /// </summary>
            internal static ReadOnlyMemory<char> Unescape(ReadOnlyMemory<char> text)
            {
                // Text without '%' comes back as the same memory with no allocation. Only escaped
                // text is copied into a new string, for example "b%20c" becomes "b c".
                // UnescapeDataString leaves '+' as it is, so segments and fragments do not turn
                // '+' into a space the way the query does.
                return text.Span.Contains('%') ? System.Uri.UnescapeDataString(text.ToString()).AsMemory() : text;
            }

            // The query: *( pchar / "/" / "?" ).

            internal sealed partial class CharParser
            {
                /// <summary>
                /// The '/' alternative of the query's extra chars.
                /// </summary>
                public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // NextCharIf takes the next char only when the predicate holds for it.
                    return NextCharIf(state, static c => c == '/');
                }
            }

            internal sealed partial class OctetParser2
            {
                /// <summary>
                /// The '/' match, turned into a byte so it shares the byte type of pchar's result.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // Uses the single shared CharParser instance, so no new parser is built per
                    // call.
                    return AsByte(CharParser.Instance, state);
                }
            }

            internal sealed partial class CharSingleParser
            {
                /// <summary>
                /// The '?' alternative of the query's extra chars.
                /// </summary>
                public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return NextCharIf(state, static c => c == '?');
                }
            }

            internal sealed partial class OctetDigitParser
            {
                /// <summary>
                /// The '?' match as a byte.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return AsByte(CharSingleParser.Instance, state);
                }
            }

            internal sealed partial class OctetSingleParser
            {
                /// <summary>
                /// "/" or "?", the chars a query has beyond pchar.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // '/' is tried before '?'. The two never overlap, so the order changes nothing
                    // but the work done.
                    return OrElse(OctetParser2.Instance, OctetDigitParser.Instance, state);
                }
            }

            internal sealed partial class OctetTripleParser
            {
                /// <summary>
                /// One unit of a query, as a byte.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // pchar is tried first, and "/" or "?" only when it fails. Under RFC 3986
                    // pchar has no '#', so the query stops at a '#', which the fragment step then
                    // reads.
                    return OrElse(pchar.wj, OctetSingleParser.Instance, state);
                }
            }

            internal sealed partial class SegmentPairParser
            {
                /// <summary>
                /// The query's units are read only to find where the query ends. The result is the
                /// raw span they cover, with pct-encoding and "+" still in it for ParseQueryString.
                /// </summary>
                public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // For example, input "a=1&b=%20#f" gives "a=1&b=%20" and leaves "#f".
                    return Consumed(OctetListParser.Instance, state);
                }
            }

            // The fragment: *( pchar / "/" / "?" ), built the same way.

            internal sealed partial class CharAltParser
            {
                /// <summary>
                /// The '/' alternative of the fragment's extra chars.
                /// </summary>
                public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return NextCharIf(state, static c => c == '/');
                }
            }

            internal sealed partial class OctetAltParser
            {
                /// <summary>
                /// The '/' match as a byte, matching pchar's result type.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return AsByte(CharAltParser.Instance, state);
                }
            }

            internal sealed partial class CharAltParser2
            {
                /// <summary>
                /// The '?' alternative of the fragment's extra chars.
                /// </summary>
                public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return NextCharIf(state, static c => c == '?');
                }
            }

            internal sealed partial class OctetAkaParser
            {
                /// <summary>
                /// The '?' match as a byte.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return AsByte(CharAltParser2.Instance, state);
                }
            }

            internal sealed partial class OctetAltParser2
            {
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // Either '/' or '?' for the fragment, in the same order as for the query.
                    return OrElse(OctetAltParser.Instance, OctetAkaParser.Instance, state);
                }
            }

            internal sealed partial class OctetAkbParser
            {
                /// <summary>
                /// One unit of a fragment, as a byte.
                /// </summary>
                public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // Like the query, pchar is tried first. Because the fragment also allows '?',
                    // input "#b?a" gives the fragment "b?a".
                    return OrElse(pchar.wj, OctetAltParser2.Instance, state);
                }
            }

            internal sealed partial class SegmentPairAltParser
            {
                /// <summary>
                /// The fragment's raw span. StateParser decodes it with Unescape, not as a query
                /// string.
                /// </summary>
                public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // An empty fragment such as "#" gives an empty span, not a failure, as long as
                    // the list parser accepts zero units.
                    return Consumed(OctetListAltParser.Instance, state);
                }
            }

            // The state: path [ "?" query ] [ "#" fragment ].

            internal sealed partial class CharAltParser3
            {
                /// <summary>
                /// The '?' that opens a query.
                /// </summary>
                public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return NextCharIf(state, static c => c == '?');
                }
            }

            internal sealed partial class SegmentPairAltParser2
            {
                /// <summary>
                /// The query after its "?", without the "?".
                /// </summary>
                public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // The '?' is consumed here and left out of the value. After this, a query of
                    // zero chars is still a present, empty query.
                    return After(CharAltParser3.Instance, query.wj, state);
                }
            }

            internal sealed partial class OptionalSegmentParser
            {
                /// <summary>
                /// The query is wrapped as ValueSome so it can be an alternative to the ValueNone
                /// fallback.
                /// </summary>
                public override FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return AsSome(SegmentPairAltParser2.Instance, state);
                }
            }

            internal sealed partial class OptionalSegmentAltParser
            {
                /// <summary>
                /// The query if there is one, else ValueNone, reading nothing.
                /// </summary>
                public override FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // Without a leading '?' the first parser fails on its '?' check. OrElse then
                    // runs the fallback on the untouched input.
                    return OrElse(OptionalSegmentParser.Instance, OptionalSegmentListParser.Instance, state);
                }
            }

            internal sealed partial class CharAltParser4
            {
                /// <summary>
                /// The '#' that opens a fragment.
                /// </summary>
                public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    return NextCharIf(state, static c => c == '#');
                }
            }

            internal sealed partial class SegmentPairAltParser3
            {
                /// <summary>
                /// The fragment after its "#", without the "#".
                /// </summary>
                public override FSharpValueOption<ValueTuple<ReadOnlyMemory<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // The '#' is consumed and dropped from the value.
                    return After(CharAltParser4.Instance, fragment.wj, state);
                }
            }

            internal sealed partial class OptionalSegmentAltParser2
            {
                public override FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // The fragment is wrapped as ValueSome for OrElse against the no-fragment
                    // fallback.
                    return AsSome(SegmentPairAltParser3.Instance, state);
                }
            }

            internal sealed partial class OptionalSegmentAltParser4
            {
                /// <summary>
                /// The fragment if there is one, else ValueNone, reading nothing.
                /// </summary>
                public override FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // Without a leading '#' the fallback runs on the same input and yields
                    // ValueNone.
                    return OrElse(OptionalSegmentAltParser2.Instance, OptionalSegmentAltParser3.Instance, state);
                }
            }

            internal sealed partial class SegmentPairOptionalParser
            {
                /// <summary>
                /// The optional query and then the optional fragment; it always matches.
                /// </summary>
                public override FSharpValueOption<ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // The query is read first, and the fragment is read from the query's rest. For
                    // example, "?a#b" gives query "a" and fragment "b". "#b?a" gives no query,
                    // because no '?' leads, and fragment "b?a".
                    FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> queryResult = OptionalSegmentAltParser.Instance.Invoke(state);
                    // Both optional steps fall back to a ValueNone match, so this branch and the
                    // next only pass on a failure of those fallbacks.
                    if (queryResult.Tag == 0)
                    {
                        return FSharpValueOption<ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>, ReadOnlyMemory<char>>>.ValueNone;
                    }

                    // The rest after the query is passed in, so the fragment can only follow the
                    // query, never come before it.
                    FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> fragmentResult = OptionalSegmentAltParser4.Instance.Invoke(queryResult.Item.Item2);
                    if (fragmentResult.Tag == 0)
                    {
                        return FSharpValueOption<ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>, ReadOnlyMemory<char>>>.ValueNone;
                    }

                    // The rest after the fragment is returned. Any unread input is left for the
                    // caller to check.
                    return FSharpValueOption<ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>, ReadOnlyMemory<char>>(new ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>(queryResult.Item.Item1, fragmentResult.Item.Item1), fragmentResult.Item.Item2));
                }
            }

            internal sealed partial class QueryStringSplitter
            {
                /// <summary>
                /// One key of the parsed query with its values in query order; the null key, of
                /// values written without "key=", becomes ValueNone.
                /// </summary>
                public override Tuple<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> Invoke(string key)
                {
                    // A null key is how NameValueCollection holds values written without "key=".
                    // ValueNone stands for it in the map.
                    FSharpValueOption<string> name = key == null ? FSharpValueOption<string>.ValueNone : FSharpValueOption<string>.NewValueSome(key);
                    // A key with no values gives an empty list instead of a null list.
                    string[] values = nameValueCollection.GetValues(key) ?? System.Array.Empty<string>();
                    // Values keep the order ParseQueryString stored them in, which is their order
                    // in the query.
                    return new Tuple<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>>(name, ListModule.OfSeq(values.Select(value => value.AsMemory())));
                }
            }

            internal sealed partial class StateParser
            {
                /// <summary>
                /// A relative reference as the state that location parsers read: the path's
                /// non-empty segments and the fragment, decoded, and the query's values by key,
                /// decoded as a query string is ("+" is a space).
                /// </summary>
                public override FSharpValueOption<ValueTuple<Parser.Uri.State, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                {
                    // The path is read first, and the query and fragment only from what the path
                    // leaves.
                    FSharpValueOption<ValueTuple<FSharpList<ReadOnlyMemory<char>>, ReadOnlyMemory<char>>> pathResult = path.wj.Invoke(state);
                    // If the path does not match, the whole reference fails, with no partial
                    // state.
                    if (pathResult.Tag == 0)
                    {
                        return FSharpValueOption<ValueTuple<Parser.Uri.State, ReadOnlyMemory<char>>>.ValueNone;
                    }

                    // The optional query and fragment are read from the rest after the path.
                    FSharpValueOption<ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>, ReadOnlyMemory<char>>> restResult = UriOptionPairTwo.wj.Invoke(pathResult.Item.Item2);
                    if (restResult.Tag == 0)
                    {
                        return FSharpValueOption<ValueTuple<Parser.Uri.State, ReadOnlyMemory<char>>>.ValueNone;
                    }

                    // Empty segments are dropped before decoding. For example, raw segments "",
                    // "a", "", "b%20c" give "a", "b c", so doubled or trailing '/' add no
                    // segments.
                    FSharpList<ReadOnlyMemory<char>> segments = ListModule.Map(FSharpFunc<ReadOnlyMemory<char>, ReadOnlyMemory<char>>.FromConverter(Unescape), ListModule.Filter(NonEmptySegmentPredicate.Instance, pathResult.Item.Item1));
                    FSharpValueOption<ReadOnlyMemory<char>> queryText = restResult.Item.Item1.Item1;
                    // With no "?" the query stays an empty map, not ValueNone.
                    FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> queryMap = MapModule.Empty<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>>();
                    // A bare "?" is a present, empty query. ParseQueryString finds no keys in it,
                    // so the map also ends up empty.
                    if (queryText.IsSome)
                    {
                        // ParseQueryString decodes %XX and "+" as a space. For example,
                        // "a=1&a=2&x" gives key "a" with "1", "2" and the null key with "x".
                        NameValueCollection nameValueCollection = HttpUtility.ParseQueryString(queryText.Item.ToString());
                        // AllKeys has each key once, so OfSeq never overwrites one key's list with
                        // another.
                        queryMap = MapModule.OfSeq(nameValueCollection.AllKeys.Select(key => new QueryStringSplitter(nameValueCollection).Invoke(key)));
                    }

                    FSharpValueOption<ReadOnlyMemory<char>> fragmentText = restResult.Item.Item1.Item2;
                    // Only a present fragment is decoded. An empty fragment stays ValueSome of an
                    // empty span, which RequireNoFragment accepts.
                    FSharpValueOption<ReadOnlyMemory<char>> fragmentValue = fragmentText.IsSome ? FSharpValueOption<ReadOnlyMemory<char>>.NewValueSome(Unescape(fragmentText.Item)) : fragmentText;
                    // The input left after the fragment goes back as this parser's rest.
                    return FSharpValueOption<ValueTuple<Parser.Uri.State, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<Parser.Uri.State, ReadOnlyMemory<char>>(new Parser.Uri.State(segments, queryMap, fragmentValue), restResult.Item.Item2));
                }
            }
        }
    }
}
