/*
 * Exposes two MessagePack setups: the JSON-bridging resolver and options, and a platform resolver
 * chain used by options built with WithPlatformResolvers.
 */
using MessagePack;
using MessagePack.FSharp;
using MessagePack.Resolvers;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Serialization;

    public static class MessagePackHelper
    {
        public static readonly IFormatterResolver Resolver = JsonMessagePackFormatterResolver.Default;
        public static readonly MessagePackSerializerOptions Options = JsonMessagePackFormatterResolver.Options;
        /// <summary>
        /// CompositeResolver asks each resolver in order and takes the first non-null formatter.
        /// History&lt;T&gt; is therefore handled before F# types, then attributed types, then
        /// contractless types, with private members allowed in the last two.
        /// </summary>
        public static readonly IFormatterResolver PlatformResolver = CompositeResolver.Create(
            HistoryMessagePackFormatterResolver.Instance,
            FSharpResolver.Instance,
            StandardResolverAllowPrivate.Instance,
            ContractlessStandardResolverAllowPrivate.Instance
        );

        public static MessagePackSerializerOptions WithPlatformResolvers(this MessagePackSerializerOptions options) => options.WithResolver(PlatformResolver);
    }
