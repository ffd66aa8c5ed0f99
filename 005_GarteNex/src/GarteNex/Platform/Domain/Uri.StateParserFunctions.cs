using System;
using System.Collections;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Domain
{
    public static partial class Parser
    {
        public static partial class Char
        {
            public static partial class Uri
            {
                [Serializable]
                internal sealed partial class CharParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal CharParser()
                    {
                    }
                    /// <summary>
                    /// One shared instance serves every use, since the class keeps no fields.
                    /// </summary>
                    internal static readonly CharParser Instance = new CharParser();
                }
                [Serializable]
                internal sealed partial class OctetParser2:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetParser2()
                    {
                    }
                    internal static readonly OctetParser2 Instance = new OctetParser2();
                }
                [Serializable]
                internal sealed partial class OctetSingleParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetSingleParser()
                    {
                    }
                    internal static readonly OctetSingleParser Instance = new OctetSingleParser();
                }
                [Serializable]
                internal sealed partial class CharSingleParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal CharSingleParser()
                    {
                    }
                    internal static readonly CharSingleParser Instance = new CharSingleParser();
                }
                [Serializable]
                internal sealed partial class OctetDigitParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetDigitParser()
                    {
                    }
                    internal static readonly OctetDigitParser Instance = new OctetDigitParser();
                }
                [Serializable]
                internal sealed partial class OctetTripleParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetTripleParser()
                    {
                    }
                    internal static readonly OctetTripleParser Instance = new OctetTripleParser();
                }
                [Serializable]
                internal sealed class OctetListParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpList<byte>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetListParser()
                    {
                    }
                    public override FSharpValueOption<ValueTuple<FSharpList<byte>,ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                    {

                      // This always returns ValueSome. IpvFutureByteParser is applied from an
                      // empty list for as long as it matches, so no match at all gives an empty
                      // byte list and the input unchanged, never a failure.
                      return FSharpValueOption<ValueTuple<FSharpList<byte>,ReadOnlyMemory<char>>>.NewValueSome(manyTailRecCore<ReadOnlyMemory<char>, byte>(IpvFutureByteParser, FSharpList<byte>.Empty, state));
                    }

                    internal static readonly OctetListParser Instance = new OctetListParser();
                }
                [Serializable]
                internal sealed partial class SegmentPairParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal SegmentPairParser()
                    {
                    }
                    internal static readonly SegmentPairParser Instance = new SegmentPairParser();
                }
                [Serializable]
                internal sealed partial class CharAltParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal CharAltParser()
                    {
                    }
                    internal static readonly CharAltParser Instance = new CharAltParser();
                }
                [Serializable]
                internal sealed partial class OctetAltParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetAltParser()
                    {
                    }
                    internal static readonly OctetAltParser Instance = new OctetAltParser();
                }
                [Serializable]
                internal sealed partial class OctetAltParser2:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetAltParser2()
                    {
                    }
                    internal static readonly OctetAltParser2 Instance = new OctetAltParser2();
                }
                [Serializable]
                internal sealed partial class CharAltParser2:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal CharAltParser2()
                    {
                    }
                    internal static readonly CharAltParser2 Instance = new CharAltParser2();
                }
                [Serializable]
                internal sealed partial class OctetAkaParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetAkaParser()
                    {
                    }
                    internal static readonly OctetAkaParser Instance = new OctetAkaParser();
                }
                [Serializable]
                internal sealed partial class OctetAkbParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<byte,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetAkbParser()
                    {
                    }
                    internal static readonly OctetAkbParser Instance = new OctetAkbParser();
                }
                [Serializable]
                internal sealed class OctetListAltParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpList<byte>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OctetListAltParser()
                    {
                    }
                    public override FSharpValueOption<ValueTuple<FSharpList<byte>,ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                    {

                      // This works as OctetListParser does, but with FragmentOctetParser. It never
                      // fails and may consume nothing.
                      return FSharpValueOption<ValueTuple<FSharpList<byte>,ReadOnlyMemory<char>>>.NewValueSome(manyTailRecCore<ReadOnlyMemory<char>, byte>(FragmentOctetParser, FSharpList<byte>.Empty, state));
                    }

                    internal static readonly OctetListAltParser Instance = new OctetListAltParser();
                }
                [Serializable]
                internal sealed partial class SegmentPairAltParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal SegmentPairAltParser()
                    {
                    }
                    internal static readonly SegmentPairAltParser Instance = new SegmentPairAltParser();
                }
                [Serializable]
                internal sealed partial class CharAltParser3:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal CharAltParser3()
                    {
                    }
                    internal static readonly CharAltParser3 Instance = new CharAltParser3();
                }
                [Serializable]
                internal sealed partial class SegmentPairAltParser2:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal SegmentPairAltParser2()
                    {
                    }
                    internal static readonly SegmentPairAltParser2 Instance = new SegmentPairAltParser2();
                }
                [Serializable]
                internal sealed partial class OptionalSegmentParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OptionalSegmentParser()
                    {
                    }
                    internal static readonly OptionalSegmentParser Instance = new OptionalSegmentParser();
                }
                [Serializable]
                internal sealed class OptionalSegmentListParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OptionalSegmentListParser()
                    {
                    }
                    public override FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                    {

                      // This succeeds without reading anything. The state comes back as given,
                      // paired with UriOptionalValue.
                      return FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>(UriOptionalValue, state));
                    }

                    internal static readonly OptionalSegmentListParser Instance = new OptionalSegmentListParser();
                }
                [Serializable]
                internal sealed partial class OptionalSegmentAltParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OptionalSegmentAltParser()
                    {
                    }
                    internal static readonly OptionalSegmentAltParser Instance = new OptionalSegmentAltParser();
                }
                [Serializable]
                internal sealed partial class CharAltParser4:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal CharAltParser4()
                    {
                    }
                    internal static readonly CharAltParser4 Instance = new CharAltParser4();
                }
                [Serializable]
                internal sealed partial class SegmentPairAltParser3:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ReadOnlyMemory<char>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal SegmentPairAltParser3()
                    {
                    }
                    internal static readonly SegmentPairAltParser3 Instance = new SegmentPairAltParser3();
                }
                [Serializable]
                internal sealed partial class OptionalSegmentAltParser2:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OptionalSegmentAltParser2()
                    {
                    }
                    internal static readonly OptionalSegmentAltParser2 Instance = new OptionalSegmentAltParser2();
                }
                [Serializable]
                internal sealed class OptionalSegmentAltParser3:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OptionalSegmentAltParser3()
                    {
                    }
                    public override FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state)
                    {

                      // This works as OptionalSegmentListParser does, but the value returned is
                      // UriOptionalValueAlt.
                      return FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>(UriOptionalValueAlt, state));
                    }

                    internal static readonly OptionalSegmentAltParser3 Instance = new OptionalSegmentAltParser3();
                }
                [Serializable]
                internal sealed partial class OptionalSegmentAltParser4:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal OptionalSegmentAltParser4()
                    {
                    }
                    internal static readonly OptionalSegmentAltParser4 Instance = new OptionalSegmentAltParser4();
                }
                [Serializable]
                internal sealed partial class SegmentPairOptionalParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<FSharpValueOption<ReadOnlyMemory<char>>,FSharpValueOption<ReadOnlyMemory<char>>>,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal SegmentPairOptionalParser()
                    {
                    }
                    internal static readonly SegmentPairOptionalParser Instance = new SegmentPairOptionalParser();
                }
                [Serializable]
                internal sealed class NonEmptySegmentPredicate:FSharpFunc<ReadOnlyMemory<char>, bool>
                {
                    [DebuggerNonUserCode]
                    internal NonEmptySegmentPredicate()
                    {
                    }
                    public override bool Invoke(ReadOnlyMemory<char> segment)
                    {

                      // A segment of zero characters gives false, and a segment of any other
                      // length gives true.
                      return !segment.IsEmpty;
                    }

                    internal static readonly NonEmptySegmentPredicate Instance = new NonEmptySegmentPredicate();
                }
                [Serializable]
                internal sealed partial class QueryStringSplitter:FSharpFunc<string, Tuple<FSharpValueOption<string>,FSharpList<ReadOnlyMemory<char>>>>
                {
                    public NameValueCollection nameValueCollection;
                    [DebuggerNonUserCode]
                    internal QueryStringSplitter(NameValueCollection nameValueCollection)
                    {
                        // The collection is held by reference as given. Changes made to it later
                        // are seen by this splitter.
                        this.nameValueCollection = nameValueCollection;
                    }
                }
                [Serializable]
                internal sealed partial class StateParser:FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Parser.Uri.State,ReadOnlyMemory<char>>>>
                {
                    [DebuggerNonUserCode]
                    internal StateParser()
                    {
                    }
                    internal static readonly StateParser Instance = new StateParser();
                }
            }
        }
        [CompilationMapping(SourceConstructFlags.Module)]
        public static partial class Uri
        {
            [CompilationMapping(SourceConstructFlags.Value)]
            public static Parser<Parser.Uri.State, ReadOnlyMemory<char>> segmentMemory => UriModule.UriComponents.SegmentMemoryParser;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static Parser<Parser.Uri.State, string> segment => UriModule.UriComponents.SegmentParser;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static Parser<Parser.Uri.State, Unit> noSegment => UriModule.UriComponents.NoSegmentParser;

            public static Parser<Parser.Uri.State, a> segmentWith<a>(Parser<ReadOnlyMemory<char>, a> parser)
            {
                // The segment reader is taken once here and kept by the returned parser along with
                // the given one.
                var positions = segmentMemory;
                return new Parser<Parser.Uri.State, a>(new SegmentWithFunc<a>(parser, positions));
            }

            public static Parser<Parser.Uri.State, FSharpValueOption<a>> optionalSegmentWith<a>(Parser<ReadOnlyMemory<char>, a> parser)
            {
                var positions = segmentMemory;
                return new Parser<Parser.Uri.State, FSharpValueOption<a>>(new OptionalSegmentWithFunc<a>(parser, positions));
            }

            /// <summary>
            /// Passing ValueNone as the key selects the values that came without a key.
            /// </summary>
            public static Parser<Parser.Uri.State, ReadOnlyMemory<char>> queryValueMemory(Microsoft.FSharp.Core.FSharpValueOption<string> key)
            {
                return new Parser<Parser.Uri.State, ReadOnlyMemory<char>>(new QueryValueMemoryFunc(key));
            }

            public static Parser<Parser.Uri.State, string> queryValue(Microsoft.FSharp.Core.FSharpValueOption<string> key)
            {
                return new Parser<Parser.Uri.State, string>(new QueryValueFunc(key));
            }

            public static Parser<Parser.Uri.State, Unit> noQueryValue(Microsoft.FSharp.Core.FSharpValueOption<string> key)
            {
                return new Parser<Parser.Uri.State, Unit>(new NoQueryValueFunc(key));
            }

            [CompilationArgumentCounts(new int[]{1, 1})]
            public static Parser<Parser.Uri.State, a> queryValueWith<a>(Microsoft.FSharp.Core.FSharpValueOption<string> key, Parser<ReadOnlyMemory<char>, a> parser)
            {
                // The memory reader for this key is built first, then handed to the returned
                // parser along with the key and the parser.
                var positions = new Parser<Parser.Uri.State, ReadOnlyMemory<char>>(new QueryValueWithMemoryFunc(key));
                return new Parser<Parser.Uri.State, a>(new QueryValueWithFunc<a>(key, parser, positions));
            }

            [CompilationArgumentCounts(new int[]{1, 1})]
            public static Parser<Parser.Uri.State, FSharpValueOption<a>> optionalQueryValueWith<a>(Microsoft.FSharp.Core.FSharpValueOption<string> key, Parser<ReadOnlyMemory<char>, a> parser)
            {
                // Unlike queryValueWith, this uses the optional reader,
                // OptionalQueryValueMemoryFunc.
                var positions = new Parser<Parser.Uri.State, ReadOnlyMemory<char>>(new OptionalQueryValueMemoryFunc(key));
                return new Parser<Parser.Uri.State, FSharpValueOption<a>>(new OptionalQueryValueWithFunc<a>(key, parser, positions));
            }

            public static Parser<Parser.Uri.State, FSharpList<string>> queryValues(Microsoft.FSharp.Core.FSharpValueOption<string> key)
            {
                return new Parser<Parser.Uri.State, FSharpList<string>>(new QueryValuesFunc(key));
            }

            [CompilationMapping(SourceConstructFlags.Value)]
            public static Parser<Parser.Uri.State, ReadOnlyMemory<char>> fragmentMemory => UriModule.UriComponents.FragmentMemoryParser;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static Parser<Parser.Uri.State, string> fragment => UriModule.UriComponents.FragmentParser;

            [CompilationMapping(SourceConstructFlags.Value)]
            public static Parser<Parser.Uri.State, Unit> noFragment => UriModule.UriComponents.NoFragmentParser;

            public static Parser<Parser.Uri.State, a> fragmentWith<a>(Parser<ReadOnlyMemory<char>, a> parser)
            {
                // The fragment reader is taken once here and kept by the returned parser along
                // with the given one.
                var positions = fragmentMemory;
                return new Parser<Parser.Uri.State, a>(new FragmentWithFunc<a>(parser, positions));
            }

            public static Parser<Parser.Uri.State, FSharpValueOption<a>> optionalFragmentWith<a>(Parser<ReadOnlyMemory<char>, a> parser)
            {
                var positions = fragmentMemory;
                return new Parser<Parser.Uri.State, FSharpValueOption<a>>(new OptionalFragmentWithFunc<a>(parser, positions));
            }

            public static string asUri(StateOfStrings state)
            {
                // Segments are joined with '/' and no leading slash is added. An empty segment
                // list gives an empty route.
                var route = string.Join('/', state.segments.Select(segment => EscapeDataStringFunction.Instance.Invoke(segment)));
                string query;
                {
                    // Each entry yields zero or more strings. SelectMany flattens them so that all
                    // of them go into one '&'-joined text.
                    var q = state.queryParams.Select(entry => QueryPairFormatter.Instance.Invoke(entry));
                    var q2 = string.Join('&', q.SelectMany(e => e));
                    // When there are no pairs, no '?' is written and the result is the route
                    // alone.
                    if (string.IsNullOrEmpty(q2))
                    {
                        query = route;
                    } else {
                        query = string.Format("{0}?{1}", route, q2);
                    }
                }
                var fragmentvo = state.fragment;
                // A fragment that is absent and a fragment that is empty both add no '#', so they
                // give the same text.
                if (fragmentvo.IsNone) {
                    return query;
                } else {
                    var fragment = fragmentvo.Value;
                    if (string.IsNullOrEmpty(fragment)) {
                        return query;
                    }
                    // System.Uri.EscapeDataString percent-encodes reserved characters, so a '#' or
                    // '?' inside the fragment cannot end it. For example, route "a/b" with no
                    // query and fragment "x y" gives "a/b#x%20y".
                    return string.Format("{0}#{1}", query, System.Uri.EscapeDataString(fragment));
                }
            }
            [Serializable]
            [Struct, CompilationMapping(SourceConstructFlags.RecordType)]
            public readonly partial struct State:IEquatable<State>,IStructuralEquatable,IMonoid<State>
            {
                /// <summary>
                /// Empty is the identity of Append on either side. Append is also associative:
                /// segments and per-key lists keep their order, and the first present fragment is
                /// kept, however the joins are grouped.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public FSharpList<ReadOnlyMemory<char>> Segments
                {
                    [DebuggerNonUserCode]
                    get => segmentList;
                }
                /// <summary>
                /// These fields are set only by the constructor. The lists and the map are
                /// immutable F# collections, so copies of a State share them and none of the copies
                /// can change them.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<ReadOnlyMemory<char>> segmentList;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpMap<FSharpValueOption<string>, FSharpList<ReadOnlyMemory<char>>> queryMap;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpValueOption<ReadOnlyMemory<char>> fragmentValue;
            }
        }
    }
}
