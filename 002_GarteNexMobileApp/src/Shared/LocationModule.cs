/*
 * Parsers for page locations, built as F# function objects over a URI parsing state. Each Invoke
 * shown here takes a state and returns ValueNone when it fails, or ValueSome of the parsed value
 * paired with the state that remains. The state is never changed in place: query changes produce a
 * new UriState that carries over the segments and the fragment. RecommendationsPageParser reads a
 * key and uses its value to build a topic parser for the rest of the path. The query parsers take
 * values out of the state's query map and can put leftover text back. PairParser runs two parsers
 * in a row, passing the state along.
 */
namespace GarteNex.Mobile.App.Shared;

using System;
using global::Microsoft.FSharp.Collections;
using global::Microsoft.FSharp.Core;
using global::GarteNex.Platform.Domain;
using UriState = global::GarteNex.Platform.Domain.Parser.Uri.State;

public static partial class LocationModule
{
    internal sealed partial class RecommendationsPageParser : FSharpFunc<UriState, FSharpValueOption<(PageLocation, UriState)>>
    {
        /// <summary>
        /// Runs ma.Parser first, and the whole parse fails if it fails. On success the key chooses
        /// which topic parser to build, and that parser runs on rest, the state after the key, not
        /// on the original state.
        /// </summary>
        public override FSharpValueOption<(PageLocation, UriState)> Invoke(UriState state)
        {
            FSharpValueOption<(FSharpValueOption<string>, UriState)> result = ma.Parser.Invoke(state);
            if (result.IsNone)
            {
                return FSharpValueOption<(PageLocation, UriState)>.ValueNone;
            }

            (FSharpValueOption<string> key, UriState rest) = result.Item;

            // Yields an optional RecommendationsPageLocation: a topic parser when a key was read,
            // and a parser that gives no topic when it was not.
            Parser<UriState, FSharpValueOption<RecommendationsPageLocation>> pageParser;
            if (key.IsSome)
            {
                Parser<UriState, RecommendationsPageLocation> subParser;
                // A C# switch on a string is an exact, case-sensitive match, so a value such as
                // "Tobacco-Control" falls through to default.
                switch (key.Item)
                {
                    case "tobacco-control":
                    {
                        // Each known topic builds its own segment-key parser over
                        // Parser.Char.AnyString and Parser.Uri.segmentMemory and wraps it with the
                        // shared builder. These objects are built again on every Invoke.
                        Parser.Builder builder = ParserBuilder.parser;
                        var keyParser = new Parser<UriState, FSharpValueOption<string>>(
                            new PathSegmentKeyParser(Parser.Char.AnyString, Parser.Uri.segmentMemory));
                        subParser = new Parser<UriState, RecommendationsPageLocation>(new TobaccoControlTopicParser(builder, keyParser));
                        break;
                    }
                    case "domestic-violence":
                    {
                        Parser.Builder builder = ParserBuilder.parser;
                        var keyParser = new Parser<UriState, FSharpValueOption<string>>(
                            new DomesticViolenceSegmentKeyParser(Parser.Char.AnyString, Parser.Uri.segmentMemory));
                        subParser = new Parser<UriState, RecommendationsPageLocation>(new DomesticViolenceTopicParser(builder, keyParser));
                        break;
                    }
                    case "natural-disasters":
                    {
                        Parser.Builder builder = ParserBuilder.parser;
                        var keyParser = new Parser<UriState, FSharpValueOption<string>>(
                            new NaturalDisastersSegmentKeyParser(Parser.Char.AnyString, Parser.Uri.segmentMemory));
                        subParser = new Parser<UriState, RecommendationsPageLocation>(new NaturalDisastersTopicParser(builder, keyParser));
                        break;
                    }
                    case "early-marriage":
                    {
                        Parser.Builder builder = ParserBuilder.parser;
                        var keyParser = new Parser<UriState, FSharpValueOption<string>>(
                            new EarlyMarriageSegmentKeyParser(Parser.Char.AnyString, Parser.Uri.segmentMemory));
                        subParser = new Parser<UriState, RecommendationsPageLocation>(new EarlyMarriageTopicParser(builder, keyParser));
                        break;
                    }
                    default:
                        // A key with no matching case is not a failure here; it is handed to
                        // UnknownTopicParser.eam.
                        subParser = new Parser<UriState, RecommendationsPageLocation>(UnknownTopicParser.eam);
                        break;
                }

                // SomeTopicParser wraps the non-optional topic result so that it matches the
                // optional type of pageParser.
                pageParser = new Parser<UriState, FSharpValueOption<RecommendationsPageLocation>>(new SomeTopicParser(subParser));
            }
            else
            {
                // With no key, ReturnTopicParser is given ValueNone as the topic value.
                pageParser = new Parser<UriState, FSharpValueOption<RecommendationsPageLocation>>(
                    new ReturnTopicParser(FSharpValueOption<RecommendationsPageLocation>.ValueNone));
            }

            // The optional topic is turned into a PageLocation, and that parser gives the final
            // result of this Invoke.
            var locationParser = new Parser<UriState, PageLocation>(new TopicToRecommendationsPageParser(pageParser));
            return locationParser.Parser.Invoke(rest);
        }
    }

    /// <summary>
    /// A parser that fails on any input. It keeps no state, so the single Instance can be shared.
    /// </summary>
    [Serializable]
    internal sealed class NoLocationParser : FSharpFunc<UriState, FSharpValueOption<(PageLocation, UriState)>>
    {
        internal NoLocationParser()
        {
        }

        public override FSharpValueOption<(PageLocation, UriState)> Invoke(UriState state)
        {
            return FSharpValueOption<(PageLocation, UriState)>.ValueNone;
        }

        internal static readonly NoLocationParser Instance = new NoLocationParser();
    }

    [Serializable]
    internal sealed class ReturnLocationParser : FSharpFunc<UriState, FSharpValueOption<(PageLocation, UriState)>>
    {
        /// <summary>
        /// Returned unchanged on each call.
        /// </summary>
        public PageLocation location;

        internal ReturnLocationParser(PageLocation location)
        {
            this.location = location;
        }

        /// <summary>
        /// Succeeds without consuming input: the state it receives is the state it returns.
        /// </summary>
        public override FSharpValueOption<(PageLocation, UriState)> Invoke(UriState state)
        {
            return FSharpValueOption<(PageLocation, UriState)>.NewValueSome((location, state));
        }
    }

    [Serializable]
    internal sealed class QueryValueParser : FSharpFunc<UriState, FSharpValueOption<(ReadOnlyMemory<char>, UriState)>>
    {
        /// <summary>
        /// The query key used both to look up values and to update the map.
        /// </summary>
        public FSharpValueOption<string> key;

        internal QueryValueParser(FSharpValueOption<string> key)
        {
            this.key = key;
        }

        /// <summary>
        /// Takes the first value stored under key. For example, if key maps to ["2", "3"], the call
        /// returns "2" and leaves key mapped to ["3"]. The next call returns "3" and removes key. A
        /// missing key or an empty list means failure.
        /// </summary>
        public override FSharpValueOption<(ReadOnlyMemory<char>, UriState)> Invoke(UriState state)
        {
            if (!state.Query.TryGetValue(key, out FSharpList<ReadOnlyMemory<char>> values) || values.IsEmpty)
            {
                return FSharpValueOption<(ReadOnlyMemory<char>, UriState)>.ValueNone;
            }

            FSharpList<ReadOnlyMemory<char>> remaining = values.Tail;
            // The key is removed once its last value is taken, so later lookups fail instead of
            // finding an empty list.
            FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> query = remaining.IsEmpty
                ? MapModule.Remove(key, state.Query)
                : MapModule.Add(key, remaining, state.Query);

            return FSharpValueOption<(ReadOnlyMemory<char>, UriState)>.NewValueSome(
                (values.Head, new UriState(state.Segments, query, state.Fragment)));
        }
    }

    [Serializable]
    internal sealed class OptionalQueryParser : FSharpFunc<UriState, FSharpValueOption<(FSharpValueOption<string>, UriState)>>
    {
        public FSharpValueOption<string> key;
        public Parser<ReadOnlyMemory<char>, string> parser;
        public Parser<UriState, ReadOnlyMemory<char>> rawParser;

        internal OptionalQueryParser(
            FSharpValueOption<string> key,
            Parser<ReadOnlyMemory<char>, string> parser,
            Parser<UriState, ReadOnlyMemory<char>> rawParser)
        {
            this.key = key;
            this.parser = parser;
            this.rawParser = rawParser;
        }

        public override FSharpValueOption<(FSharpValueOption<string>, UriState)> Invoke(UriState state)
        {
            // A missing raw value is not a failure: it gives ValueNone along with the original
            // state, which makes the query parameter optional.
            FSharpValueOption<(ReadOnlyMemory<char>, UriState)> raw = rawParser.Parser.Invoke(state);
            if (raw.IsNone)
            {
                return FSharpValueOption<(FSharpValueOption<string>, UriState)>.NewValueSome(
                    (FSharpValueOption<string>.ValueNone, state));
            }

            (ReadOnlyMemory<char> text, UriState afterRaw) = raw.Item;

            // A raw value that parser rejects makes the whole parse fail, so a present but
            // malformed value is treated differently from an absent one.
            FSharpValueOption<(string, ReadOnlyMemory<char>)> parsed = parser.Parser.Invoke(text);
            if (parsed.IsNone)
            {
                return FSharpValueOption<(FSharpValueOption<string>, UriState)>.ValueNone;
            }

            (string value, ReadOnlyMemory<char> leftover) = parsed.Item;

            UriState next;
            // If parser used all of the text, the state after the raw read is kept as it is.
            if (leftover.IsEmpty)
            {
                next = afterRaw;
            }
            else
            {
                // Otherwise the leftover is pushed onto the front of key's list so that a later
                // read sees it first. For example, raw text "12abc" read as "12" leaves "abc", and
                // key's list becomes "abc" followed by the values that were still there.
                FSharpList<ReadOnlyMemory<char>> previous =
                    afterRaw.Query.TryGetValue(key, out FSharpList<ReadOnlyMemory<char>> existing)
                        ? existing
                        : FSharpList<ReadOnlyMemory<char>>.Empty;
                next = new UriState(
                    afterRaw.Segments,
                    MapModule.Add(key, FSharpList<ReadOnlyMemory<char>>.Cons(leftover, previous), afterRaw.Query),
                    afterRaw.Fragment);
            }

            return FSharpValueOption<(FSharpValueOption<string>, UriState)>.NewValueSome(
                (FSharpValueOption<string>.NewValueSome(value), next));
        }
    }

    [Serializable]
    internal sealed class PairParser : FSharpFunc<UriState, FSharpValueOption<((PageLocation, FSharpValueOption<string>), UriState)>>
    {
        public Parser<UriState, PageLocation> locationParser;
        public Parser<UriState, FSharpValueOption<string>> keyParser;

        internal PairParser(
            Parser<UriState, PageLocation> locationParser,
            Parser<UriState, FSharpValueOption<string>> keyParser)
        {
            this.locationParser = locationParser;
            this.keyParser = keyParser;
        }

        /// <summary>
        /// Runs locationParser, then runs keyParser on the state it leaves. If either one fails,
        /// the pair fails and no partial result or state is returned.
        /// </summary>
        public override FSharpValueOption<((PageLocation, FSharpValueOption<string>), UriState)> Invoke(UriState state)
        {
            FSharpValueOption<(PageLocation, UriState)> first = locationParser.Parser.Invoke(state);
            if (first.IsNone)
            {
                return FSharpValueOption<((PageLocation, FSharpValueOption<string>), UriState)>.ValueNone;
            }

            (PageLocation location, UriState afterLocation) = first.Item;

            FSharpValueOption<(FSharpValueOption<string>, UriState)> second = keyParser.Parser.Invoke(afterLocation);
            if (second.IsNone)
            {
                return FSharpValueOption<((PageLocation, FSharpValueOption<string>), UriState)>.ValueNone;
            }

            (FSharpValueOption<string> key, UriState afterKey) = second.Item;
            // The result is nested as (location, key) together with the state after both parsers
            // have run.
            return FSharpValueOption<((PageLocation, FSharpValueOption<string>), UriState)>.NewValueSome(
                ((location, key), afterKey));
        }
    }

    [Serializable]
    internal sealed partial class ReturnActionsLocationParser : FSharpFunc<UriState, FSharpValueOption<(ActionsLocation, UriState)>>
    {
        /// <summary>
        /// Holds the value passed to the constructor.
        /// </summary>
        public ActionsLocation a;

        internal ReturnActionsLocationParser(ActionsLocation a)
        {
            this.a = a;
        }
    }
}
