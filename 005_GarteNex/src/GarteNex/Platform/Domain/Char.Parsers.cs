/*
 * Provides char-level parsers over ReadOnlyMemory<char>, each an FSharpFunc that takes the unread
 * input and returns ValueSome of its result with the input after it, or ValueNone. A failed parse
 * returns no remainder at all, so the caller keeps its own input and nothing counts as consumed.
 * Single-char tests go through NextCharIf and SkipCharIf. Every parser that yields one long or int
 * from a digit run goes through ReadInteger, which uses HexValue for digits of any radix, and
 * ToInt narrows results to Int32. Parsers without settings are shared through a static Instance;
 * those with a setting keep it in a public field set by the constructor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

public static partial class Parser
{
    public static partial class Char
    {
        /// <summary>
        /// Reads a hyphenated GUID, such as the parts of a call key.
        /// </summary>
        public static Parser<ReadOnlyMemory<char>, System.Guid> Guid => global::Defaults.CharCombinators.Guid;

        /// <summary>
        /// The first char when it passes the test, with the input after it; ValueNone, consuming
        /// nothing, at the end of the input or when the test fails.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> NextCharIf(ReadOnlyMemory<char> input, Func<char, bool> test)
        {
            // The test sees only the first char. The emptiness check comes first, so Span[0] is
            // never read on empty input.
            if (input.IsEmpty || !test(input.Span[0]))
            {
                return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.ValueNone;
            }

            // Slice(1) drops the matched char from a view over the same buffer, so the rest is not
            // copied. For example, "ab" with a test for 'a' gives ('a', "b").
            return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<char, ReadOnlyMemory<char>>(input.Span[0], input.Slice(1)));
        }

        /// <summary>
        /// Unit when the first char passes the test, which is then consumed.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>> SkipCharIf(ReadOnlyMemory<char> input, Func<char, bool> test)
        {
            if (input.IsEmpty || !test(input.Span[0]))
            {
                return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.ValueNone;
            }

            // F# represents the unit value as null, so null here is the Unit result.
            return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<Unit, ReadOnlyMemory<char>>(null, input.Slice(1)));
        }

        /// <summary>
        /// Reads a run of digits in the given radix, after a sign when signed is set ('-' makes the
        /// value negative, '+' is allowed), into a value between min and max. No digit, or a value
        /// out of that range, is no match and consumes nothing.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> ReadInteger(ReadOnlyMemory<char> input, bool signed, int radix, long min, long max)
        {
            ReadOnlySpan<char> span = input.Span;
            int i = 0;
            bool negative = false;
            // A sign is read only when signed is set. With it unset, "-5" has no leading digit and
            // is no match.
            if (signed && span.Length > 0 && (span[0] == '-' || span[0] == '+'))
            {
                negative = span[0] == '-';
                i = 1;
            }

            // start marks where digits must begin, so a lone sign such as "+" still counts as no
            // digit.
            int start = i;
            // Accumulated as a negative number, whose range is one larger, so min itself fits.
            long value = 0;
            while (i < span.Length)
            {
                // HexValue serves every radix, and a digit value at or past the radix ends the
                // run. For radix 10, 'a' (value 10) stops it, so "42abc" reads 42 and leaves
                // "abc". Only ASCII digits count, so other Unicode digits end the run too.
                int digit = HexValue(span[i]);
                if (digit < 0 || digit >= radix)
                {
                    break;
                }

                // This overflow check runs before the multiply. C# division truncates toward zero,
                // which for this negative quotient rounds up, so the condition holds exactly when
                // value * radix - digit would fall below long.MinValue. A run too long for Int64
                // is then no match as a whole, not a shorter read.
                if (value < (long.MinValue + digit) / radix)
                {
                    return FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>.ValueNone;
                }

                // Subtracting keeps the value negative: "128" goes 0, -1, -12, -128.
                value = value * radix - digit;
                i++;
            }

            // No digit after the optional sign, including on empty input, is no match.
            if (i == start)
            {
                return FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>.ValueNone;
            }

            if (!negative)
            {
                // long.MinValue has no positive counterpart. So "9223372036854775808" without '-'
                // is no match, while "-9223372036854775808" is kept when min allows it.
                if (value == long.MinValue)
                {
                    return FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>.ValueNone;
                }

                value = -value;
            }

            // The range check applies to the final signed value. With min -128 and max 127, "-128"
            // passes and "128" fails.
            if (value < min || value > max)
            {
                return FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>.ValueNone;
            }

            // The remainder starts at the char that ended the digit run, or is empty when the
            // digits reached the end.
            return FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<long, ReadOnlyMemory<char>>(value, input.Slice(i)));
        }

        /// <summary>
        /// The value of a hexadecimal digit of either case, or -1 for any other char.
        /// </summary>
        internal static int HexValue(char c)
        {
            // Only the ASCII ranges count: 'B' gives 'B' - 'A' + 10 = 11, while 'g' or a
            // full-width digit gives -1.
            if (c >= '0' && c <= '9')
            {
                return c - '0';
            }

            if (c >= 'a' && c <= 'f')
            {
                return c - 'a' + 10;
            }

            if (c >= 'A' && c <= 'F')
            {
                return c - 'A' + 10;
            }

            return -1;
        }

        /// <summary>
        /// Tag 0 is ValueNone. NumberParser and IntValueParser bound ReadInteger to the Int32 range
        /// before calling this, so for them the cast to int never loses digits; a wider value would
        /// be truncated by it.
        /// </summary>
        internal static FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> ToInt(FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> result)
        {
            if (result.Tag == 0)
            {
                return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.ValueNone;
            }

            return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<int, ReadOnlyMemory<char>>((int)result.Item.Item1, result.Item.Item2));
        }

        [Serializable]
        internal sealed class AnyCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal AnyCharParser()
            {
            }

            /// <summary>
            /// Any one char; only the end of the input is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // The test accepts every char, so NextCharIf fails only on its emptiness check.
                return NextCharIf(state, static _ => true);
            }

            /// <summary>
            /// This is created once, when the class is first used. The parser has no fields, so
            /// sharing this one object among all callers leaves results unaffected.
            /// </summary>
            internal static readonly AnyCharParser Instance = new AnyCharParser();
        }

        [Serializable]
        internal sealed class UpperCaseParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal UpperCaseParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsUpper covers Unicode uppercase letters, so 'É' matches as well as 'A'.
                // Titlecase letters such as 'ǅ' do not match.
                return NextCharIf(state, System.Char.IsUpper);
            }

            internal static readonly UpperCaseParser Instance = new UpperCaseParser();
        }

        [Serializable]
        internal sealed class LowerCaseParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal LowerCaseParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsLower uses the Unicode lowercase category, so 'ß' matches as well as 'a'.
                return NextCharIf(state, System.Char.IsLower);
            }

            internal static readonly LowerCaseParser Instance = new LowerCaseParser();
        }

        [Serializable]
        internal sealed class NumericCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal NumericCharParser()
            {
            }

            /// <summary>
            /// Any char of a numeric Unicode category, so also fractions and Roman numerals.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // This is wider than DigitParser: '½' matches here but not there.
                return NextCharIf(state, System.Char.IsNumber);
            }

            internal static readonly NumericCharParser Instance = new NumericCharParser();
        }

        [Serializable]
        internal sealed class DigitParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal DigitParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsDigit takes any Unicode decimal digit, such as Arabic-Indic digits, not
                // only '0' to '9'. DigitValueParser, which computes a value, keeps to ASCII
                // instead.
                return NextCharIf(state, System.Char.IsDigit);
            }

            internal static readonly DigitParser Instance = new DigitParser();
        }

        [Serializable]
        internal sealed class LetterParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal LetterParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsLetter accepts letters of any script. AlphaCharParser is the ASCII-only
                // form.
                return NextCharIf(state, System.Char.IsLetter);
            }

            internal static readonly LetterParser Instance = new LetterParser();
        }

        [Serializable]
        internal sealed class LetterOrDigitParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal LetterOrDigitParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Accepts exactly what LetterParser or DigitParser would accept.
                return NextCharIf(state, System.Char.IsLetterOrDigit);
            }

            internal static readonly LetterOrDigitParser Instance = new LetterOrDigitParser();
        }

        [Serializable]
        internal sealed class WhitespaceParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal WhitespaceParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsWhiteSpace includes tab, line feed and carriage return as well as
                // separators. One call consumes only one such char, not a run.
                return NextCharIf(state, System.Char.IsWhiteSpace);
            }

            internal static readonly WhitespaceParser Instance = new WhitespaceParser();
        }

        [Serializable]
        internal sealed class SeparatorCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal SeparatorCharParser()
            {
            }

            /// <summary>
            /// A space, line or paragraph separator of Unicode; tab and line feed are control
            /// chars, not separators.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // The no-break space U+00A0 matches, while '\t' does not.
                return NextCharIf(state, System.Char.IsSeparator);
            }

            internal static readonly SeparatorCharParser Instance = new SeparatorCharParser();
        }

        [Serializable]
        internal sealed class EndOfInputParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal EndOfInputParser()
            {
            }

            /// <summary>
            /// Matches only where nothing is left to read.
            /// </summary>
            public override FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                if (!state.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.ValueNone;
                }

                // Returns the empty state itself, so a following parser still sees the end of
                // input.
                return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<Unit, ReadOnlyMemory<char>>(null, state));
            }

            internal static readonly EndOfInputParser Instance = new EndOfInputParser();
        }

        [Serializable]
        internal sealed class OptionalEndParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal OptionalEndParser()
            {
            }

            /// <summary>
            /// The end of a line: "\n", or "\r" with an optional "\n" after it, which are consumed.
            /// </summary>
            public override FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                ReadOnlySpan<char> span = state.Span;
                // A lone "\n" ends the line. "\n\r" consumes only the "\n" and leaves "\r" for the
                // next read.
                if (span.Length > 0 && span[0] == '\n')
                {
                    return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<Unit, ReadOnlyMemory<char>>(null, state.Slice(1)));
                }

                if (span.Length > 0 && span[0] == '\r')
                {
                    // Takes 2 chars for "\r\n", and 1 for a "\r" followed by anything else or by
                    // the end.
                    int length = span.Length > 1 && span[1] == '\n' ? 2 : 1;
                    return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<Unit, ReadOnlyMemory<char>>(null, state.Slice(length)));
                }

                return FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>.ValueNone;
            }

            internal static readonly OptionalEndParser Instance = new OptionalEndParser();
        }

        [Serializable]
        internal sealed class SpaceParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal SpaceParser()
            {
            }

            public override FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Matches only U+0020; a tab, a no-break space or a line break is no match. The
                // result is Unit, not the char.
                return SkipCharIf(state, static c => c == ' ');
            }

            internal static readonly SpaceParser Instance = new SpaceParser();
        }

        [Serializable]
        internal sealed class TabParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal TabParser()
            {
            }

            public override FSharpValueOption<ValueTuple<Unit, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Matches only '\t', and the result is Unit rather than the char.
                return SkipCharIf(state, static c => c == '\t');
            }

            internal static readonly TabParser Instance = new TabParser();
        }

        [Serializable]
        internal sealed class DigitValueParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal DigitValueParser()
            {
            }

            /// <summary>
            /// One ASCII digit, as its value: '7' gives 7.
            /// </summary>
            public override FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsAsciiDigit keeps this to '0' to '9', so subtracting '0' always gives 0 to
                // 9.
                if (state.IsEmpty || !System.Char.IsAsciiDigit(state.Span[0]))
                {
                    return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<int, ReadOnlyMemory<char>>(state.Span[0] - '0', state.Slice(1)));
            }

            internal static readonly DigitValueParser Instance = new DigitValueParser();
        }

        [Serializable]
        internal sealed class RestOfInputParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal RestOfInputParser()
            {
            }

            /// <summary>
            /// Everything that is left, possibly nothing, as one string; it always matches and leaves
            /// the input empty.
            /// </summary>
            public override FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // ToString copies the rest into a new string. The empty slice at state.Length
                // stays on the same buffer, so later parsers see the end of input.
                return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<string, ReadOnlyMemory<char>>(state.ToString(), state.Slice(state.Length)));
            }

            internal static readonly RestOfInputParser Instance = new RestOfInputParser();
        }

        [Serializable]
        internal sealed class SatisfyParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            /// <summary>
            /// Public and writable, so assigning it changes what this instance accepts from then
            /// on.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<char, bool> predicate;

            [DebuggerNonUserCode]
            internal SatisfyParser(FSharpFunc<char, bool> predicate)
            {
                this.predicate = predicate;
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // The predicate runs on the first char only, and not at all on empty input.
                return NextCharIf(state, predicate.Invoke);
            }
        }

        [Serializable]
        internal sealed class CharEqualsParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            /// <summary>
            /// The char to match by its exact code, with no case folding. Like the other settings,
            /// it can be reassigned after construction.
            /// </summary>
            public char c;

            [DebuggerNonUserCode]
            internal CharEqualsParser(char c)
            {
                this.c = c;
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                if (state.IsEmpty || state.Span[0] != c)
                {
                    return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.ValueNone;
                }

                // Returns the stored c, which equals the input char whenever this line is reached.
                return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<char, ReadOnlyMemory<char>>(c, state.Slice(1)));
            }
        }

        [Serializable]
        internal sealed class CharIgnoreCaseParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            public char c;

            [DebuggerNonUserCode]
            internal CharIgnoreCaseParser(char c)
            {
                this.c = c;
            }

            /// <summary>
            /// The char of the input is the result, in whichever case it was written.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Both sides go through ToUpperInvariant, so the match ignores case without using
                // the current culture: 'i' matches 'I' in every culture.
                if (state.IsEmpty || System.Char.ToUpperInvariant(state.Span[0]) != System.Char.ToUpperInvariant(c))
                {
                    return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<char, ReadOnlyMemory<char>>(state.Span[0], state.Slice(1)));
            }
        }

        [Serializable]
        internal sealed class InvariantStringParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>>
        {
            /// <summary>
            /// Public and writable, like the other settings; both the comparison and the count of
            /// chars consumed read it at each call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string str;

            [DebuggerNonUserCode]
            internal InvariantStringParser(string str)
            {
                this.str = str;
            }

            public override FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // An empty str matches at once and consumes nothing. On a match the result is str
                // itself, and str.Length chars are dropped from the input.
                if (!state.Span.StartsWith(str, StringComparison.InvariantCulture))
                {
                    return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<string, ReadOnlyMemory<char>>(str, state.Slice(str.Length)));
            }
        }

        [Serializable]
        internal sealed class IgnoreCaseStringParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string str;

            [DebuggerNonUserCode]
            internal IgnoreCaseStringParser(string str)
            {
                this.str = str;
            }

            /// <summary>
            /// The text as the input wrote it is the result.
            /// </summary>
            public override FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Case differences do not stop a match. With str "abc", input "ABCd" gives "ABC"
                // and leaves "d".
                if (!state.Span.StartsWith(str, StringComparison.InvariantCultureIgnoreCase))
                {
                    return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<string, ReadOnlyMemory<char>>(state.Slice(0, str.Length).ToString(), state.Slice(str.Length)));
            }
        }

        [Serializable]
        internal sealed class FixedLengthParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>>
        {
            /// <summary>
            /// The exact number of chars each call takes.
            /// </summary>
            public int length;

            [DebuggerNonUserCode]
            internal FixedLengthParser(int length)
            {
                this.length = length;
            }

            /// <summary>
            /// No match when fewer chars are left.
            /// </summary>
            public override FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // A length of 0 always matches, with an empty string, and leaves the input as it
                // was. With length 3, "abcd" gives "abc" and leaves "d".
                if (state.Length < length)
                {
                    return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<string, ReadOnlyMemory<char>>(state.Slice(0, length).ToString(), state.Slice(length)));
            }
        }

        [Serializable]
        internal sealed class BackslashParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal BackslashParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Matches only '\\', and the backslash itself is the result.
                return NextCharIf(state, static c => c == '\\');
            }

            internal static readonly BackslashParser Instance = new BackslashParser();
        }

        [Serializable]
        internal sealed class DotParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal DotParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Matches only the ASCII full stop '.', which is returned as the result.
                return NextCharIf(state, static c => c == '.');
            }

            internal static readonly DotParser Instance = new DotParser();
        }

        [Serializable]
        internal sealed class ControlCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal ControlCharParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsControl matches the Unicode control category, which includes '\t', '\n'
                // and '\r'.
                return NextCharIf(state, System.Char.IsControl);
            }

            internal static readonly ControlCharParser Instance = new ControlCharParser();
        }

        [Serializable]
        internal sealed class SignCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal SignCharParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Returns the sign as a char and does not check that a digit follows it.
                return NextCharIf(state, static c => c == '+' || c == '-');
            }

            internal static readonly SignCharParser Instance = new SignCharParser();
        }

        [Serializable]
        internal sealed class OptionalCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal OptionalCharParser()
            {
            }

            /// <summary>
            /// The char that CharPrintable reads, built just before this, as ValueSome; no match
            /// when that one does not match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> result = CharPrintable.wj.Invoke(state);
                // Tag 0 is ValueNone. A failure of the inner parser passes straight through, so
                // this parser supplies no default itself; NoneCharParser is the one that always
                // matches.
                if (result.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>.ValueNone;
                }

                // Wrapping the char in ValueSome gives this parser the same result type as
                // NoneCharParser.
                return FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>(FSharpValueOption<char>.NewValueSome(result.Item.Item1), result.Item.Item2));
            }

            internal static readonly OptionalCharParser Instance = new OptionalCharParser();
        }

        [Serializable]
        internal sealed class NoneCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal NoneCharParser()
            {
            }

            /// <summary>
            /// Always matches, with the stored ValueNone, and reads nothing: the fallback of an
            /// optional char.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Returns the state untouched, so whatever comes next reads the same input.
                return FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>(LastCharOption, state));
            }

            internal static readonly NoneCharParser Instance = new NoneCharParser();
        }

        [Serializable]
        internal sealed class OptionalAnyCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal OptionalAnyCharParser()
            {
            }

            /// <summary>
            /// Any one char as ValueSome, or ValueNone at the end of the input; it always matches.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // End of input gives ValueNone as a successful result, where AnyCharParser fails.
                if (state.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>(FSharpValueOption<char>.ValueNone, state));
                }

                return FSharpValueOption<ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<char>, ReadOnlyMemory<char>>(FSharpValueOption<char>.NewValueSome(state.Span[0]), state.Slice(1)));
            }

            internal static readonly OptionalAnyCharParser Instance = new OptionalAnyCharParser();
        }

        [Serializable]
        internal sealed class QuoteParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal QuoteParser()
            {
            }

            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Matches only the straight double quote U+0022; typographic quotes are no match.
                return NextCharIf(state, static c => c == '"');
            }

            internal static readonly QuoteParser Instance = new QuoteParser();
        }

        [Serializable]
        internal sealed class Utf16CharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal Utf16CharParser()
            {
            }

            /// <summary>
            /// A char that is a whole code point by itself, that is no half of a surrogate pair.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Every ASCII char and every other char outside the surrogate range matches on its
                // own. Reading stops at either half of a pair.
                return NextCharIf(state, static c => !System.Char.IsSurrogate(c));
            }

            internal static readonly Utf16CharParser Instance = new Utf16CharParser();
        }

        [Serializable]
        internal sealed class IntListParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal IntListParser()
            {
            }

            /// <summary>
            /// One or more ASCII digits, as their values in input order; no digit is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                ValueTuple<FSharpList<int>, ReadOnlyMemory<char>> digits = manyTailRecCore(CharDigitValue, FSharpList<int>.Empty, state);
                // An empty list is turned into no match here, while DigitsParser passes the same
                // empty list on as a match. On no match, the remainder from the helper is dropped.
                if (digits.Item1.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>>.NewValueSome(digits);
            }

            internal static readonly IntListParser Instance = new IntListParser();
        }

        [Serializable]
        internal sealed class DigitsParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal DigitsParser()
            {
            }

            /// <summary>
            /// Zero or more ASCII digits, as their values in input order; it always matches.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Wrapped in ValueSome with no check, so an empty list still counts as success.
                return FSharpValueOption<ValueTuple<FSharpList<int>, ReadOnlyMemory<char>>>.NewValueSome(manyTailRecCore(CharDigitValue, FSharpList<int>.Empty, state));
            }

            internal static readonly DigitsParser Instance = new DigitsParser();
        }

        [Serializable]
        internal sealed class NumberParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal NumberParser()
            {
            }

            /// <summary>
            /// Decimal digits without a sign, as an Int32; a larger value is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // signed is off, so "-5" is no match. The Int32 bounds let ToInt narrow without
                // loss: "2147483648" is no match.
                return ToInt(ReadInteger(state, false, 10, 0, int.MaxValue));
            }

            internal static readonly NumberParser Instance = new NumberParser();
        }

        [Serializable]
        internal sealed class IntValueParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal IntValueParser()
            {
            }

            /// <summary>
            /// Decimal digits after an optional sign, as an Int32.
            /// </summary>
            public override FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // The Int32 bounds make "-2147483648" a match and "2147483648" no match;
                // ReadInteger decides both.
                return ToInt(ReadInteger(state, true, 10, int.MinValue, int.MaxValue));
            }

            internal static readonly IntValueParser Instance = new IntValueParser();
        }

        [Serializable]
        internal sealed class CharCodeParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal CharCodeParser()
            {
            }

            /// <summary>
            /// Any one char, as its UTF-16 code.
            /// </summary>
            public override FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                if (state.IsEmpty)
                {
                    return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.ValueNone;
                }

                // The char widens to its code: 'A' gives 65. Each half of a surrogate pair is read
                // alone, as its own code.
                return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<int, ReadOnlyMemory<char>>(state.Span[0], state.Slice(1)));
            }

            internal static readonly CharCodeParser Instance = new CharCodeParser();
        }

        [Serializable]
        internal sealed class SingleCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal SingleCharParser()
            {
            }

            /// <summary>
            /// The one char that is left: no match when the input is empty or longer.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // The length must be exactly 1. So "a" gives 'a', and "ab" is no match even though
                // it starts with a char.
                if (state.Length != 1)
                {
                    return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.ValueNone;
                }

                return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<char, ReadOnlyMemory<char>>(state.Span[0], state.Slice(1)));
            }

            internal static readonly SingleCharParser Instance = new SingleCharParser();
        }

        [Serializable]
        internal sealed class AlphaCharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal AlphaCharParser()
            {
            }

            /// <summary>
            /// An ASCII letter, a to z of either case.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Char.IsAsciiLetter accepts only 'a' to 'z' and 'A' to 'Z', so 'é' is no match.
                return NextCharIf(state, System.Char.IsAsciiLetter);
            }

            internal static readonly AlphaCharParser Instance = new AlphaCharParser();
        }

        [Serializable]
        internal sealed class IdentifierStartParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal IdentifierStartParser()
            {
            }

            /// <summary>
            /// A char that may begin an identifier: a letter or '_'.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Letters of any script qualify but digits do not, so "1x" is no match.
                return NextCharIf(state, static c => System.Char.IsLetter(c) || c == '_');
            }

            internal static readonly IdentifierStartParser Instance = new IdentifierStartParser();
        }

        [Serializable]
        internal sealed class LongParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal LongParser()
            {
            }

            /// <summary>
            /// Decimal digits after an optional sign, as an Int64.
            /// </summary>
            public override FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Covers the full Int64 range: "-9223372036854775808" is a match, and one step
                // past either end is no match.
                return ReadInteger(state, true, 10, long.MinValue, long.MaxValue);
            }

            internal static readonly LongParser Instance = new LongParser();
        }

        [Serializable]
        internal sealed class LongNumberParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal LongNumberParser()
            {
            }

            /// <summary>
            /// A non-negative Int64 written in decimal, or in hexadecimal after "0x" or "0X".
            /// </summary>
            public override FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                ReadOnlySpan<char> span = state.Span;
                // A length above 2 requires at least one char after the prefix. So "0x" alone
                // falls through to decimal, which reads 0 and leaves "x".
                if (span.Length > 2 && span[0] == '0' && (span[1] == 'x' || span[1] == 'X'))
                {
                    FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> hex = ReadInteger(state.Slice(2), false, 16, 0, long.MaxValue);
                    // A failed hex read also falls back to decimal: "0xZ" reads 0 and leaves "xZ",
                    // while "0x1F" reads 31.
                    if (hex.Tag != 0)
                    {
                        return hex;
                    }
                }

                // Without a prefix, "0123" reads 123 in decimal; a leading zero does not mean
                // octal.
                return ReadInteger(state, false, 10, 0, long.MaxValue);
            }

            internal static readonly LongNumberParser Instance = new LongNumberParser();
        }

        [Serializable]
        internal sealed class LongDigitsParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal LongDigitsParser()
            {
            }

            /// <summary>
            /// Decimal digits without a sign, as an Int64.
            /// </summary>
            public override FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // Works like LongParser but reads no sign, so "+5" is no match here.
                return ReadInteger(state, false, 10, 0, long.MaxValue);
            }

            internal static readonly LongDigitsParser Instance = new LongDigitsParser();
        }

        [Serializable]
        internal sealed class UnsignedLongParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal UnsignedLongParser()
            {
            }

            /// <summary>
            /// Decimal digits after an optional '+', as a non-negative Int64; a '-' is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // signed is set, so a '+' is read, while min 0 keeps results non-negative: "+5"
                // gives 5.
                return ReadInteger(state, true, 10, 0, long.MaxValue);
            }

            internal static readonly UnsignedLongParser Instance = new UnsignedLongParser();
        }

        [Serializable]
        internal sealed class HexLongParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>>
        {
            [DebuggerNonUserCode]
            internal HexLongParser()
            {
            }

            /// <summary>
            /// Hexadecimal digits of either case, as a non-negative Int64.
            /// </summary>
            public override FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // No "0x" prefix is read here. "0x1F" reads the 0 and stops at 'x', since
                // HexValue('x') is -1, leaving "x1F".
                return ReadInteger(state, false, 16, 0, long.MaxValue);
            }

            internal static readonly HexLongParser Instance = new HexLongParser();
        }
    }
}
