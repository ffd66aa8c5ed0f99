/*
 * Tests two layers of parsers. Character parsers read ReadOnlyMemory<char> and return the value
 * with the unread rest, or ValueNone. URI parsers read a parsed URI state and consume its
 * segments, query values and fragment. StateOf parses a whole address into that state and asserts
 * that nothing is left unread, so a URI test fails at setup if its address does not fully parse. A
 * URI parser returns the state without what it read, so calling it again on that state reads the
 * next item.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using Parsers = GarteNex.Platform.Domain.Parser;
using UriState = GarteNex.Platform.Domain.Parser.Uri.State;

namespace GarteNex.Tests.Platform.Parser;

public class ParserTests
{
    /// <summary>
    /// The result tuple holds the parsed value, then the input left unread.
    /// </summary>
    static FSharpValueOption<(T, ReadOnlyMemory<char>)> Run<T>(Parser<ReadOnlyMemory<char>, T> parser, string input) =>
        parser.Parser.Invoke(input.AsMemory());

    static UriState StateOf(string uri)
    {
        var result = Run(Parsers.Char.Uri.state, uri);
        Assert.True(result.IsSome);
        Assert.True(result.Item.Item2.IsEmpty);
        return result.Item.Item1;
    }

    /// <summary>
    /// A query key is optional: ValueSome names a key, and ValueNone selects a bare value that has
    /// no key.
    /// </summary>
    static FSharpValueOption<string> Key(string key) => FSharpValueOption<string>.NewValueSome(key);

    [Fact]
    public void AnAddressIsReadIntoDecodedSegmentsQueryValuesAndFragmentThatParsersTakeInTurn()
    {
        // The path holds a percent-encoded space and ends in a slash; key n appears twice, bare
        // has no value, and the fragment holds an escape.
        var state = StateOf("/recommendations/tobacco%20control/?lang=ka&n=1&n=2&bare#top%21");

        // segment returns the first decoded segment and a state without it.
        var segment = Parsers.Uri.segment.Parser.Invoke(state).Item;
        Assert.Equal("recommendations", segment.Item1);
        var second = Parsers.Uri.segment.Parser.Invoke(segment.Item2).Item;
        Assert.Equal("tobacco control", second.Item1);
        // After two segments, the trailing slash leaves no segment, so noSegment matches.
        Assert.True(Parsers.Uri.noSegment.Parser.Invoke(second.Item2).IsSome);

        // Repeated values of a key are read in order, each read taking away the value it returns.
        var first = Parsers.Uri.queryValue(Key("n")).Parser.Invoke(state).Item;
        var next = Parsers.Uri.queryValue(Key("n")).Parser.Invoke(first.Item2).Item;
        Assert.Equal(("1", "2"), (first.Item1, next.Item1));
        // Once both values of n are taken, queryValue fails for n and noQueryValue succeeds.
        Assert.True(Parsers.Uri.queryValue(Key("n")).Parser.Invoke(next.Item2).IsNone);
        Assert.True(Parsers.Uri.noQueryValue(Key("n")).Parser.Invoke(next.Item2).IsSome);
        Assert.Equal("bare", Parsers.Uri.queryValue(FSharpValueOption<string>.ValueNone).Parser.Invoke(state).Item.Item1);

        // The fragment is decoded as well, and reading it removes it from the state.
        var fragment = Parsers.Uri.fragment.Parser.Invoke(state).Item;
        Assert.Equal("top!", fragment.Item1);
        Assert.True(Parsers.Uri.noFragment.Parser.Invoke(fragment.Item2).IsSome);
        // noFragment fails while the fragment is still in the state.
        Assert.True(Parsers.Uri.noFragment.Parser.Invoke(state).IsNone);
    }

    [Fact]
    public void MalformedUriPartsDoNotMatchAndLeaveTheRestUnread()
    {
        // G is not a hex digit, so the escape does not match.
        Assert.True(Run(Parsers.Char.Uri.pctEncoded, "%G1").IsNone);
        // Lowercase hex is accepted, and the value is the decoded byte.
        Assert.Equal((byte)0x2F, Run(Parsers.Char.Uri.pctEncoded, "%2f").Item.Item1);

        // A bad escape ends the path: the state parser stops there, so a whole-input parse fails.
        var result = Run(Parsers.Char.Uri.state, "a/b%zz/c");
        // Everything from the bad escape on stays unread.
        Assert.Equal("%zz/c", result.Item.Item2.ToString());
        // The segments read before the bad escape are kept.
        Assert.Equal(new[] { "a", "b" }, result.Item.Item1.Segments.Select(s => s.ToString()));
    }

    [Fact]
    public void ParsingInsideASegmentOrQueryValuePutsTheUnreadRestBackAndFailsOnBadText()
    {
        // The first segment is digits followed by x, and the id value is 7 followed by abc.
        var state = StateOf("12x/y?id=7abc");
        var integer = Parsers.Char.Integer;

        // segmentWith parses inside the segment and puts the unread x back as the first segment,
        // ahead of y.
        var number = Parsers.Uri.segmentWith(integer).Parser.Invoke(state).Item;
        Assert.Equal(12L, number.Item1);
        Assert.Equal(new[] { "x", "y" }, number.Item2.Segments.Select(s => s.ToString()));

        var id = Parsers.Uri.queryValueWith(Key("id"), integer).Parser.Invoke(state).Item;
        Assert.Equal(7L, id.Item1);
        // In the same way, the unread abc stays behind as the id value.
        Assert.Equal("abc", Parsers.Uri.queryValue(Key("id")).Parser.Invoke(id.Item2).Item.Item1);

        // A missing key gives ValueNone and returns the state unchanged.
        var missing = Parsers.Uri.optionalQueryValueWith(Key("page"), integer).Parser.Invoke(state).Item;
        Assert.True(missing.Item1.IsNone);
        Assert.Equal(state, missing.Item2);
        // A present value the inner parser cannot read makes the whole optional parse fail, rather
        // than giving ValueNone.
        Assert.True(Parsers.Uri.optionalQueryValueWith(Key("id"), Parsers.Char.Guid).Parser.Invoke(state).IsNone);
        // x has no leading digits, so segmentWith fails on it.
        Assert.True(Parsers.Uri.segmentWith(integer).Parser.Invoke(number.Item2).IsNone);
    }

    [Fact]
    public void IntegersTakeASignAndDigitsAndRejectOverflowAndNonDigits()
    {
        // The sign and digits are read, and the first non-digit ends the number.
        var parsed = Run(Parsers.Char.Integer, "-42rest").Item;
        Assert.Equal((-42L, "rest"), (parsed.Item1, parsed.Item2.ToString()));
        // The smallest long parses, though its magnitude does not fit as a positive long; one more
        // than the largest long is refused.
        Assert.Equal(long.MinValue, Run(Parsers.Char.Integer, "-9223372036854775808").Item.Item1);
        Assert.True(Run(Parsers.Char.Integer, "9223372036854775808").IsNone);
        // A sign with no digits does not match.
        Assert.True(Run(Parsers.Char.Integer, "-x").IsNone);

        // Uppercase F reads as 15, and g is refused.
        Assert.Equal((byte)15, Run(Parsers.Char.HexDigit, "F").Item.Item1);
        Assert.True(Run(Parsers.Char.HexDigit, "g").IsNone);
    }

    [Fact]
    public void CharParsersMatchTheirClassOnly()
    {
        Assert.Equal('Q', Run(Parsers.Char.CharUpper, "Qa").Item.Item1);
        Assert.True(Run(Parsers.Char.CharUpper, "q").IsNone);
        Assert.True(Run(Parsers.Char.CharDigit, "a").IsNone);
        // CharSpace matches the space character only, not a tab.
        Assert.True(Run(Parsers.Char.CharSpace, " ").IsSome);
        Assert.True(Run(Parsers.Char.CharSpace, "\t").IsNone);
        Assert.True(Run(Parsers.Char.CharTab, "\t").IsSome);
        // CharEof fails while any input remains.
        Assert.True(Run(Parsers.Char.CharEof, "x").IsNone);
        // CharEol takes CR and LF together, leaving nothing unread.
        Assert.Equal("", Run(Parsers.Char.CharEol, "\r\n").Item.Item2.ToString());
        // StringIgnoreCase returns the text as it appears in the input, not the pattern.
        Assert.Equal("AbC", Run(Parsers.Char.StringIgnoreCase("abc"), "AbCd").Item.Item1);
        Assert.True(Run(Parsers.Char.String("abc"), "AbC").IsNone);
    }

    [Fact]
    public void BuilderStepsRunInOrderAndAFailureFallsBackToTheStartOfTheInput()
    {
        var builder = ParserBuilder.parser;
        // signed reads a '#' and then an integer, dropping the character.
        var signed = builder.Bind(Parsers.Char.ExactChar('#'),
            FSharpFunc<char, Parser<ReadOnlyMemory<char>, long>>.FromConverter(_ => Parsers.Char.Integer));
        // MergeSources runs signed, then AnyString on the rest, and pairs their results.
        var pair = builder.MergeSources(signed, Parsers.Char.AnyString);
        Assert.Equal((5L, "x"), Run(pair, "#5x").Item.Item1);
        // With no digits after '#', the pair fails as a whole.
        Assert.True(Run(pair, "#x").IsNone);

        // TryWith tries the number first; on failure, the second parser runs from the start of the
        // input, which is why it can match "#x" whole.
        var orWord = builder.TryWith(builder.BindReturn(signed, FSharpFunc<long, string>.FromConverter(n => n.ToString())),
            FSharpFunc<Unit, Parser<ReadOnlyMemory<char>, string>>.FromConverter(_ => Parsers.Char.String("#x")));
        Assert.Equal("#x", Run(orWord, "#x").Item.Item1);
        Assert.Equal("5", Run(orWord, "#5").Item.Item1);
    }

    [Fact]
    public void AStateIsWrittenBackEscapedAndStatesAppendInOrder()
    {
        // Segments and query values are escaped when written, and the fragment is given as
        // ValueSome of an empty string.
        var written = Parsers.Uri.asUri(new Parsers.Uri.StateOfStrings(
            ListModule.OfArray(new[] { "a b", "c" }),
            MapModule.OfArray(new[] { Tuple.Create(Key("k"), ListModule.OfArray(new[] { "v&w" })), Tuple.Create(FSharpValueOption<string>.ValueNone, ListModule.OfArray(new[] { "bare" })) }),
            FSharpValueOption<string>.NewValueSome("")));
        // The bare value is written before k, and the empty fragment adds nothing to the text.
        Assert.Equal("a%20b/c?bare&k=v%26w", written);

        // Append joins segments and query values in order and keeps the left fragment.
        var both = UriState.Append(StateOf("a?k=1#f"), StateOf("b?k=2#g"));
        Assert.Equal(new[] { "a", "b" }, both.Segments.Select(s => s.ToString()));
        Assert.Equal(new[] { "1", "2" }, both.Query[Key("k")].Select(s => s.ToString()));
        Assert.Equal("f", both.Fragment.Item.ToString());
        // Appending two empty states gives a state with no segments.
        Assert.True(UriState.Append(UriState.Empty, UriState.Empty).Segments.IsEmpty);
    }
}
