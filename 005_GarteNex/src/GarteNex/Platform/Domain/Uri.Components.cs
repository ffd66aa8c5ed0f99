namespace GarteNex.Platform.Domain
{
    using System;
    using Microsoft.FSharp.Core;

    public static partial class Parser
    {
        public static partial class Char
        {
            public static partial class Uri
            {
                /// <summary>
                /// These getters return what UriModule.UriComponents holds, reading the field again
                /// on every call. None of them builds or caches a parser.
                /// </summary>
                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharOne
                {
                    get
                    {
                        return UriModule.UriComponents.aru;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> UriByteOne
                {
                    get
                    {
                        return UriModule.UriComponents.arv;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> UriByteTwo
                {
                    get
                    {
                        return UriModule.UriComponents.arw;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> UriByteThree
                {
                    get
                    {
                        return UriModule.UriComponents.arx;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharTwo
                {
                    get
                    {
                        return UriModule.UriComponents.ary;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharThree
                {
                    get
                    {
                        return UriModule.UriComponents.arz;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> UriByteFour
                {
                    get
                    {
                        return UriModule.UriComponents.asa;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<byte>> UriBytesList
                {
                    get
                    {
                        return UriModule.UriComponents.asb;
                    }
                }

                /// <summary>
                /// The one public member of this group: the parser for a whole Parser.Uri.State.
                /// The others are visible only inside the assembly.
                /// </summary>
                public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::GarteNex.Platform.Domain.Parser.Uri.State> state
                {
                    get
                    {
                        return UriModule.UriComponents.asc;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>> UriSegmentList
                {
                    get
                    {
                        return UriModule.UriComponents.asd;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>> UriSegmentListAlt
                {
                    get
                    {
                        return UriModule.UriComponents.ase;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>>> UriOptionPairOne
                {
                    get
                    {
                        return UriModule.UriComponents.asf;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalOne
                {
                    get
                    {
                        return UriModule.UriComponents.asg;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextOne
                {
                    get
                    {
                        return UriModule.UriComponents.ash;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharFour
                {
                    get
                    {
                        return UriModule.UriComponents.asi;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharFive
                {
                    get
                    {
                        return UriModule.UriComponents.asj;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextTwo
                {
                    get
                    {
                        return UriModule.UriComponents.ask;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextThree
                {
                    get
                    {
                        return UriModule.UriComponents.asl;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextFour
                {
                    get
                    {
                        return UriModule.UriComponents.asm;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalTwo
                {
                    get
                    {
                        return UriModule.UriComponents.asn;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalThree
                {
                    get
                    {
                        return UriModule.UriComponents.aso;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalFour
                {
                    get
                    {
                        return UriModule.UriComponents.asp;
                    }
                }

                /// <summary>
                /// A plain option value, not a parser. It is read from its field as it stands.
                /// </summary>
                internal static global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>> UriOptionalValue
                {
                    get
                    {
                        return UriModule.UriComponents.asq;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalFive
                {
                    get
                    {
                        return UriModule.UriComponents.asr;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalSix
                {
                    get
                    {
                        return UriModule.UriComponents.ass;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalSeven
                {
                    get
                    {
                        return UriModule.UriComponents.ast;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextFive
                {
                    get
                    {
                        return UriModule.UriComponents.asu;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharSix
                {
                    get
                    {
                        return UriModule.UriComponents.asv;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UriCharSeven
                {
                    get
                    {
                        return UriModule.UriComponents.asw;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextSix
                {
                    get
                    {
                        return UriModule.UriComponents.asx;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextSeven
                {
                    get
                    {
                        return UriModule.UriComponents.asy;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> UriTextEight
                {
                    get
                    {
                        return UriModule.UriComponents.asz;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalEight
                {
                    get
                    {
                        return UriModule.UriComponents.ata;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalNine
                {
                    get
                    {
                        return UriModule.UriComponents.atb;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalTen
                {
                    get
                    {
                        return UriModule.UriComponents.atc;
                    }
                }

                /// <summary>
                /// Like UriOptionalValue, this is a stored option rather than a parser.
                /// </summary>
                internal static global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>> UriOptionalValueAlt
                {
                    get
                    {
                        return UriModule.UriComponents.atd;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalEleven
                {
                    get
                    {
                        return UriModule.UriComponents.ate;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> UriOptionalTwelve
                {
                    get
                    {
                        return UriModule.UriComponents.atf;
                    }
                }

                internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>>> UriOptionPairTwo
                {
                    get
                    {
                        return UriModule.UriComponents.atg;
                    }
                }

                /// <summary>
                /// A parser for one given char. Unlike the classes below, it has no shared
                /// instance; each one is built with its own char.
                /// </summary>
                [System.Serializable]
                internal sealed class CharMatcher : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    /// <summary>
                    /// Public and mutable. The lambda reads Value on every call, so the char
                    /// matched is the one held at that moment, not the one given at construction.
                    /// </summary>
                    public char Value;

                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal CharMatcher(char value)
                    {
                        this.Value = value;
                    }

                    /// <summary>
                    /// ReadOnlyMemory&lt;char&gt; is passed by value, so a failed match leaves the
                    /// caller's copy of the state where it was, and nothing needs rewinding.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, c => c == this.Value);
                    }
                }

                /// <summary>
                /// Runs Inner and turns its char into a byte. A failure of Inner passes through as
                /// ValueNone.
                /// </summary>
                [System.Serializable]
                internal sealed class CharToByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    public global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> Inner;

                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal CharToByteParser(global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> inner)
                    {
                        this.Inner = inner;
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // The state goes to Inner unchanged, and on success the state Inner
                        // returns is passed on, so this consumes exactly what Inner consumed.
                        global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> other = this.Inner.wj.Invoke(state);

                        if (other.IsValueSome)
                        {
                            global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>> other2 = other.Item;
                            global::System.ReadOnlyMemory<char> state2 = other2.Item2;
                            char x = other2.Item1;
                            // (byte)x keeps only the low eight bits: 'A' (65) gives 65, and so
                            // does char 321, since 321 - 256 = 65.
                            return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>.NewValueSome(new global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>((byte)x, state2));
                        }

                        return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>.ValueNone;
                    }
                }

                /// <summary>
                /// A parser with no fields that yields the matched char itself. The set it tests is
                /// the genDelims field, read on every call.
                /// </summary>
                [System.Serializable]
                internal sealed class AnyCharParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal AnyCharParser()
                    {
                    }

                    /// <summary>
                    /// A gen-delim: one of ":/?#[]@".
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, static c => genDelims.Contains(c));
                    }

                    /// <summary>
                    /// One instance serves every use. The class has no fields, so calls from many
                    /// threads share nothing but the input each one passes.
                    /// </summary>
                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.AnyCharParser AnyCharParserInstance;

                    /// <summary>
                    /// An explicit static constructor runs once, just before the class is first
                    /// touched, and the runtime makes other threads wait until it has finished.
                    /// </summary>
                    static AnyCharParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.AnyCharParser.AnyCharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.AnyCharParser();
                    }
                }

                /// <summary>
                /// Same form as AnyCharParser, but it tests the subDelims field instead.
                /// </summary>
                [System.Serializable]
                internal sealed class LetterCharParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal LetterCharParser()
                    {
                    }

                    /// <summary>
                    /// A sub-delim: one of "!$&'()*+,;=".
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, static c => subDelims.Contains(c));
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.LetterCharParser LetterCharParserInstance;

                    static LetterCharParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.LetterCharParser.LetterCharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.LetterCharParser();
                    }
                }

                /// <summary>
                /// Tests the char with a fixed predicate rather than a set, so what it accepts
                /// cannot change at run time.
                /// </summary>
                [System.Serializable]
                internal sealed class DigitCharParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal DigitCharParser2()
                    {
                    }

                    /// <summary>
                    /// An unreserved char: an ASCII letter or digit, or one of "-._~".
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // IsAsciiLetterOrDigit takes only A to Z, a to z and 0 to 9, so 'é' or a
                        // digit from another script does not match.
                        return NextCharIf(state, static c => global::System.Char.IsAsciiLetterOrDigit(c) || c == '-' || c == '.' || c == '_' || c == '~');
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.DigitCharParser2 DigitCharParserInstance;

                    static DigitCharParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.DigitCharParser2.DigitCharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.DigitCharParser2();
                    }
                }

                /// <summary>
                /// Yields the '%' char itself and nothing of the octet. HexByteParser pairs it with
                /// OctetParser.
                /// </summary>
                [System.Serializable]
                internal sealed class SubDelimCharParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal SubDelimCharParser2()
                    {
                    }

                    /// <summary>
                    /// The "%" that opens a pct-encoded octet.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, static c => c == '%');
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimCharParser2 SubDelimCharParserInstance;

                    static SubDelimCharParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimCharParser2.SubDelimCharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimCharParser2();
                    }
                }

                /// <summary>
                /// Reads two hex digits from the state it is given. It does not look for a '%'
                /// itself.
                /// </summary>
                [System.Serializable]
                internal sealed class OctetParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal OctetParser()
                    {
                    }

                    /// <summary>
                    /// Two hex digits, the high one first, as one octet: "2F" gives 47.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // HexDigit must match twice in a row, and the state left after the high
                        // digit feeds the low one.
                        global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> high = global::GarteNex.Platform.Domain.Parser.Char.HexDigit.wj.Invoke(state);
                        if (high.Tag == 0)
                        {
                            return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>.ValueNone;
                        }
                        
                        global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> low = global::GarteNex.Platform.Domain.Parser.Char.HexDigit.wj.Invoke(high.Item.Item2);
                        // If the low digit fails, the whole octet fails: "2G" gives ValueNone, and
                        // the caller still holds its own state from before the high digit.
                        if (low.Tag == 0)
                        {
                            return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>.ValueNone;
                        }
                        
                        // high << 4 moves the first digit up by one nibble: A and 0 give 160 | 0 =
                        // 160, and F and F give 240 | 15 = 255. The cast keeps the low eight bits.
                        return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>.NewValueSome(new global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>((byte)((high.Item.Item1 << 4) | low.Item.Item1), low.Item.Item2));
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.OctetParser OctetParserInstance;

                    static OctetParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.OctetParser.OctetParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.OctetParser();
                    }
                }

                /// <summary>
                /// The result type is byte, so the '%' char that SubDelimCharParser2 yields is
                /// matched but not kept. Only the octet survives.
                /// </summary>
                [System.Serializable]
                internal sealed class HexByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal HexByteParser()
                    {
                    }

                    /// <summary>
                    /// pct-encoded: "%" and the octet its two hex digits give.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return After(SubDelimCharParser2.SubDelimCharParserInstance, OctetParser.OctetParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.HexByteParser HexByteParserInstance;

                    static HexByteParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.HexByteParser.HexByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.HexByteParser();
                    }
                }

                /// <summary>
                /// The unreserved parser, read through its wj field, with AsByte turning its char
                /// into a byte.
                /// </summary>
                [System.Serializable]
                internal sealed class AlphaByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal AlphaByteParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // This is the leftmost alternative in the pchar nest built below.
                        return AsByte(unreserved.wj, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.AlphaByteParser AlphaByteParserInstance;

                    static AlphaByteParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.AlphaByteParser.AlphaByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.AlphaByteParser();
                    }
                }

                /// <summary>
                /// The innermost pair of the pchar nest: unreserved, then pctEncoded. Each OrElse
                /// further down takes the parser before it as its first argument.
                /// </summary>
                [System.Serializable]
                internal sealed class DigitByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal DigitByteParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return OrElse(AlphaByteParser.AlphaByteParserInstance, pctEncoded.wj, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.DigitByteParser DigitByteParserInstance;

                    static DigitByteParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.DigitByteParser.DigitByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.DigitByteParser();
                    }
                }

                /// <summary>
                /// sub-delims as a byte, the third alternative in the pchar nest.
                /// </summary>
                [System.Serializable]
                internal sealed class SubDelimByteParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal SubDelimByteParser2()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return AsByte(subDelim.wj, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimByteParser2 SubDelimByteParserInstance;

                    static SubDelimByteParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimByteParser2.SubDelimByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.SubDelimByteParser2();
                    }
                }

                /// <summary>
                /// Wraps unreserved-or-pctEncoded, with sub-delims as the next alternative.
                /// </summary>
                [System.Serializable]
                internal sealed class UnreservedByteParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal UnreservedByteParser2()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return OrElse(DigitByteParser.DigitByteParserInstance, SubDelimByteParser2.SubDelimByteParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedByteParser2 UnreservedByteParserInstance;

                    static UnreservedByteParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedByteParser2.UnreservedByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedByteParser2();
                    }
                }

                /// <summary>
                /// Matches ':' only. PctByteParser turns it into a byte for the fourth alternative.
                /// </summary>
                [System.Serializable]
                internal sealed class UnreservedCharParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal UnreservedCharParser2()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, static c => c == ':');
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedCharParser2 UnreservedCharParserInstance;

                    static UnreservedCharParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedCharParser2.UnreservedCharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.UnreservedCharParser2();
                    }
                }

                /// <summary>
                /// ':' as a byte, for use in SchemeByteParser.
                /// </summary>
                [System.Serializable]
                internal sealed class PctByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal PctByteParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return AsByte(UnreservedCharParser2.UnreservedCharParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.PctByteParser PctByteParserInstance;

                    static PctByteParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.PctByteParser.PctByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.PctByteParser();
                    }
                }

                /// <summary>
                /// Adds ':' after the three alternatives nested inside UnreservedByteParser2.
                /// </summary>
                [System.Serializable]
                internal sealed class SchemeByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal SchemeByteParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return OrElse(UnreservedByteParser2.UnreservedByteParserInstance, PctByteParser.PctByteParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.SchemeByteParser SchemeByteParserInstance;

                    static SchemeByteParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.SchemeByteParser.SchemeByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.SchemeByteParser();
                    }
                }

                /// <summary>
                /// Matches '@' only. ReservedByteParser2 turns it into a byte for the last
                /// alternative.
                /// </summary>
                [System.Serializable]
                internal sealed class SchemeCharParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal SchemeCharParser2()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, static c => c == '@');
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.SchemeCharParser2 SchemeCharParserInstance;

                    static SchemeCharParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.SchemeCharParser2.SchemeCharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.SchemeCharParser2();
                    }
                }

                /// <summary>
                /// '@' as a byte, the outermost alternative of the pchar nest.
                /// </summary>
                [System.Serializable]
                internal sealed class ReservedByteParser2 : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal ReservedByteParser2()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return AsByte(SchemeCharParser2.SchemeCharParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.ReservedByteParser2 ReservedByteParserInstance;

                    static ReservedByteParser2()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.ReservedByteParser2.ReservedByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.ReservedByteParser2();
                    }
                }

                [System.Serializable]
                internal sealed class PctEncodedByteParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal PctEncodedByteParser()
                    {
                    }

                    /// <summary>
                    /// pchar: unreserved, pct-encoded, sub-delims, ":" or "@", tried in that order.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<byte, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // The whole nest reads ((((unreserved or pctEncoded) or sub-delims) or
                        // ':') or '@').
                        return OrElse(SchemeByteParser.SchemeByteParserInstance, ReservedByteParser2.ReservedByteParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.PctEncodedByteParser PctEncodedByteParserInstance;

                    static PctEncodedByteParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.PctEncodedByteParser.PctEncodedByteParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.PctEncodedByteParser();
                    }
                }

                /// <summary>
                /// Zero or more pchar bytes, collected in input order.
                /// </summary>
                [System.Serializable]
                internal sealed class ManyPcharParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<byte>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal ManyPcharParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<byte>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // manyTailRecCore never fails, so this is always ValueSome. When no pchar
                        // matches at the start, it gives the empty list and the state as given. It
                        // runs the pchar parser read from Parser.Char.Uri.
                        return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<byte>, global::System.ReadOnlyMemory<char>>>.NewValueSome(global::GarteNex.Platform.Domain.Parser.manyTailRecCore<global::System.ReadOnlyMemory<char>, byte>(global::GarteNex.Platform.Domain.Parser.Char.Uri.pchar, global::Microsoft.FSharp.Collections.FSharpList<byte>.Empty, state));
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.ManyPcharParser ManyPcharParserInstance;

                    static ManyPcharParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.ManyPcharParser.ManyPcharParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.ManyPcharParser();
                    }
                }

                /// <summary>
                /// The result is text sliced from the input, not the bytes that ManyPcharParser
                /// gathers, so "a%20" comes back as those four chars rather than as 'a' and a
                /// space.
                /// </summary>
                [System.Serializable]
                internal sealed class PairParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal PairParser()
                    {
                    }

                    /// <summary>
                    /// A segment: the text of zero or more pchar, still pct-encoded.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // ManyPcharParser never fails, so this parser never fails on its account
                        // and can yield an empty segment.
                        return Consumed(ManyPcharParser.ManyPcharParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.PairParser PairParserInstance;

                    static PairParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.PairParser.PairParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.PairParser();
                    }
                }

                /// <summary>
                /// The first choice of OptionalPairParser. The result is an option, so
                /// SegmentListParser can tell from its case which choice produced it.
                /// </summary>
                [System.Serializable]
                internal sealed class OptionalPrefixParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal OptionalPrefixParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return AsSome(segment.wj, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPrefixParser OptionalPrefixParserInstance;

                    static OptionalPrefixParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPrefixParser.OptionalPrefixParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPrefixParser();
                    }
                }

                /// <summary>
                /// The fallback choice of OptionalPairParser.
                /// </summary>
                [System.Serializable]
                internal sealed class OptionalEmptyParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal OptionalEmptyParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // Never fails and consumes nothing: it returns the state it was given,
                        // with OptionalFragmentValue as the value.
                        return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>.NewValueSome(new global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>(global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalFragmentValue, state));
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalEmptyParser OptionalEmptyParserInstance;

                    static OptionalEmptyParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalEmptyParser.OptionalEmptyParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalEmptyParser();
                    }
                }

                /// <summary>
                /// The segment parser is passed first and the empty fallback second, in that
                /// argument order to OrElse.
                /// </summary>
                [System.Serializable]
                internal sealed class OptionalPairParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal OptionalPairParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return OrElse(OptionalPrefixParser.OptionalPrefixParserInstance, OptionalEmptyParser.OptionalEmptyParserInstance, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPairParser OptionalPairParserInstance;

                    static OptionalPairParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPairParser.OptionalPairParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.OptionalPairParser();
                    }
                }

                /// <summary>
                /// The '/' that PairRangeParser matches before its segment.
                /// </summary>
                [System.Serializable]
                internal sealed class CharOneParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal CharOneParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<char, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return NextCharIf(state, static c => c == '/');
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.CharOneParser CharOneParserInstance;

                    static CharOneParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.CharOneParser.CharOneParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.CharOneParser();
                    }
                }

                /// <summary>
                /// Only the segment is in the result type, so the '/' char is matched and then
                /// dropped.
                /// </summary>
                [System.Serializable]
                internal sealed class PairRangeParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal PairRangeParser()
                    {
                    }

                    /// <summary>
                    /// "/" and the segment after it.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        return After(CharOneParser.CharOneParserInstance, segment.wj, state);
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.PairRangeParser PairRangeParserInstance;

                    static PairRangeParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.PairRangeParser.PairRangeParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.PairRangeParser();
                    }
                }

                /// <summary>
                /// Zero or more matches of AuthorityParser, collected in input order.
                /// </summary>
                [System.Serializable]
                internal sealed class ManySegmentsParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal ManySegmentsParser()
                    {
                    }

                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        // Like every use of manyTailRecCore, this is always ValueSome, and it
                        // gives the empty list when nothing matches.
                        return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>.NewValueSome(global::GarteNex.Platform.Domain.Parser.manyTailRecCore<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>>(global::GarteNex.Platform.Domain.Parser.Char.Uri.AuthorityParser, global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>.Empty, state));
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.ManySegmentsParser ManySegmentsParserInstance;

                    static ManySegmentsParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.ManySegmentsParser.ManySegmentsParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.ManySegmentsParser();
                    }
                }

                /// <summary>
                /// A path split into its segments, each one a slice of the input that is still
                /// pct-encoded.
                /// </summary>
                [System.Serializable]
                internal sealed class SegmentListParser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>>
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal SegmentListParser()
                    {
                    }

                    /// <summary>
                    /// A path: its first segment, then each "/" segment, in order. A leading "/" gives an empty first
                    /// segment, as does an empty path.
                    /// </summary>
                    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> Invoke(global::System.ReadOnlyMemory<char> state)
                    {
                        global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> first = OptionalPairParser.OptionalPairParserInstance.Invoke(state);
                        // Tag 0 is ValueNone: with no first part, there is no path.
                        if (first.Tag == 0)
                        {
                            return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>.ValueNone;
                        }
                        
                        // The rest starts from the state after the first part, so nothing is read
                        // twice.
                        global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>> rest = ManySegmentsParser.ManySegmentsParserInstance.Invoke(first.Item.Item2);
                        // When the first part is ValueNone, nothing goes in front: the list and
                        // the state are those of the rest.
                        if (rest.Tag == 0 || first.Item.Item1.IsNone)
                        {
                            return rest;
                        }
                        
                        // A first part of "a" and a rest of ["b"; "c"] give ["a"; "b"; "c"], with
                        // the state that the rest left.
                        return global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>>.NewValueSome(new global::System.ValueTuple<global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>, global::System.ReadOnlyMemory<char>>(global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>.Cons(first.Item.Item1.Item, rest.Item.Item1), rest.Item.Item2));
                    }

                    internal static readonly global::GarteNex.Platform.Domain.Parser.Char.Uri.SegmentListParser SegmentListParserInstance;

                    static SegmentListParser()
                    {
                        global::GarteNex.Platform.Domain.Parser.Char.Uri.SegmentListParser.SegmentListParserInstance = new global::GarteNex.Platform.Domain.Parser.Char.Uri.SegmentListParser();
                    }
                }
            }
        }
    }
}
