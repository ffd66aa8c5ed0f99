/*
 * Lets MessagePack serialize History<T> by routing it through a SerializableHistory snapshot.
 * Writing converts the history with ofHistory and serializes the snapshot; reading deserializes a
 * snapshot and rebuilds the history with asHistory. The resolver answers only for closed History<>
 * types and returns null for any other T, which lets a composite resolver fall through to the next
 * one. Formatters are built by reflection, once per T, in a static generic cache.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using MessagePack;
using MessagePack.Formatters;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Serialization;

public sealed class HistoryMessagePackFormatterResolver : IFormatterResolver
{
    public static readonly IFormatterResolver Instance = new HistoryMessagePackFormatterResolver();

    public IMessagePackFormatter<T> GetFormatter<T>() => FormatterCache<T>.Formatter!;

    /// <summary>
    /// Snapshot serialization uses the caller's options, so the snapshot's own members are resolved
    /// by whatever resolver chain those options carry.
    /// </summary>
    sealed class MessagePackFormatter<T> : IMessagePackFormatter<History<T>>
    {
        public History<T> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return SerializableHistory.asHistory(MessagePackSerializer.Deserialize<SerializableHistory.HistorySnapshot<T>>(ref reader, options));
        }

        public void Serialize(ref MessagePackWriter writer, History<T> value, MessagePackSerializerOptions options)
        {
            var source = SerializableHistory.ofHistory(value);
            MessagePackSerializer.Serialize(ref writer, source, options);
        }
    }

    /// <summary>
    /// The static constructor runs once per T, so the reflection in CreateFormatter is paid only on
    /// the first GetFormatter&lt;T&gt; call.
    /// </summary>
    static class FormatterCache<T>
    {
        public static readonly IMessagePackFormatter<T>? Formatter;

        static FormatterCache()
        {
            if (Formatter != null)
            {
                return;
            }

            var formatter = CreateFormatter<T>();
            if (formatter == null)
            {
                return;
            }
            Formatter = formatter;
        }
    }

    static IMessagePackFormatter<T>? CreateFormatter<T>()
    {
        var type = typeof(T);
        // Only History<X> itself matches; a non-generic type or any other generic definition
        // returns null.
        if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(History<>))
        {
            return null;
        }

        // MessagePackFormatter<> is closed over History's type argument. For T = History<int> this
        // builds MessagePackFormatter<int>, which implements IMessagePackFormatter<History<int>>
        // and makes the cast valid.
        return (IMessagePackFormatter<T>)typeof(MessagePackFormatter<>)
          .MakeGenericType(type.GenericTypeArguments)
          .GetConstructor(Array.Empty<Type>())!
          .Invoke(new object[0]);
    }
}
