/*
 * Builds a shared catalogue of parser values for characters, numbers, GUIDs and URI parts. Each
 * value sits in a static field that the static constructor fills once; apart from ParserCounter,
 * none can be reassigned afterwards. Each parser field is either a new Parser wrapping a singleton
 * such as SomeParser.Instance from the GarteNex.Platform.Domain.Parser.Char types, or the value of
 * a parser member those types already expose. Most parsers read ReadOnlyMemory<char>, while six
 * take Uri.State, the result type of UriStateParser. The delimiter lists and sets, the ValueNone
 * constants and the Builder are plain shared data. No assignment reads another field of this
 * class, so reordering the constructor only changes when the other types get initialised.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

#nullable disable

namespace Defaults
{
    internal static partial class CharCombinators
    {
        /// <summary>
        /// Takes a Uri.State, the type UriStateParser produces, instead of raw text, and yields a
        /// ReadOnlyMemory&lt;char&gt;; the constructor binds it to a new Parser around
        /// Uri.SegmentPopper.Instance. DebuggerBrowsableState.Never, used on every field here,
        /// keeps the field out of debugger variable windows, so inspect the parser types themselves
        /// when stepping through.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State, ReadOnlyMemory<char>> UriMemory;

        /// <summary>
        /// String-yielding sibling of UriMemory, bound to Uri.SegmentStringPopper.Instance over the
        /// same Uri.State input; pick this one when the caller needs a string and UriMemory when a
        /// ReadOnlyMemory&lt;char&gt; is enough.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State, string> UriString;

        /// <summary>
        /// Yields Unit, so a run reports only success or failure and carries no value; bound to
        /// Uri.EndOfPathMatcher.Instance over the same Uri.State input as UriMemory and UriString.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State, Unit> UriSkip;

        /// <summary>
        /// Second Uri.State trio, wired like the first on Uri.TakeFragment, Uri.TakeFragmentString
        /// and Uri.RequireNoFragment; this member yields ReadOnlyMemory&lt;char&gt;, UriStringSpan
        /// a string and UriSkipSpan only Unit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State, ReadOnlyMemory<char>> UriMemorySpan;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State, string> UriStringSpan;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State, Unit> UriSkipSpan;

        /// <summary>
        /// CompiledName is the FSharp.Core attribute that sets the name an F# value compiles under;
        /// on a C# field it is only metadata, so C# code keeps using the field name. This field
        /// wraps Char.AnyCharParser.Instance, reads ReadOnlyMemory&lt;char&gt; and yields one char.
        /// Char.AnyChar, which AnyCharAlt holds, is a separate member of that type.
        /// </summary>
        [CompiledName("AnyChar")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> AnyChar;

        /// <summary>
        /// Bound to Char.UpperCaseParser.Instance; CharLower just below uses
        /// Char.LowerCaseParser.Instance the same way.
        /// </summary>
        [CompiledName("CharUpper")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharUpper;

        [CompiledName("CharLower")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharLower;

        /// <summary>
        /// Bound to Char.NumericCharParser.Instance and yields the matched char, not its numeric
        /// value.
        /// </summary>
        [CompiledName("CharNumber")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharNumber;

        /// <summary>
        /// Bound to Char.DigitParser.Instance. DigitValue carries the same CompiledName string, and
        /// Char.CharDigit, a different member, is what DigitChar holds.
        /// </summary>
        [CompiledName("CharDigit")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharDigit;

        [CompiledName("CharLetter")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharLetter;

        /// <summary>
        /// Bound to Char.LetterOrDigitParser.Instance. CharMark wraps that same instance in its own
        /// Parser, so the two fields run the same underlying logic.
        /// </summary>
        [CompiledName("CharLetterOrDigit")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharLetterOrDigit;

        /// <summary>
        /// Bound to Char.WhitespaceParser.Instance; CharSeparator below wraps
        /// Char.SeparatorCharParser.Instance.
        /// </summary>
        [CompiledName("CharWhiteSpace")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharWhiteSpace;

        [CompiledName("CharSeparator")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharSeparator;

        /// <summary>
        /// Result is Unit, so this reports only whether the input matched; bound to
        /// Char.EndOfInputParser.Instance.
        /// </summary>
        [CompiledName("CharEof")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, Unit> CharEof;

        /// <summary>
        /// Also Unit-valued; bound to Char.OptionalEndParser.Instance.
        /// </summary>
        [CompiledName("CharEol")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, Unit> CharEol;

        /// <summary>
        /// Bound to Char.BackslashParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharUnicodeLetter;

        /// <summary>
        /// Bound to Char.DotParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharPunctuation;

        /// <summary>
        /// Bound to Char.ControlCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharSymbol;

        /// <summary>
        /// Not a new Parser: the constructor stores whatever Char.CharControl holds when this class
        /// initialises. That member is distinct from this class's own CharControl field, which
        /// wraps Char.QuoteParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharOptional;

        /// <summary>
        /// Yields FSharpValueOption&lt;char&gt;, so a caller can tell ValueNone apart from
        /// ValueSome with a char; bound to Char.OptionalAnyCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> CharOptionValue;

        /// <summary>
        /// Bound to Char.SignCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharAsciiLetter;

        /// <summary>
        /// Holds the value of Char.CharNonSpace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharOptionalAscii;

        /// <summary>
        /// Bound to Char.OptionalCharParser.Instance and yields an optional char.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> CharOptionOfChar;

        /// <summary>
        /// Holds Char.CharOptionalUpper; like the other FSharpValueOption&lt;char&gt; parsers it
        /// yields an optional char rather than a bare one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> CharOptionalSpan;

        /// <summary>
        /// Bound to Char.NoneCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> CharOptionOfOption;

        /// <summary>
        /// ValueNone of FSharpValueOption&lt;char&gt;, kept as a shared constant; FSharpValueOption
        /// is a struct, so reading it allocates nothing. NoSegment, NoPort and NoQuery do the same
        /// for optional slices.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpValueOption<char> CharNoneValue;

        /// <summary>
        /// Holds Char.CharOptionalDigit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> CharOptionalChoice;

        /// <summary>
        /// Holds Char.CharOptional, written fully qualified in the constructor; a bare CharOptional
        /// inside this class would bind to this class's own CharOptional field instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<char>> CharOptionalRange;

        /// <summary>
        /// Holds Char.CharSymbol, not this class's CharSymbol field, which wraps
        /// Char.ControlCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharHexLetter;

        /// <summary>
        /// Bound to Char.QuoteParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharControl;

        /// <summary>
        /// Holds Char.CharLowSurrogate.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharFormat;

        /// <summary>
        /// Holds Char.CharPunctuation, a different member from this class's CharPunctuation field,
        /// which wraps Char.DotParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharOtherSymbol;

        /// <summary>
        /// Unit-valued; bound to Char.SpaceParser.Instance.
        /// </summary>
        [CompiledName("CharSpace")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, Unit> CharSpace;

        /// <summary>
        /// Wraps Char.LetterOrDigitParser.Instance, the same instance behind CharLetterOrDigit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharMark;

        /// <summary>
        /// Holds Char.CharFormat, not this class's CharFormat field, which holds
        /// Char.CharLowSurrogate.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharNonBreaking;

        /// <summary>
        /// Unit-valued; bound to Char.TabParser.Instance.
        /// </summary>
        [CompiledName("CharTab")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, Unit> CharTab;

        /// <summary>
        /// Bound to Char.Utf16CharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharLineFeed;

        /// <summary>
        /// Holds Char.CharQuote.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharDigitFallback;

        /// <summary>
        /// Yields an int where CharDigit yields the char; bound to Char.DigitValueParser.Instance.
        /// Char.DigitValue, a separate member, is what IntegerThird holds.
        /// </summary>
        [CompiledName("CharDigit")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> DigitValue;

        /// <summary>
        /// Holds Char.CharDigit from the Char type, a different member from this class's CharDigit
        /// field, which wraps Char.DigitParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> DigitChar;

        /// <summary>
        /// Holds Char.CharBackslash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharDigitRange;

        /// <summary>
        /// Yields a string; bound to Char.RestOfInputParser.Instance.
        /// </summary>
        [CompiledName("AnyString")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, string> AnyString;

        /// <summary>
        /// Yields a long; bound to Char.Int64ParserUnit.Instance. It is assigned near the end of
        /// the constructor, which does no harm because no other assignment there reads it.
        /// </summary>
        [CompiledName("Integer")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> Integer;

        /// <summary>
        /// Yields an FSharpList&lt;int&gt;; bound to Char.IntListParser.Instance. IntegerListAlt,
        /// IntegerListBeta and IntegerListGamma share this result type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<int>> IntegerList;

        /// <summary>
        /// Bound to Char.NumberParser.Instance; yields an int.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> IntegerFirst;

        /// <summary>
        /// Bound to Char.CharCodeParser.Instance; yields an int.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> IntegerSecond;

        /// <summary>
        /// Bound to Char.SingleCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharPlus;

        /// <summary>
        /// Holds Char.CharSign.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharMinus;

        /// <summary>
        /// Holds Char.DigitValue, an int parser that is a separate member from this class's
        /// DigitValue field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> IntegerThird;

        /// <summary>
        /// Bound to Char.IntValueParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> IntegerFourth;

        /// <summary>
        /// Bound to Char.AlphaCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharStar;

        /// <summary>
        /// Holds Char.CharExponentMarker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharQuestion;

        /// <summary>
        /// Holds Char.IntegerExponent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> IntegerFifth;

        /// <summary>
        /// Holds Char.DigitList.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<int>> IntegerListAlt;

        /// <summary>
        /// First of ten long-valued fields. LongFirst, LongThird, LongFifth, LongSeventh and
        /// LongNinth wrap a parser Instance; the even-numbered ones hold existing Char members.
        /// This one wraps Char.LongParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongFirst;

        /// <summary>
        /// Holds Char.LongValue.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongSecond;

        /// <summary>
        /// Bound to Char.LongNumberParser.Instance; Char.LongThird, which LongSixth holds, is a
        /// different member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongThird;

        /// <summary>
        /// Bound to Char.IdentifierStartParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharPipe;

        /// <summary>
        /// Holds Char.CharHexPrefix.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharCaret;

        /// <summary>
        /// Holds Char.LongMax.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongFourth;

        /// <summary>
        /// Bound to Char.LongDigitsParser.Instance; Char.LongFifth, a separate member, is what
        /// LongEighth holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongFifth;

        /// <summary>
        /// Holds Char.CharDigitValue and yields an int.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> DigitCode;

        /// <summary>
        /// Holds Char.IntFirst.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, int> IntegerSixth;

        /// <summary>
        /// Holds Char.LongThird from the Char type, not this class's LongThird field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongSixth;

        /// <summary>
        /// Bound to Char.UnsignedLongParser.Instance; Char.LongSeventh is what LongTenth holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongSeventh;

        /// <summary>
        /// Bound to Char.DigitsParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<int>> IntegerListBeta;

        /// <summary>
        /// Holds Char.DigitListAlt.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<int>> IntegerListGamma;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongEighth;

        /// <summary>
        /// Bound to Char.HexLongParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongNinth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, long> LongTenth;

        /// <summary>
        /// Yields a byte; bound to Char.InertParser.Instance. UriHexA and UriHexC hold
        /// Char.HexDigit instead, a different member of the Char type.
        /// </summary>
        [CompiledName("HexDigit")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> HexDigit;

        /// <summary>
        /// Holds Char.AnyChar, distinct from this class's AnyChar field, which wraps
        /// Char.AnyCharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> AnyCharAlt;

        /// <summary>
        /// Holds Char.CharBinaryOne.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> CharAlt;

        /// <summary>
        /// Yields a System.Guid; bound to Char.GuidParser.Instance. Because the field is named
        /// Guid, a bare Guid in an expression inside this class, such as Guid.Empty, binds to this
        /// field, so write System.Guid there.
        /// </summary>
        [CompiledName("Guid")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, System.Guid> Guid;

        /// <summary>
        /// FSharpSet built from Char.Uri.GenDelimChars, not from GenDelimList, so the two agree
        /// only if that member lists the same characters. An F# set drops duplicates and keeps its
        /// elements sorted, so membership tests take logarithmic time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<char> UriReservedSet;

        /// <summary>
        /// Seven characters, head first: ':', '/', '?', '#', '[', ']', '@', the gen-delims of RFC
        /// 3986.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<char> GenDelimList;

        /// <summary>
        /// FSharpSet built from Char.Uri.SubDelimChars rather than from SubDelimList; like
        /// UriReservedSet it is sorted and free of duplicates.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<char> UriSubDelimSet;

        /// <summary>
        /// Eleven characters, head first: '!', '$', '&amp;', apostrophe, '(', ')', '*', '+', ',',
        /// ';', '=', the sub-delims of RFC 3986.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<char> SubDelimList;

        /// <summary>
        /// Bound to Char.Uri.AnyCharParser.AnyCharParserInstance. The Char.Uri parser types expose
        /// their singletons either under a type-specific name like this or as plain Instance, so
        /// check the type when adding a binding.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriUnreservedChar;

        /// <summary>
        /// Bound to Char.Uri.LetterCharParser.LetterCharParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriPctChar;

        /// <summary>
        /// Bound to Char.Uri.DigitCharParser2.DigitCharParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriSubChar;

        /// <summary>
        /// Yields a byte; bound to Char.Uri.HexByteParser.HexByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteOne;

        /// <summary>
        /// Bound to Char.Uri.SubDelimCharParser2.SubDelimCharParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharOne;

        /// <summary>
        /// Holds Char.Uri.SchemeCharParser. Char.Uri also has a member named UriCharTwo, held by
        /// UriSpanThirty, and it is not this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharTwo;

        /// <summary>
        /// Bound to Char.Uri.OctetParser.OctetParserInstance; yields a byte.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwo;

        /// <summary>
        /// Holds Char.HexDigit from the Char type, not this class's HexDigit, which wraps
        /// Char.InertParser.Instance; UriHexC holds the same member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriHexA;

        /// <summary>
        /// Holds Char.Uri.PortDigitsParser and yields a byte.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriHexB;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriHexC;

        /// <summary>
        /// Holds Char.Uri.Ipv6GroupParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriHexD;

        /// <summary>
        /// Holds Char.Uri.HostOctetParser. Char.Uri.UriByteThree is a separate member, held by
        /// UriSpanThirtyOne.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteThree;

        /// <summary>
        /// Bound to Char.Uri.PctEncodedByteParser.PctEncodedByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteFour;

        /// <summary>
        /// Bound to Char.Uri.SchemeByteParser.SchemeByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteFive;

        /// <summary>
        /// Bound to Char.Uri.UnreservedByteParser2.UnreservedByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteSix;

        /// <summary>
        /// Bound to Char.Uri.DigitByteParser.DigitByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteSeven;

        /// <summary>
        /// Bound to Char.Uri.AlphaByteParser.AlphaByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteEight;

        /// <summary>
        /// Holds Char.Uri.unreserved. The lowercase Char.Uri members unreserved, pctEncoded,
        /// subDelim, segment, pchar, path, query and fragment back the plainly named fields in this
        /// class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> Unreserved;

        /// <summary>
        /// Holds Char.Uri.ColonCharParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharThree;

        /// <summary>
        /// Holds Char.Uri.SegmentNzByteParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteNine;

        /// <summary>
        /// Holds Char.Uri.pctEncoded and yields a byte rather than the matched text, unlike the
        /// char-valued URI parsers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> PctEncoded;

        /// <summary>
        /// Holds Char.Uri.SubDelimByteParser; UriByteTwelve wraps the separate SubDelimByteParser2
        /// type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTen;

        /// <summary>
        /// Holds Char.Uri.FragmentByteParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteEleven;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwelve;

        /// <summary>
        /// Holds Char.Uri.subDelim and yields the matched char, unlike the byte-valued URI parsers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> SubDelim;

        /// <summary>
        /// Holds Char.Uri.UnreservedCharParser; Char.Uri.UriCharFour, a different member, is what
        /// UriCharSixteen holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharFour;

        /// <summary>
        /// Holds Char.Uri.ReservedByteParser and yields a byte.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanSeven;

        /// <summary>
        /// Holds Char.Uri.QueryByteParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteThirteen;

        /// <summary>
        /// Bound to Char.Uri.PctByteParser.PctByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteFourteen;

        /// <summary>
        /// Bound to Char.Uri.UnreservedCharParser2.UnreservedCharParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharFive;

        /// <summary>
        /// Holds Char.Uri.HexCharParser; Char.Uri.UriCharSix, a different member, is what
        /// UriCharEighteen holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharSix;

        /// <summary>
        /// Holds Char.Uri.Ipv6HexParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteFifteen;

        /// <summary>
        /// Holds Char.Uri.PathCharParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteSixteen;

        /// <summary>
        /// Bound to Char.Uri.ReservedByteParser2.ReservedByteParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteSeventeen;

        /// <summary>
        /// Bound to Char.Uri.SchemeCharParser2.SchemeCharParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharSeven;

        /// <summary>
        /// Holds Char.Uri.AuthorityCharParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharEight;

        /// <summary>
        /// Holds Char.Uri.UserInfoByteParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanEight;

        /// <summary>
        /// Yields a ReadOnlyMemory&lt;char&gt; slice; bound to
        /// Char.Uri.PairParser.PairParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> SegmentSpan;

        /// <summary>
        /// Yields an FSharpList&lt;byte&gt;; bound to
        /// Char.Uri.ManyPcharParser.ManyPcharParserInstance. F# lists are immutable, so a returned
        /// list can be passed around without defensive copies.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> UriBytesList;

        /// <summary>
        /// Holds Char.Uri.SegmentBytes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> UriSpanNine;

        /// <summary>
        /// Bound to Char.Uri.SegmentListParser.SegmentListParserInstance and yields a list of
        /// slices.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> SegmentList;

        /// <summary>
        /// Yields an optional slice; bound to
        /// Char.Uri.OptionalPairParser.OptionalPairParserInstance. Char.Uri.OptionalSegment, a
        /// separate member, is held by UriSpanThirteen.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalSegment;

        /// <summary>
        /// Holds Char.Uri.segment; SegmentAlt holds the same member, so one parser stands behind
        /// both fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> Segment;

        /// <summary>
        /// Holds Char.Uri.SchemeSegment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanTen;

        /// <summary>
        /// Bound to Char.Uri.OptionalPrefixParser.OptionalPrefixParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalSegmentAlt;

        /// <summary>
        /// Holds Char.Uri.OptionalUserInfo, not this class's OptionalUserInfo field, which wraps
        /// Char.Uri.OptionalSegmentAltParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanEleven;

        /// <summary>
        /// Bound to Char.Uri.OptionalEmptyParser.OptionalEmptyParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalSegmentBeta;

        /// <summary>
        /// ValueNone for an optional slice. NoPort and NoQuery get the same value, and
        /// FSharpValueOption compares structurally, so the three are equal and interchangeable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpValueOption<ReadOnlyMemory<char>> NoSegment;

        /// <summary>
        /// Holds Char.Uri.OptionalQuery, not this class's OptionalQuery field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanTwelve;

        /// <summary>
        /// Holds Char.Uri.OptionalSegment, not this class's OptionalSegment field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanThirteen;

        /// <summary>
        /// Bound to Char.Uri.ManySegmentsParser.ManySegmentsParserInstance and yields a list of
        /// slices.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> SegmentListAlt;

        /// <summary>
        /// Bound to Char.Uri.PairRangeParser.PairRangeParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanFourteen;

        /// <summary>
        /// Bound to Char.Uri.CharOneParser.CharOneParserInstance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharNine;

        /// <summary>
        /// Holds Char.Uri.ColonParser, a different member from Char.Uri.ColonCharParser, which
        /// UriCharThree holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharTen;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> SegmentAlt;

        /// <summary>
        /// Holds Char.Uri.SchemeParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanFifteen;

        /// <summary>
        /// Holds Char.Uri.PathSegmentsParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> UriSpanSixteen;

        /// <summary>
        /// Bound to Char.Uri.SegmentPairParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanSeventeen;

        /// <summary>
        /// Bound to Char.Uri.OctetListParser.Instance and yields an FSharpList&lt;byte&gt;.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> UriBytesListAlt;

        /// <summary>
        /// Bound to Char.Uri.OctetTripleParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteEighteen;

        /// <summary>
        /// Bound to Char.Uri.OctetSingleParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteNineteen;

        /// <summary>
        /// Holds Char.Uri.pchar; PCharAlt holds the same member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> PChar;

        /// <summary>
        /// Holds Char.Uri.Ipv6AddressByteParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanEighteen;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwenty;

        /// <summary>
        /// Bound to Char.Uri.CharParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharEleven;

        /// <summary>
        /// Holds Char.Uri.IpvFutureCharParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriSpanNineteen;

        /// <summary>
        /// Holds Char.Uri.Ipv6CompressParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanTwenty;

        /// <summary>
        /// Holds Char.Uri.Ipv4ByteParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanTwentyOne;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwentyOne;

        /// <summary>
        /// Bound to Char.Uri.CharSingleParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharTwelve;

        /// <summary>
        /// Holds Char.Uri.RegNameCharParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriSpanTwentyThree;

        /// <summary>
        /// Holds Char.Uri.RegNameEndParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanTwentyFour;

        /// <summary>
        /// Holds Char.Uri.IpLiteralBytes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> UriBytesListBeta;

        /// <summary>
        /// Bound to Char.Uri.SegmentPairAltParser.Instance; the numbered variants
        /// SegmentPairAltParser2 and SegmentPairAltParser3 back UriSpanThirtyTwo and
        /// UriSpanThirtyEight.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanTwentyFive;

        /// <summary>
        /// Bound to Char.Uri.OctetListAltParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> UriBytesListGamma;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwentyTwo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwentyThree;

        /// <summary>
        /// Holds Char.Uri.pchar, the same member as PChar.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> PCharAlt;

        /// <summary>
        /// Holds Char.Uri.FragmentSubParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanTwentySix;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwentyFour;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharThirteen;

        /// <summary>
        /// Holds Char.Uri.FragmentCharParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriSpanTwentySeven;

        /// <summary>
        /// Holds Char.Uri.FragmentReservedParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanTwentyEight;

        /// <summary>
        /// Holds Char.Uri.FragmentPctParser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanTwentyNine;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriByteTwentyFive;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharFourteen;

        /// <summary>
        /// Holds Char.Uri.UriCharTwo, which is not this class's UriCharTwo field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriSpanThirty;

        /// <summary>
        /// Holds Char.Uri.UriByteThree, not this class's UriByteThree field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, byte> UriSpanThirtyOne;

        /// <summary>
        /// Holds Char.Uri.FragmentBytes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<byte>> UriBytesListDelta;

        /// <summary>
        /// Turns text into a Uri.State via Char.Uri.StateParser.Instance. That is the input type of
        /// UriMemory, UriString, UriSkip and their three Span variants, so its result can be handed
        /// straight to them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, GarteNex.Platform.Domain.Parser.Uri.State> UriStateParser;

        /// <summary>
        /// Holds Char.Uri.path and yields an FSharpList of slices.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> Path;

        /// <summary>
        /// Holds Char.Uri.UriSegmentList.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpList<ReadOnlyMemory<char>>> PathList;

        /// <summary>
        /// Yields a ValueTuple of two optional slices, so each half can be ValueNone on its own;
        /// bound to Char.Uri.SegmentPairOptionalParser.Instance. UriAuthorityTriple has the same
        /// pair type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>> UriAuthorityPair;

        /// <summary>
        /// Bound to Char.Uri.OptionalSegmentAltParser.Instance; the numbered variants 2, 3 and 4
        /// back OptionalFragment, OptionalQuery and OptionalScheme.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalUserInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanThirtyTwo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharFifteen;

        /// <summary>
        /// Holds Char.Uri.UriCharFour, not this class's UriCharFour field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharSixteen;

        /// <summary>
        /// Holds Char.Uri.query and yields a slice; OptionalQuery is the optional-valued
        /// counterpart, wired separately.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> Query;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanThirtyThree;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanThirtyFour;

        /// <summary>
        /// Bound to Char.Uri.OptionalSegmentParser.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalHost;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanThirtyFive;

        /// <summary>
        /// Bound to Char.Uri.OptionalSegmentListParser.Instance, yet its result is a single
        /// optional slice, not a list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalPort;

        /// <summary>
        /// Same ValueNone as NoSegment and NoQuery.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpValueOption<ReadOnlyMemory<char>> NoPort;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanThirtySix;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanThirtySeven;

        /// <summary>
        /// Bound to Char.Uri.OptionalSegmentAltParser4.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalScheme;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanThirtyEight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharSeventeen;

        /// <summary>
        /// Holds Char.Uri.UriCharSix, not this class's UriCharSix field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, char> UriCharEighteen;

        /// <summary>
        /// Holds Char.Uri.fragment and yields a slice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> Fragment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanThirtyNine;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ReadOnlyMemory<char>> UriSpanForty;

        /// <summary>
        /// Bound to Char.Uri.OptionalSegmentAltParser2.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalFragment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanFortyOne;

        /// <summary>
        /// Bound to Char.Uri.OptionalSegmentAltParser3.Instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> OptionalQuery;

        /// <summary>
        /// Same ValueNone as NoSegment and NoPort.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpValueOption<ReadOnlyMemory<char>> NoQuery;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanFortyTwo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, FSharpValueOption<ReadOnlyMemory<char>>> UriSpanFortyThree;

        /// <summary>
        /// Holds Char.Uri.UriOptionPairOne and, like UriAuthorityPair, yields a pair of optional
        /// slices.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>, ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>, FSharpValueOption<ReadOnlyMemory<char>>>> UriAuthorityTriple;

        /// <summary>
        /// A single Builder object, the last value the constructor creates; since the field is
        /// static, all code reading it shares that one instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GarteNex.Platform.Domain.Parser.Builder ParserBuilder;

        /// <summary>
        /// The only static field that is neither readonly nor set by the constructor, so it starts
        /// at zero and any code with internal access can change it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ParserCounter;

        /// <summary>
        /// As an explicit static constructor, this runs once, before the first access to any static
        /// member of CharCombinators, and other threads touching the class wait for it to finish.
        /// Each aliasing line reads a static member of another type and may start that type's
        /// initializer first. If any step throws, every later access to this class throws
        /// TypeInitializationException.
        /// </summary>
        static CharCombinators()
        {
           // Each wrapper is made by passing a singleton parser object to the Parser constructor;
           // the six Uri.State parsers come first, and none of them depends on another.
           CharCombinators.UriMemory=new GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Uri.SegmentPopper.Instance);
           CharCombinators.UriString=new GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State,string>(GarteNex.Platform.Domain.Parser.Uri.SegmentStringPopper.Instance);
           CharCombinators.UriSkip=new GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State,Unit>(GarteNex.Platform.Domain.Parser.Uri.EndOfPathMatcher.Instance);
           CharCombinators.UriMemorySpan=new GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Uri.TakeFragment.Instance);
           CharCombinators.UriStringSpan=new GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State,string>(GarteNex.Platform.Domain.Parser.Uri.TakeFragmentString.Instance);
           CharCombinators.UriSkipSpan=new GarteNex.Platform.Domain.Parser<GarteNex.Platform.Domain.Parser.Uri.State,Unit>(GarteNex.Platform.Domain.Parser.Uri.RequireNoFragment.Instance);
           // The character parsers start here, mixing new wrappers around Char parser singletons
           // with reads of ready-made Char members.
           CharCombinators.AnyChar=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.AnyCharParser.Instance);
           CharCombinators.CharUpper=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.UpperCaseParser.Instance);
           CharCombinators.CharLower=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.LowerCaseParser.Instance);
           CharCombinators.CharNumber=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.NumericCharParser.Instance);
           CharCombinators.CharDigit=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.DigitParser.Instance);
           CharCombinators.CharLetter=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.LetterParser.Instance);
           CharCombinators.CharLetterOrDigit=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.LetterOrDigitParser.Instance);
           CharCombinators.CharWhiteSpace=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.WhitespaceParser.Instance);
           CharCombinators.CharSeparator=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.SeparatorCharParser.Instance);
           CharCombinators.CharEof=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,Unit>(GarteNex.Platform.Domain.Parser.Char.EndOfInputParser.Instance);
           CharCombinators.CharSymbol=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.ControlCharParser.Instance);
           // First read of an existing member: the value of Char.CharControl is stored as it is,
           // with no new Parser around it.
           CharCombinators.CharOptional=GarteNex.Platform.Domain.Parser.Char.CharControl;
           CharCombinators.CharAsciiLetter=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.SignCharParser.Instance);
           CharCombinators.CharOptionalAscii=GarteNex.Platform.Domain.Parser.Char.CharNonSpace;
           CharCombinators.CharOptionOfChar=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<char>>(GarteNex.Platform.Domain.Parser.Char.OptionalCharParser.Instance);
           CharCombinators.CharOptionalSpan=GarteNex.Platform.Domain.Parser.Char.CharOptionalUpper;
           // Stored once as the shared empty optional char.
           CharCombinators.CharNoneValue=FSharpValueOption<char>.ValueNone;
           CharCombinators.CharOptionOfOption=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<char>>(GarteNex.Platform.Domain.Parser.Char.NoneCharParser.Instance);
           CharCombinators.CharOptionalChoice=GarteNex.Platform.Domain.Parser.Char.CharOptionalDigit;
           CharCombinators.CharOptionValue=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<char>>(GarteNex.Platform.Domain.Parser.Char.OptionalAnyCharParser.Instance);
           CharCombinators.CharOptionalRange=GarteNex.Platform.Domain.Parser.Char.CharOptional;
           CharCombinators.CharPunctuation=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.DotParser.Instance);
           CharCombinators.CharHexLetter=GarteNex.Platform.Domain.Parser.Char.CharSymbol;
           CharCombinators.CharControl=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.QuoteParser.Instance);
           CharCombinators.CharFormat=GarteNex.Platform.Domain.Parser.Char.CharLowSurrogate;
           CharCombinators.CharUnicodeLetter=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.BackslashParser.Instance);
           CharCombinators.CharOtherSymbol=GarteNex.Platform.Domain.Parser.Char.CharPunctuation;
           CharCombinators.CharEol=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,Unit>(GarteNex.Platform.Domain.Parser.Char.OptionalEndParser.Instance);
           CharCombinators.CharMark=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.LetterOrDigitParser.Instance);
           CharCombinators.CharNonBreaking=GarteNex.Platform.Domain.Parser.Char.CharFormat;
           CharCombinators.CharSpace=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,Unit>(GarteNex.Platform.Domain.Parser.Char.SpaceParser.Instance);
           CharCombinators.CharLineFeed=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Utf16CharParser.Instance);
           CharCombinators.CharDigitFallback=GarteNex.Platform.Domain.Parser.Char.CharQuote;
           CharCombinators.CharTab=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,Unit>(GarteNex.Platform.Domain.Parser.Char.TabParser.Instance);
           CharCombinators.DigitChar=GarteNex.Platform.Domain.Parser.Char.CharDigit;
           CharCombinators.CharDigitRange=GarteNex.Platform.Domain.Parser.Char.CharBackslash;
           CharCombinators.DigitValue=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,int>(GarteNex.Platform.Domain.Parser.Char.DigitValueParser.Instance);
           CharCombinators.AnyString=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,string>(GarteNex.Platform.Domain.Parser.Char.RestOfInputParser.Instance);
           CharCombinators.CharPlus=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.SingleCharParser.Instance);
           CharCombinators.CharMinus=GarteNex.Platform.Domain.Parser.Char.CharSign;
           CharCombinators.IntegerSecond=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,int>(GarteNex.Platform.Domain.Parser.Char.CharCodeParser.Instance);
           CharCombinators.IntegerThird=GarteNex.Platform.Domain.Parser.Char.DigitValue;
           CharCombinators.CharStar=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.AlphaCharParser.Instance);
           CharCombinators.CharQuestion=GarteNex.Platform.Domain.Parser.Char.CharExponentMarker;
           CharCombinators.IntegerFourth=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,int>(GarteNex.Platform.Domain.Parser.Char.IntValueParser.Instance);
           CharCombinators.IntegerFifth=GarteNex.Platform.Domain.Parser.Char.IntegerExponent;
           CharCombinators.IntegerFirst=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,int>(GarteNex.Platform.Domain.Parser.Char.NumberParser.Instance);
           CharCombinators.IntegerList=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<int>>(GarteNex.Platform.Domain.Parser.Char.IntListParser.Instance);
           CharCombinators.IntegerListAlt=GarteNex.Platform.Domain.Parser.Char.DigitList;
           CharCombinators.LongFirst=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,long>(GarteNex.Platform.Domain.Parser.Char.LongParser.Instance);
           CharCombinators.LongSecond=GarteNex.Platform.Domain.Parser.Char.LongValue;
           CharCombinators.CharPipe=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.IdentifierStartParser.Instance);
           CharCombinators.CharCaret=GarteNex.Platform.Domain.Parser.Char.CharHexPrefix;
           CharCombinators.LongThird=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,long>(GarteNex.Platform.Domain.Parser.Char.LongNumberParser.Instance);
           CharCombinators.LongFourth=GarteNex.Platform.Domain.Parser.Char.LongMax;
           // The digit-value parser, whose compiled name is CharDigit.
           CharCombinators.DigitCode=GarteNex.Platform.Domain.Parser.Char.CharDigitValue;
           CharCombinators.IntegerSixth=GarteNex.Platform.Domain.Parser.Char.IntFirst;
           CharCombinators.LongFifth=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,long>(GarteNex.Platform.Domain.Parser.Char.LongDigitsParser.Instance);
           CharCombinators.LongSixth=GarteNex.Platform.Domain.Parser.Char.LongThird;
           CharCombinators.IntegerListBeta=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<int>>(GarteNex.Platform.Domain.Parser.Char.DigitsParser.Instance);
           CharCombinators.IntegerListGamma=GarteNex.Platform.Domain.Parser.Char.DigitListAlt;
           CharCombinators.LongSeventh=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,long>(GarteNex.Platform.Domain.Parser.Char.UnsignedLongParser.Instance);
           CharCombinators.LongEighth=GarteNex.Platform.Domain.Parser.Char.LongFifth;
           CharCombinators.LongNinth=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,long>(GarteNex.Platform.Domain.Parser.Char.HexLongParser.Instance);
           CharCombinators.LongTenth=GarteNex.Platform.Domain.Parser.Char.LongSeventh;
           // Integer, declared early, is only assigned here; declaration order and assignment
           // order differ throughout, which has no effect because no assignment reads a field of
           // this class.
           CharCombinators.Integer=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,long>(GarteNex.Platform.Domain.Parser.Char.Int64ParserUnit.Instance);
           CharCombinators.AnyCharAlt=GarteNex.Platform.Domain.Parser.Char.AnyChar;
           CharCombinators.CharAlt=GarteNex.Platform.Domain.Parser.Char.CharBinaryOne;
           CharCombinators.HexDigit=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.InertParser.Instance);
           CharCombinators.Guid=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,System.Guid>(GarteNex.Platform.Domain.Parser.Char.GuidParser.Instance);
           // Cons nests from the end: the innermost call puts '@' in front of Empty, each outer
           // call prepends one character, and ':' ends up as the head, giving seven elements.
           CharCombinators.GenDelimList=FSharpList<char>.Cons(':',FSharpList<char>.Cons('/',FSharpList<char>.Cons('?',FSharpList<char>.Cons('#',FSharpList<char>.Cons('[',FSharpList<char>.Cons(']',FSharpList<char>.Cons('@',FSharpList<char>.Empty)))))));
           // The set is filled from Char.Uri.GenDelimChars, not from the list built on the
           // previous line.
           CharCombinators.UriReservedSet=new FSharpSet<char>(GarteNex.Platform.Domain.Parser.Char.Uri.GenDelimChars);
           // Same Cons pattern with eleven characters, '!' at the head and '=' last; the
           // apostrophe is written as the escaped char literal.
           CharCombinators.SubDelimList=FSharpList<char>.Cons('!',FSharpList<char>.Cons('$',FSharpList<char>.Cons('&',FSharpList<char>.Cons('\'',FSharpList<char>.Cons('(',FSharpList<char>.Cons(')',FSharpList<char>.Cons('*',FSharpList<char>.Cons('+',FSharpList<char>.Cons(',',FSharpList<char>.Cons(';',FSharpList<char>.Cons('=',FSharpList<char>.Empty)))))))))));
           CharCombinators.UriSubDelimSet=new FSharpSet<char>(GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimChars);
           // The URI character parsers start here; these Char.Uri types name their singleton after
           // the type, such as AnyCharParserInstance, rather than plain Instance.
           CharCombinators.UriUnreservedChar=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.AnyCharParser.AnyCharParserInstance);
           CharCombinators.UriPctChar=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.LetterCharParser.LetterCharParserInstance);
           CharCombinators.UriSubChar=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.DigitCharParser2.DigitCharParserInstance);
           CharCombinators.UriCharOne=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimCharParser2.SubDelimCharParserInstance);
           CharCombinators.UriCharTwo=GarteNex.Platform.Domain.Parser.Char.Uri.SchemeCharParser;
           // UriHexA here and UriHexC two lines down both read Char.HexDigit, so the two fields
           // hold the same value.
           CharCombinators.UriHexA=GarteNex.Platform.Domain.Parser.Char.HexDigit;
           CharCombinators.UriHexB=GarteNex.Platform.Domain.Parser.Char.Uri.PortDigitsParser;
           CharCombinators.UriHexC=GarteNex.Platform.Domain.Parser.Char.HexDigit;
           CharCombinators.UriHexD=GarteNex.Platform.Domain.Parser.Char.Uri.Ipv6GroupParser;
           CharCombinators.UriByteTwo=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetParser.OctetParserInstance);
           CharCombinators.UriByteThree=GarteNex.Platform.Domain.Parser.Char.Uri.HostOctetParser;
           CharCombinators.UriByteOne=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.HexByteParser.HexByteParserInstance);
           CharCombinators.Unreserved=GarteNex.Platform.Domain.Parser.Char.Uri.unreserved;
           CharCombinators.UriCharThree=GarteNex.Platform.Domain.Parser.Char.Uri.ColonCharParser;
           CharCombinators.UriByteEight=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.AlphaByteParser.AlphaByteParserInstance);
           CharCombinators.UriByteNine=GarteNex.Platform.Domain.Parser.Char.Uri.SegmentNzByteParser;
           CharCombinators.PctEncoded=GarteNex.Platform.Domain.Parser.Char.Uri.pctEncoded;
           CharCombinators.UriByteTen=GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimByteParser;
           CharCombinators.UriByteSeven=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.DigitByteParser.DigitByteParserInstance);
           CharCombinators.UriByteEleven=GarteNex.Platform.Domain.Parser.Char.Uri.FragmentByteParser;
           CharCombinators.SubDelim=GarteNex.Platform.Domain.Parser.Char.Uri.subDelim;
           CharCombinators.UriCharFour=GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedCharParser;
           CharCombinators.UriByteTwelve=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimByteParser2.SubDelimByteParserInstance);
           CharCombinators.UriSpanSeven=GarteNex.Platform.Domain.Parser.Char.Uri.ReservedByteParser;
           CharCombinators.UriByteSix=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedByteParser2.UnreservedByteParserInstance);
           CharCombinators.UriByteThirteen=GarteNex.Platform.Domain.Parser.Char.Uri.QueryByteParser;
           CharCombinators.UriCharFive=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedCharParser2.UnreservedCharParserInstance);
           CharCombinators.UriCharSix=GarteNex.Platform.Domain.Parser.Char.Uri.HexCharParser;
           CharCombinators.UriByteFourteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.PctByteParser.PctByteParserInstance);
           CharCombinators.UriByteFifteen=GarteNex.Platform.Domain.Parser.Char.Uri.Ipv6HexParser;
           CharCombinators.UriByteFive=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.SchemeByteParser.SchemeByteParserInstance);
           CharCombinators.UriByteSixteen=GarteNex.Platform.Domain.Parser.Char.Uri.PathCharParser;
           CharCombinators.UriCharSeven=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.SchemeCharParser2.SchemeCharParserInstance);
           CharCombinators.UriCharEight=GarteNex.Platform.Domain.Parser.Char.Uri.AuthorityCharParser;
           CharCombinators.UriByteSeventeen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.ReservedByteParser2.ReservedByteParserInstance);
           CharCombinators.UriSpanEight=GarteNex.Platform.Domain.Parser.Char.Uri.UserInfoByteParser;
           CharCombinators.UriByteFour=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.PctEncodedByteParser.PctEncodedByteParserInstance);
           CharCombinators.UriBytesList=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<byte>>(GarteNex.Platform.Domain.Parser.Char.Uri.ManyPcharParser.ManyPcharParserInstance);
           CharCombinators.UriSpanNine=GarteNex.Platform.Domain.Parser.Char.Uri.SegmentBytes;
           CharCombinators.SegmentSpan=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Char.Uri.PairParser.PairParserInstance);
           CharCombinators.Segment=GarteNex.Platform.Domain.Parser.Char.Uri.segment;
           CharCombinators.UriSpanTen=GarteNex.Platform.Domain.Parser.Char.Uri.SchemeSegment;
           CharCombinators.OptionalSegmentAlt=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPrefixParser.OptionalPrefixParserInstance);
           CharCombinators.UriSpanEleven=GarteNex.Platform.Domain.Parser.Char.Uri.OptionalUserInfo;
           // First of three ValueNone slices; NoPort and NoQuery, set further down, get the same
           // value.
           CharCombinators.NoSegment=FSharpValueOption<ReadOnlyMemory<char>>.ValueNone;
           CharCombinators.OptionalSegmentBeta=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalEmptyParser.OptionalEmptyParserInstance);
           CharCombinators.UriSpanTwelve=GarteNex.Platform.Domain.Parser.Char.Uri.OptionalQuery;
           CharCombinators.OptionalSegment=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPairParser.OptionalPairParserInstance);
           CharCombinators.UriSpanThirteen=GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegment;
           CharCombinators.UriCharNine=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharOneParser.CharOneParserInstance);
           CharCombinators.UriCharTen=GarteNex.Platform.Domain.Parser.Char.Uri.ColonParser;
           // Reads Char.Uri.segment a second time, as Segment did, so both fields hold the same
           // value.
           CharCombinators.SegmentAlt=GarteNex.Platform.Domain.Parser.Char.Uri.segment;
           CharCombinators.UriSpanFifteen=GarteNex.Platform.Domain.Parser.Char.Uri.SchemeParser;
           CharCombinators.UriSpanFourteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Char.Uri.PairRangeParser.PairRangeParserInstance);
           CharCombinators.SegmentListAlt=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.ManySegmentsParser.ManySegmentsParserInstance);
           CharCombinators.UriSpanSixteen=GarteNex.Platform.Domain.Parser.Char.Uri.PathSegmentsParser;
           CharCombinators.SegmentList=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.SegmentListParser.SegmentListParserInstance);
           CharCombinators.PChar=GarteNex.Platform.Domain.Parser.Char.Uri.pchar;
           CharCombinators.UriSpanEighteen=GarteNex.Platform.Domain.Parser.Char.Uri.Ipv6AddressByteParser;
           // From this line on, the Char.Uri wrapper types expose their singleton as plain
           // Instance, as the Char types above do.
           CharCombinators.UriCharEleven=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharParser.Instance);
           CharCombinators.UriSpanNineteen=GarteNex.Platform.Domain.Parser.Char.Uri.IpvFutureCharParser;
           CharCombinators.UriByteTwenty=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetParser2.Instance);
           CharCombinators.UriSpanTwenty=GarteNex.Platform.Domain.Parser.Char.Uri.Ipv6CompressParser;
           CharCombinators.UriByteNineteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetSingleParser.Instance);
           CharCombinators.UriSpanTwentyOne=GarteNex.Platform.Domain.Parser.Char.Uri.Ipv4ByteParser;
           CharCombinators.UriCharTwelve=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharSingleParser.Instance);
           CharCombinators.UriSpanTwentyThree=GarteNex.Platform.Domain.Parser.Char.Uri.RegNameCharParser;
           CharCombinators.UriByteTwentyOne=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetDigitParser.Instance);
           CharCombinators.UriSpanTwentyFour=GarteNex.Platform.Domain.Parser.Char.Uri.RegNameEndParser;
           CharCombinators.UriByteEighteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetTripleParser.Instance);
           CharCombinators.UriBytesListAlt=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<byte>>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetListParser.Instance);
           CharCombinators.UriBytesListBeta=GarteNex.Platform.Domain.Parser.Char.Uri.IpLiteralBytes;
           CharCombinators.UriSpanSeventeen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Char.Uri.SegmentPairParser.Instance);
           // Reads Char.Uri.pchar again, the member PChar already holds.
           CharCombinators.PCharAlt=GarteNex.Platform.Domain.Parser.Char.Uri.pchar;
           CharCombinators.UriSpanTwentySix=GarteNex.Platform.Domain.Parser.Char.Uri.FragmentSubParser;
           CharCombinators.UriCharThirteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharAltParser.Instance);
           CharCombinators.UriSpanTwentySeven=GarteNex.Platform.Domain.Parser.Char.Uri.FragmentCharParser;
           CharCombinators.UriByteTwentyFour=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetAltParser.Instance);
           CharCombinators.UriSpanTwentyEight=GarteNex.Platform.Domain.Parser.Char.Uri.FragmentReservedParser;
           CharCombinators.UriByteTwentyThree=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetAltParser2.Instance);
           CharCombinators.UriSpanTwentyNine=GarteNex.Platform.Domain.Parser.Char.Uri.FragmentPctParser;
           CharCombinators.UriCharFourteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharAltParser2.Instance);
           CharCombinators.UriSpanThirty=GarteNex.Platform.Domain.Parser.Char.Uri.UriCharTwo;
           CharCombinators.UriByteTwentyFive=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetAkaParser.Instance);
           CharCombinators.UriSpanThirtyOne=GarteNex.Platform.Domain.Parser.Char.Uri.UriByteThree;
           CharCombinators.UriByteTwentyTwo=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,byte>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetAkbParser.Instance);
           CharCombinators.UriBytesListGamma=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpList<byte>>(GarteNex.Platform.Domain.Parser.Char.Uri.OctetListAltParser.Instance);
           CharCombinators.UriBytesListDelta=GarteNex.Platform.Domain.Parser.Char.Uri.FragmentBytes;
           CharCombinators.UriSpanTwentyFive=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Char.Uri.SegmentPairAltParser.Instance);
           CharCombinators.Path=GarteNex.Platform.Domain.Parser.Char.Uri.path;
           CharCombinators.PathList=GarteNex.Platform.Domain.Parser.Char.Uri.UriSegmentList;
           CharCombinators.UriCharFifteen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharAltParser3.Instance);
           CharCombinators.UriCharSixteen=GarteNex.Platform.Domain.Parser.Char.Uri.UriCharFour;
           CharCombinators.Query=GarteNex.Platform.Domain.Parser.Char.Uri.query;
           CharCombinators.UriSpanThirtyThree=GarteNex.Platform.Domain.Parser.Char.Uri.UriTextTwo;
           CharCombinators.UriSpanThirtyTwo=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Char.Uri.SegmentPairAltParser2.Instance);
           CharCombinators.UriSpanThirtyFour=GarteNex.Platform.Domain.Parser.Char.Uri.UriTextOne;
           CharCombinators.OptionalHost=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegmentParser.Instance);
           CharCombinators.UriSpanThirtyFive=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionalTwo;
           CharCombinators.NoPort=FSharpValueOption<ReadOnlyMemory<char>>.ValueNone;
           CharCombinators.OptionalPort=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegmentListParser.Instance);
           CharCombinators.UriSpanThirtySix=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionalFour;
           CharCombinators.OptionalUserInfo=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegmentAltParser.Instance);
           CharCombinators.UriSpanThirtySeven=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionalOne;
           CharCombinators.UriCharSeventeen=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,char>(GarteNex.Platform.Domain.Parser.Char.Uri.CharAltParser4.Instance);
           CharCombinators.UriCharEighteen=GarteNex.Platform.Domain.Parser.Char.Uri.UriCharSix;
           CharCombinators.Fragment=GarteNex.Platform.Domain.Parser.Char.Uri.fragment;
           CharCombinators.UriSpanThirtyNine=GarteNex.Platform.Domain.Parser.Char.Uri.UriTextSix;
           CharCombinators.UriSpanThirtyEight=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ReadOnlyMemory<char>>(GarteNex.Platform.Domain.Parser.Char.Uri.SegmentPairAltParser3.Instance);
           CharCombinators.UriSpanForty=GarteNex.Platform.Domain.Parser.Char.Uri.UriTextFive;
           CharCombinators.OptionalFragment=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegmentAltParser2.Instance);
           CharCombinators.UriSpanFortyOne=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionalEight;
           CharCombinators.NoQuery=FSharpValueOption<ReadOnlyMemory<char>>.ValueNone;
           CharCombinators.OptionalQuery=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegmentAltParser3.Instance);
           CharCombinators.UriSpanFortyTwo=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionalTen;
           CharCombinators.OptionalScheme=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,FSharpValueOption<ReadOnlyMemory<char>>>(GarteNex.Platform.Domain.Parser.Char.Uri.OptionalSegmentAltParser4.Instance);
           CharCombinators.UriSpanFortyThree=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionalSeven;
           // UriAuthorityPair is the only wrapper here whose result is a ValueTuple; both halves
           // are optional slices, so either, both or neither may be present.
           CharCombinators.UriAuthorityPair=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,FSharpValueOption<ReadOnlyMemory<char>>>>(GarteNex.Platform.Domain.Parser.Char.Uri.SegmentPairOptionalParser.Instance);
           CharCombinators.UriAuthorityTriple=GarteNex.Platform.Domain.Parser.Char.Uri.UriOptionPairOne;
           // The text-to-state parser is built last among the parsers; nothing in this constructor
           // uses it, so its position has no effect on the others.
           CharCombinators.UriStateParser=new GarteNex.Platform.Domain.Parser<ReadOnlyMemory<char>,GarteNex.Platform.Domain.Parser.Uri.State>(GarteNex.Platform.Domain.Parser.Char.Uri.StateParser.Instance);
           // Builder gets a fresh object rather than a shared singleton, unlike the parser
           // wrappers; ParserCounter is not touched here and keeps its default of zero.
           CharCombinators.ParserBuilder=new GarteNex.Platform.Domain.Parser.Builder();
        }
    }
}
