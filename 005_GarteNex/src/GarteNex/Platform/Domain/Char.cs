/*
 * Parsers over ReadOnlyMemory<char>, written as F# function objects: each Invoke takes the input
 * and returns ValueNone on no match, or ValueSome of a value paired with the rest of the input.
 * Int64ParserUnit reads a base-10 long through ReadInteger, InertParser reads one char with
 * AnyChar.wj and passes it to ParseHexDigit, and GuidParser reads a fixed run of 36 chars. The
 * other byte parsers consume nothing: three return a byte fixed at construction, and
 * FailByteParser never matches. The four parsers without fields each expose one shared Instance.
 */
using System;
using Microsoft.FSharp.Core;
namespace GarteNex.Platform.Domain;

public static partial class Parser
{
    public static partial class Char
    {
        internal sealed class Int64ParserUnit : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>>>
        {
            internal Int64ParserUnit()
            {
            }

            /// <summary>
            /// Decimal digits after an optional sign, as an Int64. No digit, or a value beyond the
            /// Int64 range, is no match.
            /// </summary>
            public override FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                // The last two arguments bound the result to the full long range, so ReadInteger
                // itself decides when a run of digits overflows.
                return ReadInteger(state, true, 10, long.MinValue, long.MaxValue);
            }

            /// <summary>
            /// The class has no fields, so this one instance serves every caller.
            /// </summary>
            internal static readonly Int64ParserUnit Instance = new Int64ParserUnit();
        }

        /// <summary>
        /// Matches any input, empty included, consumes nothing and returns Value.
        /// ReturnByteParserAlt and LowerHexParser below do exactly the same, so the three can stand
        /// in for one another.
        /// </summary>
        internal sealed class DigitParser2 : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>>
        {
            /// <summary>
            /// A public, writable field that is read on each Invoke, so changing it after
            /// construction changes what later calls return.
            /// </summary>
            public byte Value;

            internal DigitParser2(byte value)
            {
                Value = value;
            }

            public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.NewValueSome((Value, state));
            }
        }

        internal sealed class ReturnByteParserAlt : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>>
        {
            public byte Value;

            internal ReturnByteParserAlt(byte value)
            {
                Value = value;
            }

            public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.NewValueSome((Value, state));
            }
        }

        internal sealed class LowerHexParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>>
        {
            public byte Value;

            internal LowerHexParser(byte value)
            {
                Value = value;
            }

            public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.NewValueSome((Value, state));
            }
        }

        /// <summary>
        /// Never matches and consumes nothing, whatever the input.
        /// </summary>
        internal sealed class FailByteParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>>
        {
            internal FailByteParser()
            {
            }

            public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> input)
            {
                return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.ValueNone;
            }

            internal static readonly FailByteParser Instance = new FailByteParser();
        }

        internal sealed class InertParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>>
        {
            internal InertParser()
            {
            }

            /// <summary>
            /// One hexadecimal digit, as its value: any char is read, and ParseHexDigit turns it
            /// into 0..15 or fails.
            /// </summary>
            public override FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
            {
                FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> ma = AnyChar.wj.Invoke(state);
                // Tag 0 is the ValueNone case, so when no char can be read (for example, on empty
                // input) the result is no match, and ParseHexDigit is never called.
                if (ma.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<byte, ReadOnlyMemory<char>>>.ValueNone;
                }

                return ParseHexDigit(ma, null);
            }

            internal static readonly InertParser Instance = new InertParser();
        }

        internal sealed class GuidParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>>>
        {
            internal GuidParser()
            {
            }

            public override FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> input)
            {
                // A GUID is read from exactly the first 36 chars, so shorter input fails here
                // before any parsing is tried.
                if (input.Length < 36)
                {
                    return FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>>.ValueNone;
                }

                // Only this 36-char prefix goes to Guid.TryParse. A form of a different length, or
                // one followed by more text inside the prefix, fails as a whole.
                ReadOnlyMemory<char> candidate = input.Slice(0, 36);
                if (!System.Guid.TryParse(candidate.Span, out Guid guid))
                {
                    return FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>>.ValueNone;
                }

                // The rest starts right after the 36 parsed chars. For example, 40 chars of input
                // leave a 4-char remainder.
                return FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>>.NewValueSome((guid, input.Slice(36)));
            }

            internal static readonly GuidParser Instance = new GuidParser();
        }
    }
}
