/*
 * Forwards a fixed set of names to static members of Defaults.CharCombinators, so code that reads
 * UriModule.UriComponents gets the parser values held there. Each member is an expression-bodied
 * getter with no logic of its own: nothing is stored in UriModule, and the target is read again on
 * every access. Six parsers take Parser.Uri.State, three members are plain option values rather
 * than parsers, and the rest are parsers over ReadOnlyMemory<char>. Callers bind by name, so
 * renaming a member or pointing it at another target changes what every caller receives, and
 * changing a target's type changes the type callers must handle.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using CharCombinators = global::Defaults.CharCombinators;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The parser modules' values by the names Parser.Char, Parser.Char.Uri and Parser.Uri read
/// them under. The values themselves are built once, in Defaults.CharCombinators, in order; each
/// name here reads the field at its place in that order.
/// </summary>
internal static class UriModule
{
    /// <summary>
    /// Nested in UriModule, so members are reached as UriModule.UriComponents plus the name; the
    /// CharCombinators alias is rooted at global::Defaults, so a Defaults namespace under GarteNex
    /// cannot capture it.
    /// </summary>
    internal static class UriComponents
    {
        /// <summary>
        /// The Segment trio differs only in result type: ReadOnlyMemory&lt;char&gt; here, string in
        /// SegmentParser and Unit in NoSegmentParser, which hands the caller no value; pick the one
        /// whose result the caller needs to keep.
        /// </summary>
        internal static Parser<Parser.Uri.State, ReadOnlyMemory<char>> SegmentMemoryParser => CharCombinators.UriMemory;
        internal static Parser<Parser.Uri.State, string> SegmentParser => CharCombinators.UriString;
        internal static Parser<Parser.Uri.State, Unit> NoSegmentParser => CharCombinators.UriSkip;
        /// <summary>
        /// The Fragment trio has the same three result types as the Segment trio and reads the
        /// CharCombinators members that carry a Span suffix, so a caller switches between the two
        /// groups only by changing which name it uses.
        /// </summary>
        internal static Parser<Parser.Uri.State, ReadOnlyMemory<char>> FragmentMemoryParser => CharCombinators.UriMemorySpan;
        internal static Parser<Parser.Uri.State, string> FragmentParser => CharCombinators.UriStringSpan;
        internal static Parser<Parser.Uri.State, Unit> NoFragmentParser => CharCombinators.UriSkipSpan;

        /// <summary>
        /// From here on the input type is ReadOnlyMemory&lt;char&gt; rather than Parser.Uri.State,
        /// so these parsers cannot be passed where a parser over the URI state is expected; the
        /// property names carry no meaning, so the target member on the right is the only guide to
        /// which parser a name returns.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, char> alt => CharCombinators.AnyChar;
        internal static Parser<ReadOnlyMemory<char>, char> alu => CharCombinators.CharUpper;
        internal static Parser<ReadOnlyMemory<char>, char> alv => CharCombinators.CharLower;
        internal static Parser<ReadOnlyMemory<char>, char> alw => CharCombinators.CharNumber;
        internal static Parser<ReadOnlyMemory<char>, char> alx => CharCombinators.CharDigit;
        internal static Parser<ReadOnlyMemory<char>, char> aly => CharCombinators.CharLetter;
        internal static Parser<ReadOnlyMemory<char>, char> alz => CharCombinators.CharLetterOrDigit;
        internal static Parser<ReadOnlyMemory<char>, char> ama => CharCombinators.CharWhiteSpace;
        internal static Parser<ReadOnlyMemory<char>, char> amb => CharCombinators.CharSeparator;
        /// <summary>
        /// amc and amd yield Unit, so a caller gets no value from them, unlike the char-typed
        /// neighbours; amv and amy further down have the same result type.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, Unit> amc => CharCombinators.CharEof;
        internal static Parser<ReadOnlyMemory<char>, Unit> amd => CharCombinators.CharEol;
        internal static Parser<ReadOnlyMemory<char>, char> ame => CharCombinators.CharUnicodeLetter;
        internal static Parser<ReadOnlyMemory<char>, char> amf => CharCombinators.CharPunctuation;
        internal static Parser<ReadOnlyMemory<char>, char> amg => CharCombinators.CharSymbol;
        internal static Parser<ReadOnlyMemory<char>, char> amh => CharCombinators.CharOptional;
        /// <summary>
        /// ami yields FSharpValueOption&lt;char&gt;, a struct that is either ValueNone or ValueSome
        /// holding a char, so a caller must handle both cases; aml, amm, amn, amp and amq share
        /// this type.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> ami => CharCombinators.CharOptionValue;
        internal static Parser<ReadOnlyMemory<char>, char> amj => CharCombinators.CharAsciiLetter;
        internal static Parser<ReadOnlyMemory<char>, char> amk => CharCombinators.CharOptionalAscii;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> aml => CharCombinators.CharOptionOfChar;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> amm => CharCombinators.CharOptionalSpan;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> amn => CharCombinators.CharOptionOfOption;
        /// <summary>
        /// amo is a value, not a parser: it returns the FSharpValueOption&lt;char&gt; stored in
        /// CharCombinators.CharNoneValue, which has the same type as the results of the
        /// option-yielding parsers around it.
        /// </summary>
        internal static FSharpValueOption<char> amo => CharCombinators.CharNoneValue;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> amp => CharCombinators.CharOptionalChoice;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> amq => CharCombinators.CharOptionalRange;
        internal static Parser<ReadOnlyMemory<char>, char> amr => CharCombinators.CharHexLetter;
        internal static Parser<ReadOnlyMemory<char>, char> ams => CharCombinators.CharControl;
        internal static Parser<ReadOnlyMemory<char>, char> amt => CharCombinators.CharFormat;
        internal static Parser<ReadOnlyMemory<char>, char> amu => CharCombinators.CharOtherSymbol;
        internal static Parser<ReadOnlyMemory<char>, Unit> amv => CharCombinators.CharSpace;
        internal static Parser<ReadOnlyMemory<char>, char> amw => CharCombinators.CharMark;
        internal static Parser<ReadOnlyMemory<char>, char> amx => CharCombinators.CharNonBreaking;
        internal static Parser<ReadOnlyMemory<char>, Unit> amy => CharCombinators.CharTab;
        internal static Parser<ReadOnlyMemory<char>, char> amz => CharCombinators.CharLineFeed;
        internal static Parser<ReadOnlyMemory<char>, char> ana => CharCombinators.CharDigitFallback;
        /// <summary>
        /// Numeric results start here and mix widths: anb, ani, anj, anm, ann, anq, anz and aoa
        /// yield int, while ang, ans and the other long-typed members yield long; assigning a long
        /// to an int needs an explicit cast, so switching a caller between them is a type change.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, int> anb => CharCombinators.DigitValue;
        internal static Parser<ReadOnlyMemory<char>, char> anc => CharCombinators.DigitChar;
        internal static Parser<ReadOnlyMemory<char>, char> ane => CharCombinators.CharDigitRange;
        internal static Parser<ReadOnlyMemory<char>, string> anf => CharCombinators.AnyString;
        internal static Parser<ReadOnlyMemory<char>, long> ang => CharCombinators.Integer;
        /// <summary>
        /// anh yields an F# list of int, an immutable linked list; anr, aod and aoe share this
        /// type.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> anh => CharCombinators.IntegerList;
        internal static Parser<ReadOnlyMemory<char>, int> ani => CharCombinators.IntegerFirst;
        internal static Parser<ReadOnlyMemory<char>, int> anj => CharCombinators.IntegerSecond;
        internal static Parser<ReadOnlyMemory<char>, char> ank => CharCombinators.CharPlus;
        internal static Parser<ReadOnlyMemory<char>, char> anl => CharCombinators.CharMinus;
        internal static Parser<ReadOnlyMemory<char>, int> anm => CharCombinators.IntegerThird;
        internal static Parser<ReadOnlyMemory<char>, int> ann => CharCombinators.IntegerFourth;
        internal static Parser<ReadOnlyMemory<char>, char> ano => CharCombinators.CharStar;
        internal static Parser<ReadOnlyMemory<char>, char> anp => CharCombinators.CharQuestion;
        internal static Parser<ReadOnlyMemory<char>, int> anq => CharCombinators.IntegerFifth;
        internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> anr => CharCombinators.IntegerListAlt;
        internal static Parser<ReadOnlyMemory<char>, long> ans => CharCombinators.LongFirst;
        internal static Parser<ReadOnlyMemory<char>, long> ant => CharCombinators.LongSecond;
        internal static Parser<ReadOnlyMemory<char>, long> anu => CharCombinators.LongThird;
        internal static Parser<ReadOnlyMemory<char>, char> anv => CharCombinators.CharPipe;
        internal static Parser<ReadOnlyMemory<char>, char> anw => CharCombinators.CharCaret;
        internal static Parser<ReadOnlyMemory<char>, long> anx => CharCombinators.LongFourth;
        internal static Parser<ReadOnlyMemory<char>, long> any => CharCombinators.LongFifth;
        internal static Parser<ReadOnlyMemory<char>, int> anz => CharCombinators.DigitCode;
        internal static Parser<ReadOnlyMemory<char>, int> aoa => CharCombinators.IntegerSixth;
        internal static Parser<ReadOnlyMemory<char>, long> aob => CharCombinators.LongSixth;
        internal static Parser<ReadOnlyMemory<char>, long> aoc => CharCombinators.LongSeventh;
        internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> aod => CharCombinators.IntegerListBeta;
        internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> aoe => CharCombinators.IntegerListGamma;
        internal static Parser<ReadOnlyMemory<char>, long> aof => CharCombinators.LongEighth;
        internal static Parser<ReadOnlyMemory<char>, long> aog => CharCombinators.LongNinth;
        internal static Parser<ReadOnlyMemory<char>, long> aoh => CharCombinators.LongTenth;
        /// <summary>
        /// aoi yields a byte rather than a char or int, as do arv, arw, arx and asa in the next
        /// group; asb collects bytes into an FSharpList&lt;byte&gt;.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, byte> aoi => CharCombinators.HexDigit;
        internal static Parser<ReadOnlyMemory<char>, char> aoj => CharCombinators.AnyCharAlt;
        internal static Parser<ReadOnlyMemory<char>, char> aok => CharCombinators.CharAlt;

        /// <summary>
        /// The second group keeps the ReadOnlyMemory&lt;char&gt; input but yields larger pieces:
        /// chars, bytes, memory spans, lists of spans, options of spans and pairs of those options.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, char> aru => CharCombinators.UriSpanTwentySeven;
        internal static Parser<ReadOnlyMemory<char>, byte> arv => CharCombinators.UriSpanTwentyEight;
        internal static Parser<ReadOnlyMemory<char>, byte> arw => CharCombinators.UriSpanTwentyNine;
        internal static Parser<ReadOnlyMemory<char>, byte> arx => CharCombinators.UriByteTwentyFive;
        internal static Parser<ReadOnlyMemory<char>, char> ary => CharCombinators.UriCharFourteen;
        internal static Parser<ReadOnlyMemory<char>, char> arz => CharCombinators.UriSpanThirty;
        internal static Parser<ReadOnlyMemory<char>, byte> asa => CharCombinators.UriSpanThirtyOne;
        internal static Parser<ReadOnlyMemory<char>, FSharpList<byte>> asb => CharCombinators.UriBytesListDelta;
        /// <summary>
        /// asc yields a Parser.Uri.State, the same type the Segment and Fragment parsers take as
        /// input, so its result has the type those parsers run over.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, Parser.Uri.State> asc => CharCombinators.UriStateParser;
        /// <summary>
        /// asd and ase share the result type FSharpList&lt;ReadOnlyMemory&lt;char&gt;&gt;, so one
        /// can replace the other without changing callers, though each reads a different target.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> asd => CharCombinators.Path;
        internal static Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> ase => CharCombinators.PathList;
        /// <summary>
        /// asf yields a ValueTuple of two FSharpValueOption&lt;ReadOnlyMemory&lt;char&gt;&gt;; each
        /// element can be ValueNone on its own, and because both the tuple and the options are
        /// structs, the pair is returned by value.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>> asf => CharCombinators.UriAuthorityPair;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> asg => CharCombinators.OptionalUserInfo;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> ash => CharCombinators.UriSpanThirtyTwo;
        internal static Parser<ReadOnlyMemory<char>, char> asi => CharCombinators.UriCharFifteen;
        internal static Parser<ReadOnlyMemory<char>, char> asj => CharCombinators.UriCharSixteen;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> ask => CharCombinators.Query;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> asl => CharCombinators.UriSpanThirtyThree;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> asm => CharCombinators.UriSpanThirtyFour;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> asn => CharCombinators.OptionalHost;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aso => CharCombinators.UriSpanThirtyFive;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> asp => CharCombinators.OptionalPort;
        /// <summary>
        /// asq is a plain FSharpValueOption&lt;ReadOnlyMemory&lt;char&gt;&gt; value, like atd
        /// further down, not a parser; it has the same type as the results of the option-yielding
        /// parsers around it.
        /// </summary>
        internal static FSharpValueOption<ReadOnlyMemory<char>> asq => CharCombinators.NoPort;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> asr => CharCombinators.UriSpanThirtySix;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> ass => CharCombinators.UriSpanThirtySeven;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> ast => CharCombinators.OptionalScheme;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> asu => CharCombinators.UriSpanThirtyEight;
        internal static Parser<ReadOnlyMemory<char>, char> asv => CharCombinators.UriCharSeventeen;
        internal static Parser<ReadOnlyMemory<char>, char> asw => CharCombinators.UriCharEighteen;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> asx => CharCombinators.Fragment;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> asy => CharCombinators.UriSpanThirtyNine;
        internal static Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> asz => CharCombinators.UriSpanForty;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> ata => CharCombinators.OptionalFragment;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> atb => CharCombinators.UriSpanFortyOne;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> atc => CharCombinators.OptionalQuery;
        internal static FSharpValueOption<ReadOnlyMemory<char>> atd => CharCombinators.NoQuery;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> ate => CharCombinators.UriSpanFortyTwo;
        internal static Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> atf => CharCombinators.UriSpanFortyThree;
        /// <summary>
        /// atg has the same result type as asf, a pair of span options, so either can stand where
        /// the other's type is required even though they read different targets.
        /// </summary>
        internal static Parser<ReadOnlyMemory<char>, ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>> atg => CharCombinators.UriAuthorityTriple;
    }
}
