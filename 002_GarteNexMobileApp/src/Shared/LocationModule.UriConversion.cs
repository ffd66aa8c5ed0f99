/*
 * Converts between address strings and Location values in both directions. Reading first turns the
 * string into a URI state and requires every character to be read. It then runs parser: PageParser
 * takes the first path segment as the page, and a "recommendations" page reads further segments
 * through RecommendationsPageParser. The optional "actions" query value becomes the panel key,
 * which LocationParser maps to an ActionsLocation after rejecting any path left over. Writing in
 * uriStateOf walks a Location back to segments and a query, using the same key tables the reader
 * uses. ofHeaderBack and ofTabBarNavigationItem build locations for header and tab taps, each with
 * no panel open.
 */
namespace GarteNex.Mobile.App.Shared;

using System;
using global::Microsoft.FSharp.Collections;
using global::Microsoft.FSharp.Core;
using global::GarteNex.Platform.Domain;
using UriState = global::GarteNex.Platform.Domain.Parser.Uri.State;

/// <summary>
/// The app's addresses. A page is the path: nothing for the main page, "profile", "recommendations",
/// "recommendations/&lt;topic&gt;" and "recommendations/&lt;topic&gt;/&lt;page&gt;". A panel open over it is the
/// query value "actions", e.g. "recommendations?actions=chat". optionOfUriString reads an address
/// and uriStateOf writes one, so a location written and read again is the same location.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class LocationModule
{
    /// <summary>
    /// The query key that holds the open panel.
    /// </summary>
    internal static readonly FSharpValueOption<string> actionsKey = FSharpValueOption<string>.NewValueSome("actions");

    /// <summary>
    /// Panel keys for the "actions" query value. ofKey reads them and keyOf writes them, so each
    /// panel needs exactly one entry: a panel missing here makes uriStateOf throw, and if a key is
    /// repeated only its first entry is ever read.
    /// </summary>
    internal static readonly (string Key, ActionsLocation Location)[] actionsKeys =
    {
        ("terms-and-conditions", ActionsLocation.TermsAndConditions),
        ("language", ActionsLocation.Language),
        ("chat", ActionsLocation.Chat),
        ("about-us", ActionsLocation.AboutUs),
        ("instructions", ActionsLocation.Instructions),
        ("contact-us", ActionsLocation.ContactUs),
        ("survey", ActionsLocation.Survey),
        ("settings", ActionsLocation.Settings),
    };

    /// <summary>
    /// Sub page keys for tobacco control, written by segmentsOf as the segment after
    /// "tobacco-control" and read back by TobaccoControlTopicParser; an entry missing here makes
    /// writing that sub page throw.
    /// </summary>
    internal static readonly (string Key, TobaccoControlLocation Location)[] tobaccoControlKeys =
    {
        ("law", TobaccoControlLocation.Law),
        ("prohibition", TobaccoControlLocation.Prohibition),
        ("quit-smoking", TobaccoControlLocation.QuitSmoking),
        ("tobacco-influence", TobaccoControlLocation.TobaccoInfluence),
    };

    /// <summary>
    /// Read by DomesticViolenceTopicParser and written by segmentsOf, e.g.
    /// "recommendations/domestic-violence/hot-line".
    /// </summary>
    internal static readonly (string Key, DomesticViolenceLocation Location)[] domesticViolenceKeys =
    {
        ("what-is-domestic-violence", DomesticViolenceLocation.WhatIsDomesticViolence),
        ("domestic-violence-variations", DomesticViolenceLocation.DomesticViolenceVariations),
        ("what-to-do", DomesticViolenceLocation.WhatToDo),
        ("violator", DomesticViolenceLocation.Violator),
        ("public-services", DomesticViolenceLocation.PublicServices),
        ("hot-line", DomesticViolenceLocation.HotLine),
    };

    /// <summary>
    /// Read by NaturalDisastersTopicParser and written by segmentsOf, e.g.
    /// "recommendations/natural-disasters/floods".
    /// </summary>
    internal static readonly (string Key, NaturalDisastersLocation Location)[] naturalDisastersKeys =
    {
        ("earthquake", NaturalDisastersLocation.Earthquake),
        ("floods", NaturalDisastersLocation.Floods),
        ("fire", NaturalDisastersLocation.Fire),
        ("landslide", NaturalDisastersLocation.Landslide),
        ("wind", NaturalDisastersLocation.Wind),
        ("thunderstorm", NaturalDisastersLocation.Thunderstorm),
        ("chemical", NaturalDisastersLocation.Chemical),
        ("natural-gas", NaturalDisastersLocation.NaturalGas),
        ("mudflow", NaturalDisastersLocation.Mudflow),
    };

    /// <summary>
    /// Read by EarlyMarriageTopicParser and written by segmentsOf after the "early-marriage"
    /// segment.
    /// </summary>
    internal static readonly (string Key, EarlyMarriageLocation Location)[] earlyMarriageKeys =
    {
        ("what-is-early-marriage", EarlyMarriageLocation.WhatIsEarlyMarriage),
        ("early-marriage-legal-regulation", EarlyMarriageLocation.EarlyMarriageLegalRegulation),
        ("what-to-do-early-marriage-risk", EarlyMarriageLocation.WhatToDoEarlyMarriageRisk),
        ("early-marriage-offender-punishment", EarlyMarriageLocation.EarlyMarriageOffenderPunishment),
    };

    /// <summary>
    /// Keys match exactly; an unknown key gives ValueNone.
    /// </summary>
    internal static FSharpValueOption<T> ofKey<T>((string Key, T Location)[] keys, string key)
    {
        // Scans the table in order, so the first entry with the key wins. String == is ordinal and
        // case-sensitive, so "chat" finds ActionsLocation.Chat while "Chat" finds nothing.
        foreach (var entry in keys)
        {
            if (entry.Key == key)
            {
                return FSharpValueOption<T>.NewValueSome(entry.Location);
            }
        }
        return FSharpValueOption<T>.ValueNone;
    }

    /// <summary>
    /// The reverse of ofKey: returns the key of the first entry whose location equals the given one
    /// under F# generic equality, e.g. NaturalDisastersLocation.Floods gives "floods".
    /// </summary>
    internal static string keyOf<T>((string Key, T Location)[] keys, T location)
    {
        foreach (var entry in keys)
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(entry.Location, location))
            {
                return entry.Key;
            }
        }
        // Reached only when no entry matches. uriStateOf and segmentsOf do not catch the
        // exception, so it reaches their callers.
        throw new ArgumentOutOfRangeException(nameof(location), location, null);
    }

    /// <summary>
    /// Reads the page, then the open panel, and needs no path left after the page.
    /// </summary>
    internal static readonly Parser<UriState, Location> parser =
        new Parser<UriState, Location>(new LocationParser(
            new Parser<UriState, (PageLocation, FSharpValueOption<string>)>(new PairParser(
                new Parser<UriState, PageLocation>(new PageParser(new Parser<UriState, FSharpValueOption<string>>(new PathSegmentKeyParser(Parser.Char.AnyString, Parser.Uri.segmentMemory)))),
                new Parser<UriState, FSharpValueOption<string>>(new OptionalQueryParser(actionsKey, Parser.Char.AnyString,
                    new Parser<UriState, ReadOnlyMemory<char>>(new QueryValueParser(actionsKey))))))));

    /// <summary>
    /// The location of an address relative to the app's base address, or ValueNone when the
    /// address is no location of the app.
    /// </summary>
    public static FSharpValueOption<Location> optionOfUriString(string uriString)
    {
        // First pass: Item1 is the URI state handed to the location parser, and Item2 is the text
        // left unread, which is checked next.
        FSharpValueOption<(UriState, ReadOnlyMemory<char>)> state = Parser.Char.Uri.state.Parser.Invoke(uriString.AsMemory());
        // The whole address must be read; a part that is no address leaves text behind.
        if (state.IsNone || !state.Item.Item2.IsEmpty)
        {
            return FSharpValueOption<Location>.ValueNone;
        }
        // Second pass, over the URI state. The state left afterwards is dropped, because
        // LocationParser has already required that no path segment remains.
        FSharpValueOption<(Location, UriState)> location = parser.Parser.Invoke(state.Item.Item1);
        return location.IsSome ? FSharpValueOption<Location>.NewValueSome(location.Item.Item1) : FSharpValueOption<Location>.ValueNone;
    }

    /// <summary>
    /// The address of a location: its path segments and, with a panel open, the "actions" query
    /// value.
    /// </summary>
    public static UriState uriStateOf(Location location)
    {
        // Builds the path segments: "recommendations" followed by the topic's segments when a
        // topic is set, "profile" for the profile page, and no segments for any other page, which
        // PageParser reads as the main page.
        FSharpList<string> segments = location.Page switch
        {
            PageLocation.RecommendationsPage recommendationsPage => FSharpList<string>.Cons("recommendations", recommendationsPage.item.IsNone ? FSharpList<string>.Empty : segmentsOf(recommendationsPage.item.Item)),
            _ when location.Page.IsProfilePage => ListModule.Singleton("profile"),
            _ => FSharpList<string>.Empty,
        };
        // The query holds at most the "actions" key, with one value taken from actionsKeys; with
        // no panel the query is empty.
        FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> query = location.Actions.IsSome
            ? MapModule.Add(actionsKey, ListModule.Singleton(keyOf(actionsKeys, location.Actions.Item).AsMemory()), MapModule.Empty<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>>())
            : MapModule.Empty<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>>();
        // For example, the natural disasters floods page with the chat panel open gives segments
        // "recommendations", "natural-disasters", "floods" and the query actions = "chat". The
        // last part of the state is left as ValueNone.
        return new UriState(ListModule.Map(FSharpFunc<string, ReadOnlyMemory<char>>.FromConverter(segment => segment.AsMemory()), segments), query, FSharpValueOption<ReadOnlyMemory<char>>.ValueNone);
    }

    /// <summary>
    /// The topic key comes first, then the sub page key when one is set. For example,
    /// DomesticViolence with HotLine gives "domestic-violence", "hot-line", and DomesticViolence
    /// with no sub page gives just "domestic-violence".
    /// </summary>
    internal static FSharpList<string> segmentsOf(RecommendationsPageLocation location)
    {
        static FSharpList<string> of<T>(string topic, (string Key, T Location)[] keys, FSharpValueOption<T> page) =>
            FSharpList<string>.Cons(topic, page.IsNone ? FSharpList<string>.Empty : ListModule.Singleton(keyOf(keys, page.Item)));
        // The last arm casts, so any case not matched by the three arms above must be
        // EarlyMarriage, or the cast throws.
        return location switch
        {
            RecommendationsPageLocation.TobaccoControl l => of("tobacco-control", tobaccoControlKeys, l.item),
            RecommendationsPageLocation.DomesticViolence l => of("domestic-violence", domesticViolenceKeys, l.item),
            RecommendationsPageLocation.NaturalDisasters l => of("natural-disasters", naturalDisastersKeys, l.item),
            _ => of("early-marriage", earlyMarriageKeys, ((RecommendationsPageLocation.EarlyMarriage)location).item),
        };
    }

    /// <summary>
    /// Where the header's back link leads: the recommendations list, or the page of a topic.
    /// </summary>
    public static Location ofHeaderBack(Header.Back back)
    {
        // The only Back case that is not a topic, Recommendations, leaves the topic unset and so
        // leads to the recommendations list. A topic leads to its own page with no sub page; for
        // example, NaturalDisasters is written as "recommendations/natural-disasters".
        FSharpValueOption<RecommendationsPageLocation> topic = back.Tag switch
        {
            Header.Back.Tags.TobaccoControl => FSharpValueOption<RecommendationsPageLocation>.NewValueSome(RecommendationsPageLocation.NewTobaccoControl(FSharpValueOption<TobaccoControlLocation>.ValueNone)),
            Header.Back.Tags.DomesticViolence => FSharpValueOption<RecommendationsPageLocation>.NewValueSome(RecommendationsPageLocation.NewDomesticViolence(FSharpValueOption<DomesticViolenceLocation>.ValueNone)),
            Header.Back.Tags.NaturalDisasters => FSharpValueOption<RecommendationsPageLocation>.NewValueSome(RecommendationsPageLocation.NewNaturalDisasters(FSharpValueOption<NaturalDisastersLocation>.ValueNone)),
            Header.Back.Tags.EarlyMarriage => FSharpValueOption<RecommendationsPageLocation>.NewValueSome(RecommendationsPageLocation.NewEarlyMarriage(FSharpValueOption<EarlyMarriageLocation>.ValueNone)),
            _ => FSharpValueOption<RecommendationsPageLocation>.ValueNone,
        };
        return new Location(PageLocation.NewRecommendationsPage(topic), FSharpValueOption<ActionsLocation>.ValueNone);
    }

    /// <summary>
    /// The page a tab links to, with no panel open.
    /// </summary>
    public static Location ofTabBarNavigationItem(TabBar.NavigationItem navigationItem)
    {
        // Tags other than Recommendations and Profile fall through to the main page. The
        // recommendations tab opens the list rather than a topic.
        PageLocation page = navigationItem.Tag switch
        {
            TabBar.NavigationItem.Tags.Recommendations => PageLocation.NewRecommendationsPage(FSharpValueOption<RecommendationsPageLocation>.ValueNone),
            TabBar.NavigationItem.Tags.Profile => PageLocation.ProfilePage,
            _ => PageLocation.MainPage,
        };
        return new Location(page, FSharpValueOption<ActionsLocation>.ValueNone);
    }

    /// <summary>
    /// Reads an optional path segment with the text parser, which must read all of it. No segment
    /// left gives ValueNone and consumes nothing; a segment the parser refuses fails.
    /// </summary>
    [Serializable]
    internal abstract class OptionalSegmentParser : FSharpFunc<UriState, FSharpValueOption<(FSharpValueOption<string>, UriState)>>
    {
        /// <summary>
        /// Reads the text of one segment and must consume all of it for the segment to count.
        /// </summary>
        public Parser<ReadOnlyMemory<char>, string> parser;
        /// <summary>
        /// Takes the next path segment from the URI state; if it fails, that is read as no segment
        /// being left.
        /// </summary>
        public Parser<UriState, ReadOnlyMemory<char>> segmentParser;

        private protected OptionalSegmentParser(Parser<ReadOnlyMemory<char>, string> parser, Parser<UriState, ReadOnlyMemory<char>> segmentParser)
        {
            this.parser = parser;
            this.segmentParser = segmentParser;
        }

        public override FSharpValueOption<(FSharpValueOption<string>, UriState)> Invoke(UriState state)
        {
            // The segment is taken before the text is read, so when the text check fails the
            // caller's state is not advanced either.
            FSharpValueOption<(ReadOnlyMemory<char>, UriState)> segment = segmentParser.Parser.Invoke(state);
            if (segment.IsNone)
            {
                return FSharpValueOption<(FSharpValueOption<string>, UriState)>.NewValueSome((FSharpValueOption<string>.ValueNone, state));
            }
            FSharpValueOption<(string, ReadOnlyMemory<char>)> text = parser.Parser.Invoke(segment.Item.Item1);
            // A text parser that fails, or leaves characters of the segment unread, rejects the
            // whole segment instead of producing a partial key.
            if (text.IsNone || !text.Item.Item2.IsEmpty)
            {
                return FSharpValueOption<(FSharpValueOption<string>, UriState)>.ValueNone;
            }
            // On success, returns the segment's text together with the state after that segment.
            return FSharpValueOption<(FSharpValueOption<string>, UriState)>.NewValueSome((FSharpValueOption<string>.NewValueSome(text.Item.Item1), segment.Item.Item2));
        }
    }

    /// <summary>
    /// Adds nothing to the base class. Both parser and PageParser build one to read a page key or
    /// topic key from the next segment.
    /// </summary>
    [Serializable]
    internal sealed class PathSegmentKeyParser : OptionalSegmentParser
    {
        internal PathSegmentKeyParser(Parser<ReadOnlyMemory<char>, string> parser, Parser<UriState, ReadOnlyMemory<char>> segmentParser) : base(parser, segmentParser) { }
    }

    /// <summary>
    /// This class and the two after it also add nothing to OptionalSegmentParser; each is the same
    /// behaviour under a separate type.
    /// </summary>
    [Serializable]
    internal sealed class DomesticViolenceSegmentKeyParser : OptionalSegmentParser
    {
        internal DomesticViolenceSegmentKeyParser(Parser<ReadOnlyMemory<char>, string> parser, Parser<UriState, ReadOnlyMemory<char>> segmentParser) : base(parser, segmentParser) { }
    }

    [Serializable]
    internal sealed class NaturalDisastersSegmentKeyParser : OptionalSegmentParser
    {
        internal NaturalDisastersSegmentKeyParser(Parser<ReadOnlyMemory<char>, string> parser, Parser<UriState, ReadOnlyMemory<char>> segmentParser) : base(parser, segmentParser) { }
    }

    [Serializable]
    internal sealed class EarlyMarriageSegmentKeyParser : OptionalSegmentParser
    {
        internal EarlyMarriageSegmentKeyParser(Parser<ReadOnlyMemory<char>, string> parser, Parser<UriState, ReadOnlyMemory<char>> segmentParser) : base(parser, segmentParser) { }
    }

    /// <summary>
    /// Reads a topic's optional sub page key: none is the topic's own page, a known key its sub
    /// page, and any other key is no location.
    /// </summary>
    [Serializable]
    internal abstract class TopicParser<T> : FSharpFunc<UriState, FSharpValueOption<(RecommendationsPageLocation, UriState)>>
    {
        public Parser.Builder builder;
        /// <summary>
        /// Reads the optional sub page segment; if it fails, the topic fails too.
        /// </summary>
        public Parser<UriState, FSharpValueOption<string>> keyParser;

        private protected TopicParser(Parser.Builder builder, Parser<UriState, FSharpValueOption<string>> keyParser)
        {
            this.builder = builder;
            this.keyParser = keyParser;
        }

        /// <summary>
        /// The topic's key table; each subclass returns one of the tables above.
        /// </summary>
        private protected abstract (string Key, T Location)[] Keys { get; }

        /// <summary>
        /// Wraps the sub page in the topic's case, where ValueNone means the topic's own page.
        /// </summary>
        private protected abstract RecommendationsPageLocation Topic(FSharpValueOption<T> page);

        public override FSharpValueOption<(RecommendationsPageLocation, UriState)> Invoke(UriState state)
        {
            FSharpValueOption<(FSharpValueOption<string>, UriState)> key = keyParser.Parser.Invoke(state);
            // A segment that the key parser rejects means the whole topic read fails.
            if (key.IsNone)
            {
                return FSharpValueOption<(RecommendationsPageLocation, UriState)>.ValueNone;
            }
            (FSharpValueOption<string> page, UriState rest) = key.Item;
            if (page.IsNone)
            {
                // With no segment left, the result is the topic page itself, and reading continues
                // from the state the key parser returned.
                return FSharpValueOption<(RecommendationsPageLocation, UriState)>.NewValueSome((Topic(FSharpValueOption<T>.ValueNone), rest));
            }
            // For example, NaturalDisastersTopicParser reading "wind" gives NaturalDisasters with
            // Wind, while "tornado" is not in the table, so the read fails instead of falling back
            // to the topic page.
            FSharpValueOption<T> location = ofKey(Keys, page.Item);
            return location.IsNone
                ? FSharpValueOption<(RecommendationsPageLocation, UriState)>.ValueNone
                : FSharpValueOption<(RecommendationsPageLocation, UriState)>.NewValueSome((Topic(location), rest));
        }
    }

    /// <summary>
    /// Ties the tobacco control table and case to TopicParser; the three subclasses after it follow
    /// the same pattern for their own topic.
    /// </summary>
    [Serializable]
    internal sealed class TobaccoControlTopicParser : TopicParser<TobaccoControlLocation>
    {
        internal TobaccoControlTopicParser(Parser.Builder builder, Parser<UriState, FSharpValueOption<string>> keyParser) : base(builder, keyParser) { }
        private protected override (string Key, TobaccoControlLocation Location)[] Keys => tobaccoControlKeys;
        private protected override RecommendationsPageLocation Topic(FSharpValueOption<TobaccoControlLocation> page) => RecommendationsPageLocation.NewTobaccoControl(page);
    }

    [Serializable]
    internal sealed class DomesticViolenceTopicParser : TopicParser<DomesticViolenceLocation>
    {
        internal DomesticViolenceTopicParser(Parser.Builder builder, Parser<UriState, FSharpValueOption<string>> keyParser) : base(builder, keyParser) { }
        private protected override (string Key, DomesticViolenceLocation Location)[] Keys => domesticViolenceKeys;
        private protected override RecommendationsPageLocation Topic(FSharpValueOption<DomesticViolenceLocation> page) => RecommendationsPageLocation.NewDomesticViolence(page);
    }

    [Serializable]
    internal sealed class NaturalDisastersTopicParser : TopicParser<NaturalDisastersLocation>
    {
        internal NaturalDisastersTopicParser(Parser.Builder builder, Parser<UriState, FSharpValueOption<string>> keyParser) : base(builder, keyParser) { }
        private protected override (string Key, NaturalDisastersLocation Location)[] Keys => naturalDisastersKeys;
        private protected override RecommendationsPageLocation Topic(FSharpValueOption<NaturalDisastersLocation> page) => RecommendationsPageLocation.NewNaturalDisasters(page);
    }

    [Serializable]
    internal sealed class EarlyMarriageTopicParser : TopicParser<EarlyMarriageLocation>
    {
        internal EarlyMarriageTopicParser(Parser.Builder builder, Parser<UriState, FSharpValueOption<string>> keyParser) : base(builder, keyParser) { }
        private protected override (string Key, EarlyMarriageLocation Location)[] Keys => earlyMarriageKeys;
        private protected override RecommendationsPageLocation Topic(FSharpValueOption<EarlyMarriageLocation> page) => RecommendationsPageLocation.NewEarlyMarriage(page);
    }

    /// <summary>
    /// An unknown topic: fails without consuming anything.
    /// </summary>
    [Serializable]
    internal sealed class UnknownTopicParser : FSharpFunc<UriState, FSharpValueOption<(RecommendationsPageLocation, UriState)>>
    {
        /// <summary>
        /// One shared instance; the parser keeps no state, so a single instance serves every use.
        /// </summary>
        internal static readonly UnknownTopicParser eam = new UnknownTopicParser();

        public override FSharpValueOption<(RecommendationsPageLocation, UriState)> Invoke(UriState state) =>
            FSharpValueOption<(RecommendationsPageLocation, UriState)>.ValueNone;
    }

    /// <summary>
    /// Lifts a topic result into an optional topic so it can stand where no topic is also allowed.
    /// A failure stays a failure, and the inner parser's remaining state is passed on.
    /// </summary>
    [Serializable]
    internal sealed class SomeTopicParser : FSharpFunc<UriState, FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)>>
    {
        public Parser<UriState, RecommendationsPageLocation> parser;

        internal SomeTopicParser(Parser<UriState, RecommendationsPageLocation> parser) => this.parser = parser;

        public override FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)> Invoke(UriState state)
        {
            FSharpValueOption<(RecommendationsPageLocation, UriState)> result = parser.Parser.Invoke(state);
            return result.IsNone
                ? FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)>.ValueNone
                : FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)>.NewValueSome((FSharpValueOption<RecommendationsPageLocation>.NewValueSome(result.Item.Item1), result.Item.Item2));
        }
    }

    /// <summary>
    /// Succeeds with the stored optional topic without reading anything. For example, with
    /// ValueNone it yields no topic and leaves the state as it was.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTopicParser : FSharpFunc<UriState, FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)>>
    {
        public FSharpValueOption<RecommendationsPageLocation> value;

        internal ReturnTopicParser(FSharpValueOption<RecommendationsPageLocation> value) => this.value = value;

        public override FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)> Invoke(UriState state) =>
            FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)>.NewValueSome((value, state));
    }

    /// <summary>
    /// Wraps the optional topic in a recommendations page, so ValueNone becomes the list and a
    /// topic becomes that topic's page. A failure passes through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TopicToRecommendationsPageParser : FSharpFunc<UriState, FSharpValueOption<(PageLocation, UriState)>>
    {
        public Parser<UriState, FSharpValueOption<RecommendationsPageLocation>> parser;

        internal TopicToRecommendationsPageParser(Parser<UriState, FSharpValueOption<RecommendationsPageLocation>> parser) => this.parser = parser;

        public override FSharpValueOption<(PageLocation, UriState)> Invoke(UriState state)
        {
            FSharpValueOption<(FSharpValueOption<RecommendationsPageLocation>, UriState)> result = parser.Parser.Invoke(state);
            return result.IsNone
                ? FSharpValueOption<(PageLocation, UriState)>.ValueNone
                : FSharpValueOption<(PageLocation, UriState)>.NewValueSome((PageLocation.NewRecommendationsPage(result.Item.Item1), result.Item.Item2));
        }
    }

    /// <summary>
    /// Reads the recommendations page after its "recommendations" segment; ma reads the topic.
    /// </summary>
    internal sealed partial class RecommendationsPageParser
    {
        public Parser<UriState, FSharpValueOption<string>> ma;

        internal RecommendationsPageParser(Parser<UriState, FSharpValueOption<string>> ma) => this.ma = ma;
    }

    /// <summary>
    /// Reads the page from the path: no segment is the main page, then "profile" and
    /// "recommendations"; any other first segment is no location.
    /// </summary>
    [Serializable]
    internal sealed class PageParser : FSharpFunc<UriState, FSharpValueOption<(PageLocation, UriState)>>
    {
        /// <summary>
        /// Reads the first path segment, or reports that there is none.
        /// </summary>
        public Parser<UriState, FSharpValueOption<string>> keyParser;

        internal PageParser(Parser<UriState, FSharpValueOption<string>> keyParser) => this.keyParser = keyParser;

        public override FSharpValueOption<(PageLocation, UriState)> Invoke(UriState state)
        {
            FSharpValueOption<(FSharpValueOption<string>, UriState)> key = keyParser.Parser.Invoke(state);
            if (key.IsNone)
            {
                // A first segment that the key parser rejects means the page read fails.
                return FSharpValueOption<(PageLocation, UriState)>.ValueNone;
            }
            (FSharpValueOption<string> page, UriState rest) = key.Item;
            // Segment names match ordinally and case-sensitively, so "Profile" matches nothing
            // here. A "recommendations" page gets a fresh segment key parser for the topic segment
            // that may follow.
            FSharpFunc<UriState, FSharpValueOption<(PageLocation, UriState)>> pageParser = !page.IsSome ? new ReturnLocationParser(PageLocation.MainPage)
                : page.Item == "profile" ? new ReturnLocationParser(PageLocation.ProfilePage)
                : page.Item == "recommendations" ? new RecommendationsPageParser(new Parser<UriState, FSharpValueOption<string>>(new PathSegmentKeyParser(Parser.Char.AnyString, Parser.Uri.segmentMemory)))
                : NoLocationParser.Instance;
            // The chosen parser starts after the first segment, so a recommendations page reads
            // its topic from the next segment rather than from "recommendations" again.
            return pageParser.Invoke(rest);
        }
    }

    /// <summary>
    /// Makes the location of the page and the panel key, once no path is left; an unknown panel
    /// key is no location.
    /// </summary>
    [Serializable]
    internal sealed class LocationParser : FSharpFunc<UriState, FSharpValueOption<(Location, UriState)>>
    {
        /// <summary>
        /// Yields the page and the raw panel key taken from the query.
        /// </summary>
        public Parser<UriState, (PageLocation, FSharpValueOption<string>)> parser;

        internal LocationParser(Parser<UriState, (PageLocation, FSharpValueOption<string>)> parser) => this.parser = parser;

        public override FSharpValueOption<(Location, UriState)> Invoke(UriState state)
        {
            FSharpValueOption<((PageLocation, FSharpValueOption<string>), UriState)> result = parser.Parser.Invoke(state);
            // This check runs before the panel key is looked up, so segments left after the page
            // reject the address even when the query is valid.
            if (result.IsNone || Parser.Uri.noSegment.Parser.Invoke(result.Item.Item2).IsNone)
            {
                return FSharpValueOption<(Location, UriState)>.ValueNone;
            }
            ((PageLocation page, FSharpValueOption<string> key), UriState rest) = result.Item;
            if (key.IsNone)
            {
                // With no panel key, the location has no panel open, and the state is returned as
                // it was.
                return FSharpValueOption<(Location, UriState)>.NewValueSome((new Location(page, FSharpValueOption<ActionsLocation>.ValueNone), rest));
            }
            // The lookup is exact, so "chat" gives ActionsLocation.Chat and any key missing from
            // actionsKeys fails below.
            FSharpValueOption<ActionsLocation> actions = ofKey(actionsKeys, key.Item);
            if (actions.IsNone)
            {
                return FSharpValueOption<(Location, UriState)>.ValueNone;
            }
            // ReturnActionsLocationParser always returns a value and keeps the state, so
            // panel.Item holds a value here.
            FSharpValueOption<(ActionsLocation, UriState)> panel = new ReturnActionsLocationParser(actions.Item).Invoke(rest);
            return FSharpValueOption<(Location, UriState)>.NewValueSome((new Location(page, FSharpValueOption<ActionsLocation>.NewValueSome(panel.Item.Item1)), panel.Item.Item2));
        }
    }

    internal sealed partial class ReturnActionsLocationParser
    {
        /// <summary>
        /// Always gives the panel it was made with and consumes nothing.
        /// </summary>
        public override FSharpValueOption<(ActionsLocation, UriState)> Invoke(UriState state) =>
            FSharpValueOption<(ActionsLocation, UriState)>.NewValueSome((a, state));
    }
}
