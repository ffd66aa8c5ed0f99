/*
 * Presents a URI grammar as static properties, each getter returning whatever a field of
 * Defaults.CharCombinators holds at the time of the call, with no caching or work of its own. The
 * values come in several shapes: FSharpSet<char> and FSharpList<char> tables; parsers over
 * ReadOnlyMemory<char> that yield a char, a byte, a slice of the input, a list of bytes or slices,
 * or an optional slice; and one plain FSharpValueOption value. Only charByte builds something,
 * creating new parser objects for its char on each call. Twelve members are public, all with
 * lowercase names; the rest are internal.
 */
namespace GarteNex.Platform.Domain;

public static partial class Parser
{
    public static partial class Char
    {
        public static partial class Uri
        {
            /// <summary>
            /// FSharpSet keeps each char once, in sorted order, and is suited to membership tests.
            /// GenDelimChars below is the list form, which keeps order and repeats as stored.
            /// </summary>
            public static global::Microsoft.FSharp.Collections.FSharpSet<char> genDelims
            {
                get
                {
                    return global::Defaults.CharCombinators.aom;
                }
            }

            /// <summary>
            /// An FSharpList, so lookups walk it from the head. Prefer genDelims when only
            /// membership matters.
            /// </summary>
            internal static global::Microsoft.FSharp.Collections.FSharpList<char> GenDelimChars
            {
                get
                {
                    return global::Defaults.CharCombinators.aon;
                }
            }

            /// <summary>
            /// A set table, like genDelims, but drawn from its own field, aoo.
            /// </summary>
            public static global::Microsoft.FSharp.Collections.FSharpSet<char> subDelims
            {
                get
                {
                    return global::Defaults.CharCombinators.aoo;
                }
            }

            /// <summary>
            /// The list form beside subDelims. It reads field aop, which is separate from aoo, so
            /// the two are kept in step only by whatever fills them.
            /// </summary>
            internal static global::Microsoft.FSharp.Collections.FSharpList<char> SubDelimChars
            {
                get
                {
                    return global::Defaults.CharCombinators.aop;
                }
            }

            /// <summary>
            /// Each call allocates a new CharMatcher, a new char parser and a new byte parser.
            /// Callers that use the same char often can keep the result.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> charByte(char c)
            {
                global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> p = new global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char>(new global::GarteNex.Platform.Domain.Parser.Char.Uri.CharMatcher(c));
                // CharToByteParser wraps the char-yielding parser p, so the returned parser's
                // result type is byte rather than char.
                return new global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte>(new global::GarteNex.Platform.Domain.Parser.Char.Uri.CharToByteParser(p));
            }

            /// <summary>
            /// A char-yielding parser, as opposed to the genDelims set table; the two read
            /// different fields (aoq and aom).
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> genDelim
            {
                get
                {
                    return global::Defaults.CharCombinators.aoq;
                }
            }

            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> subDelim
            {
                get
                {
                    return global::Defaults.CharCombinators.aor;
                }
            }

            /// <summary>
            /// Yields a char. UnreservedCharParser and UnreservedByteParser further down read other
            /// fields (apo, apm), so changing one leaves the others as they are.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> unreserved
            {
                get
                {
                    return global::Defaults.CharCombinators.aos;
                }
            }

            /// <summary>
            /// Yields a byte, not a char. PctEncodedOctetParser reads field apj, separate from this
            /// one's aot.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> pctEncoded
            {
                get
                {
                    return global::Defaults.CharCombinators.aot;
                }
            }

            /// <summary>
            /// The internal parsers from here on are returned exactly like the public ones: each
            /// getter simply reads its own CharCombinators field.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> SchemeCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aou;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UserInfoCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aov;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> HostOctetParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aow;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> PortDigitsParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aox;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv4OctetParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aoy;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6GroupParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aoz;
                }
            }

            /// <summary>
            /// Yields a byte, whereas HexCharParser reads field apt and yields a char.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> HexDigitParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apa;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> HexQuadParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apb;
                }
            }

            /// <summary>
            /// A public byte-yielding parser. PathCharParser below has the same type but reads
            /// field apd rather than apc.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> pchar
            {
                get
                {
                    return global::Defaults.CharCombinators.apc;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> PathCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apd;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> QueryByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.ape;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> FragmentByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apf;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> SegmentNzByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apg;
                }
            }

            /// <summary>
            /// ColonCharParser and ColonParser further down have the same type but read different
            /// fields (aph and aqq). A change to one does not carry over to the other.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> ColonCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aph;
                }
            }

            /// <summary>
            /// A char-yielding parser read from field api.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> AtSignCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.api;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> PctEncodedOctetParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apj;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> SubDelimByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apk;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> GenDelimByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apl;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> UnreservedByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apm;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> ReservedByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apn;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> UnreservedCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apo;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> SubDelimCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.app;
                }
            }

            /// <summary>
            /// Ipv6ByteParser, Ipv6TailParser, Ipv6HexParser, Ipv6GroupParser,
            /// Ipv6AddressByteParser, Ipv6LsByteParser and Ipv6CompressParser all share the
            /// byte-yielding type but come from seven separate fields.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6ByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apq;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6TailParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apr;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6HexParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aps;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> HexCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apt;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> DigitCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apu;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> RegNameByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apv;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> RegNameTailParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apw;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> UserInfoByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apx;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> AuthorityCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apy;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> HostCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.apz;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> PortByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqa;
                }
            }

            /// <summary>
            /// Yields a slice of the input (ReadOnlyMemory&lt;char&gt;) rather than decoded bytes.
            /// SegmentBytes below gives an FSharpList&lt;byte&gt; instead.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> segment
            {
                get
                {
                    return global::Defaults.CharCombinators.aqb;
                }
            }

            /// <summary>
            /// Yields the bytes as an FSharpList, one allocation per element, unlike segment's
            /// slice.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<byte>> SegmentBytes
            {
                get
                {
                    return global::Defaults.CharCombinators.aqc;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<byte>> PathBytes
            {
                get
                {
                    return global::Defaults.CharCombinators.aqd;
                }
            }

            /// <summary>
            /// Yields a list of slices, one ReadOnlyMemory&lt;char&gt; per element, so callers
            /// iterate the FSharpList from its head.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>> path
            {
                get
                {
                    return global::Defaults.CharCombinators.aqe;
                }
            }

            /// <summary>
            /// The parsed value is itself a FSharpValueOption, so callers must check its Tag (0
            /// being ValueNone) before reading the slice.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> OptionalSegment
            {
                get
                {
                    return global::Defaults.CharCombinators.aqf;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> SchemeSegment
            {
                get
                {
                    return global::Defaults.CharCombinators.aqg;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> AuthoritySegment
            {
                get
                {
                    return global::Defaults.CharCombinators.aqh;
                }
            }

            /// <summary>
            /// Like OptionalSegment, this yields an optional slice whose ValueNone case the caller
            /// handles.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> OptionalUserInfo
            {
                get
                {
                    return global::Defaults.CharCombinators.aqi;
                }
            }

            /// <summary>
            /// Yields an optional slice, so a port value is reached only through the ValueSome
            /// case.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> OptionalPort
            {
                get
                {
                    return global::Defaults.CharCombinators.aqj;
                }
            }

            /// <summary>
            /// Yields an optional slice read from field aqk, whereas query further down yields a
            /// plain slice from aqv.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> OptionalQuery
            {
                get
                {
                    return global::Defaults.CharCombinators.aqk;
                }
            }

            /// <summary>
            /// Unlike its neighbours this is a value, not a parser: it has no input to run on, and
            /// callers read it directly as a FSharpValueOption&lt;ReadOnlyMemory&lt;char&gt;&gt;.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>> OptionalFragmentValue
            {
                get
                {
                    return global::Defaults.CharCombinators.aql;
                }
            }

            /// <summary>
            /// Yields an optional slice, with the same result type as OptionalPathParser below.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> OptionalHostParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqm;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Core.FSharpValueOption<global::System.ReadOnlyMemory<char>>> OptionalPathParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqn;
                }
            }

            /// <summary>
            /// Has the same list-of-slices type as path and PathAbEmptyParser, yet reads a third
            /// field (aqo).
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>> PathSegmentsParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqo;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> AuthorityParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqp;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> ColonParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqq;
                }
            }

            /// <summary>
            /// A char-yielding parser read from field aqr.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> SlashParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqr;
                }
            }

            /// <summary>
            /// SchemeParser, HierPartParser and AuthorityParser yield slices of the input rather
            /// than bytes or chars.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> SchemeParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqs;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> HierPartParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqt;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<global::System.ReadOnlyMemory<char>>> PathAbEmptyParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqu;
                }
            }

            /// <summary>
            /// Public and slice-yielding. It differs from OptionalQuery, whose result wraps the
            /// slice in a FSharpValueOption.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> query
            {
                get
                {
                    return global::Defaults.CharCombinators.aqv;
                }
            }

            /// <summary>
            /// Yields the bytes as an FSharpList rather than a slice.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<byte>> IpLiteralBytes
            {
                get
                {
                    return global::Defaults.CharCombinators.aqw;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> IpvFutureByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqx;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv4ByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqy;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6AddressByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aqz;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6LsByteParser
            {
                get
                {
                    return global::Defaults.CharCombinators.ara;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> Ipv6CompressParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arb;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> IpvFutureCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arc;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> IpvFutureTailCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.ard;
                }
            }

            /// <summary>
            /// DecOctetParser and DecOctetTailParser share the byte type and read adjacent fields
            /// are and arf.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> DecOctetParser
            {
                get
                {
                    return global::Defaults.CharCombinators.are;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> DecOctetTailParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arf;
                }
            }

            /// <summary>
            /// Reads field arh; there is no property in this class for a field named arg.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> RegNameEndParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arh;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> RegNameCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.ari;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> RegNameSubCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arj;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> RegNameByteTailParser
            {
                get
                {
                    return global::Defaults.CharCombinators.ark;
                }
            }

            /// <summary>
            /// Yields an FSharpList&lt;byte&gt;, like SegmentBytes, PathBytes, IpLiteralBytes and
            /// FragmentBytes.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<byte>> RegNameBytes
            {
                get
                {
                    return global::Defaults.CharCombinators.arl;
                }
            }

            /// <summary>
            /// Public and slice-yielding. FragmentBytes below gives the list-of-bytes form from
            /// field arn.
            /// </summary>
            public static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::System.ReadOnlyMemory<char>> fragment
            {
                get
                {
                    return global::Defaults.CharCombinators.arm;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, global::Microsoft.FSharp.Collections.FSharpList<byte>> FragmentBytes
            {
                get
                {
                    return global::Defaults.CharCombinators.arn;
                }
            }

            /// <summary>
            /// FragmentOctetParser, FragmentPctParser, FragmentSubParser, FragmentUnreservedParser
            /// and FragmentReservedParser are all byte-yielding, each with its own field from aro
            /// to ars.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> FragmentOctetParser
            {
                get
                {
                    return global::Defaults.CharCombinators.aro;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> FragmentPctParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arp;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> FragmentSubParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arq;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> FragmentUnreservedParser
            {
                get
                {
                    return global::Defaults.CharCombinators.arr;
                }
            }

            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, byte> FragmentReservedParser
            {
                get
                {
                    return global::Defaults.CharCombinators.ars;
                }
            }

            /// <summary>
            /// The last member, and the only char-yielding parser in the fragment group, read from
            /// field art.
            /// </summary>
            internal static global::GarteNex.Platform.Domain.Parser<global::System.ReadOnlyMemory<char>, char> FragmentCharParser
            {
                get
                {
                    return global::Defaults.CharCombinators.art;
                }
            }

        }

    }

}
