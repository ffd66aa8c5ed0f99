/*
 * Gives each of a long run of CharCombinators members a second, short name. Every property here is
 * an expression-bodied getter that forwards to one longer-named member, so reading either name
 * gives what the target gives at that moment. No alias stores anything or runs code beyond that
 * one read, so each call evaluates its target afresh. The values are F# sets and lists of chars,
 * parsers over ReadOnlyMemory<char> whose results range from one char or byte to runs of text,
 * lists and value options, plus one bare value option. Each alias names its target and declares a
 * type the target must fit, so renaming or retyping a target has to be matched here.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Defaults
{
    /// <summary>
    /// The Parser.Char.Uri values by the names that module reads them under, each the field at
    /// its place in the order CharCombinators builds them.
    /// </summary>
    internal static partial class CharCombinators
    {
        /// <summary>
        /// FSharpSet is immutable and kept sorted, so readers of this alias cannot add or remove
        /// chars from what the target yields, and membership tests take logarithmic time.
        /// </summary>
        internal static FSharpSet<char> aom => UriReservedSet;
        /// <summary>
        /// FSharpList is immutable and singly linked, so this alias keeps the target's element
        /// order, and walking it takes one step per element.
        /// </summary>
        internal static FSharpList<char> aon => GenDelimList;
        internal static FSharpSet<char> aoo => UriSubDelimSet;
        internal static FSharpList<char> aop => SubDelimList;
        /// <summary>
        /// From here the aliases are parsers over ReadOnlyMemory&lt;char&gt;, and the second type
        /// argument is the result. A char alias such as this one and a byte alias such as aot are
        /// therefore not interchangeable, even though both read the same input type.
        /// </summary>
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aoq => UriUnreservedChar;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aor => UriPctChar;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aos => UriSubChar;
        /// <summary>
        /// This is the first alias with a byte result. Whatever turns text into that byte happens
        /// in the target, not here.
        /// </summary>
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aot => UriByteOne;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aou => UriCharOne;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aov => UriCharTwo;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aow => UriByteTwo;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aox => UriHexA;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aoy => UriHexB;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aoz => UriHexC;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apa => UriHexD;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apb => UriByteThree;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apc => UriByteFour;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apd => UriByteFive;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> ape => UriByteSix;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apf => UriByteSeven;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apg => UriByteEight;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aph => Unreserved;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> api => UriCharThree;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apj => UriByteNine;
        /// <summary>
        /// Every alias is a getter without a backing field. If the target is a property that builds
        /// a new parser on each read, so does the alias; if the target is a field, every read
        /// returns that field's current value.
        /// </summary>
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apk => PctEncoded;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apl => UriByteTen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apm => UriByteEleven;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apn => UriByteTwelve;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> apo => SubDelim;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> app => UriCharFour;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apq => UriSpanSeven;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apr => UriByteThirteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aps => UriByteFourteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> apt => UriCharFive;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> apu => UriCharSix;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apv => UriByteFifteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apw => UriByteSixteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> apx => UriByteSeventeen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> apy => UriCharSeven;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> apz => UriCharEight;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aqa => UriSpanEight;
        /// <summary>
        /// A ReadOnlyMemory&lt;char&gt; result is a run of text rather than one char. The list
        /// results below gather several bytes or text runs, in list order.
        /// </summary>
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqb => SegmentSpan;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> aqc => UriBytesList;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> aqd => UriSpanNine;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> aqe => SegmentList;
        /// <summary>
        /// FSharpValueOption results let a caller tell an absent piece (ValueNone) from a present
        /// one (ValueSome), whose text may still be empty.
        /// </summary>
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aqf => OptionalSegment;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqg => Segment;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqh => UriSpanTen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aqi => OptionalSegmentAlt;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aqj => UriSpanEleven;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aqk => OptionalSegmentBeta;
        /// <summary>
        /// aql is not a parser but a bare value option. FSharpValueOption is a struct, so each read
        /// hands the caller its own copy of the target's value.
        /// </summary>
        internal static FSharpValueOption<ReadOnlyMemory<char>> aql => NoSegment;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aqm => UriSpanTwelve;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> aqn => UriSpanThirteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> aqo => SegmentListAlt;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqp => UriSpanFourteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aqq => UriCharNine;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> aqr => UriCharTen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqs => SegmentAlt;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqt => UriSpanFifteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> aqu => UriSpanSixteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> aqv => UriSpanSeventeen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> aqw => UriBytesListAlt;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aqx => UriByteEighteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aqy => UriByteNineteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aqz => PChar;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> ara => UriSpanEighteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> arb => UriByteTwenty;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> arc => UriCharEleven;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> ard => UriSpanNineteen;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> are => UriSpanTwenty;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> arf => UriSpanTwentyOne;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> arh => UriByteTwentyOne;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> ari => UriCharTwelve;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> arj => UriSpanTwentyThree;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> ark => UriSpanTwentyFour;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> arl => UriBytesListBeta;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> arm => UriSpanTwentyFive;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> arn => UriBytesListGamma;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> aro => UriByteTwentyTwo;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> arp => UriByteTwentyThree;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> arq => PCharAlt;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> arr => UriSpanTwentySix;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> ars => UriByteTwentyFour;
        internal static GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> art => UriCharThirteen;
    }
}
