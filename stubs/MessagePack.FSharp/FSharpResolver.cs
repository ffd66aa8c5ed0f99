// A stand-in for MessagePack.FSharpExtensions, which is not served. It holds only what
// GarteNex.Platform calls (FSharpResolver.Instance in MessagePackHelper.PlatformResolver) and
// serializes the F# types that the project hands it: options, value options, lists, records and
// unions. Every other type gets no formatter here, so a composite resolver moves on.
using System;
using System.Reflection;
using MessagePack.Formatters;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace MessagePack.FSharp;

/// <summary>
/// An F# map or set, for example, gets no formatter from this stub and is left to the next
/// resolver, unlike the resolver of MessagePack.FSharpExtensions, which has formatters for both.
/// </summary>
public sealed class FSharpResolver : IFormatterResolver
{
    public static readonly FSharpResolver Instance = new();

    static readonly FSharpOption<BindingFlags> AllowPrivate = FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic);

    private FSharpResolver() { }

    public IMessagePackFormatter<T> GetFormatter<T>() => FormatterCache<T>.Formatter;

    static class FormatterCache<T>
    {
        public static readonly IMessagePackFormatter<T> Formatter = (IMessagePackFormatter<T>)CreateFormatter(typeof(T));
    }

    static object CreateFormatter(Type type)
    {
        if (type.IsGenericType)
        {
            var definition = type.GetGenericTypeDefinition();
            var formatter =
                definition == typeof(FSharpOption<>) ? typeof(OptionFormatter<>)
                : definition == typeof(FSharpValueOption<>) ? typeof(ValueOptionFormatter<>)
                : definition == typeof(FSharpList<>) ? typeof(ListFormatter<>)
                : null;
            if (formatter != null)
                return Activator.CreateInstance(formatter.MakeGenericType(type.GenericTypeArguments));
        }
        if (FSharpType.IsRecord(type, AllowPrivate))
            return Activator.CreateInstance(typeof(RecordFormatter<>).MakeGenericType(type));
        if (FSharpType.IsUnion(type, AllowPrivate))
            return Activator.CreateInstance(typeof(UnionFormatter<>).MakeGenericType(type));
        return null;
    }

    /// <summary>
    /// None is nil; Some x is a one-item array, so Some None stays apart from None.
    /// </summary>
    sealed class OptionFormatter<T> : IMessagePackFormatter<FSharpOption<T>>
    {
        public void Serialize(ref MessagePackWriter writer, FSharpOption<T> value, MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }
            writer.WriteArrayHeader(1);
            options.Resolver.GetFormatterWithVerify<T>().Serialize(ref writer, value.Value, options);
        }

        public FSharpOption<T> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            ReadArrayHeader(ref reader, 1);
            options.Security.DepthStep(ref reader);
            try { return FSharpOption<T>.Some(options.Resolver.GetFormatterWithVerify<T>().Deserialize(ref reader, options)); }
            finally { reader.Depth--; }
        }
    }

    sealed class ValueOptionFormatter<T> : IMessagePackFormatter<FSharpValueOption<T>>
    {
        public void Serialize(ref MessagePackWriter writer, FSharpValueOption<T> value, MessagePackSerializerOptions options)
        {
            if (value.IsNone) { writer.WriteNil(); return; }
            writer.WriteArrayHeader(1);
            options.Resolver.GetFormatterWithVerify<T>().Serialize(ref writer, value.Value, options);
        }

        public FSharpValueOption<T> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return FSharpValueOption<T>.ValueNone;
            ReadArrayHeader(ref reader, 1);
            options.Security.DepthStep(ref reader);
            try { return FSharpValueOption<T>.NewValueSome(options.Resolver.GetFormatterWithVerify<T>().Deserialize(ref reader, options)); }
            finally { reader.Depth--; }
        }
    }

    /// <summary>
    /// A list is an array of its items, head first.
    /// </summary>
    sealed class ListFormatter<T> : IMessagePackFormatter<FSharpList<T>>
    {
        public void Serialize(ref MessagePackWriter writer, FSharpList<T> value, MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }
            var formatter = options.Resolver.GetFormatterWithVerify<T>();
            writer.WriteArrayHeader(value.Length);
            foreach (var item in value)
                formatter.Serialize(ref writer, item, options);
        }

        public FSharpList<T> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            var formatter = options.Resolver.GetFormatterWithVerify<T>();
            var count = reader.ReadArrayHeader();
            var items = new T[count];
            options.Security.DepthStep(ref reader);
            try
            {
                for (var i = 0; i < count; i++)
                    items[i] = formatter.Deserialize(ref reader, options);
            }
            finally { reader.Depth--; }
            return ListModule.OfArray(items);
        }
    }

    /// <summary>
    /// A record is an array of its fields in declaration order.
    /// </summary>
    sealed class RecordFormatter<T> : IMessagePackFormatter<T>
    {
        static readonly PropertyInfo[] Fields = FSharpType.GetRecordFields(typeof(T), AllowPrivate);
        static readonly Func<object, object[]> Reader = FSharpValue.PreComputeRecordReader(typeof(T), AllowPrivate).Invoke;
        static readonly Func<object[], object> Constructor = FSharpValue.PreComputeRecordConstructor(typeof(T), AllowPrivate).Invoke;

        public void Serialize(ref MessagePackWriter writer, T value, MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }
            writer.WriteArrayHeader(Fields.Length);
            WriteFields(ref writer, Fields, Reader(value), options);
        }

        public T Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return default;
            ReadArrayHeader(ref reader, Fields.Length);
            return (T)Constructor(ReadFields(ref reader, Fields, options));
        }
    }

    /// <summary>
    /// A union case is an array of its tag followed by the case's fields.
    /// </summary>
    sealed class UnionFormatter<T> : IMessagePackFormatter<T>
    {
        static readonly UnionCaseInfo[] Cases = FSharpType.GetUnionCases(typeof(T), AllowPrivate);
        static readonly Func<object, int> TagReader = FSharpValue.PreComputeUnionTagReader(typeof(T), AllowPrivate).Invoke;
        static readonly PropertyInfo[][] CaseFields = Array.ConvertAll(Cases, c => c.GetFields());
        static readonly Func<object, object[]>[] Readers = Array.ConvertAll(Cases, c => (Func<object, object[]>)FSharpValue.PreComputeUnionReader(c, AllowPrivate).Invoke);
        static readonly Func<object[], object>[] Constructors = Array.ConvertAll(Cases, c => (Func<object[], object>)FSharpValue.PreComputeUnionConstructor(c, AllowPrivate).Invoke);

        public void Serialize(ref MessagePackWriter writer, T value, MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }
            var tag = TagReader(value);
            writer.WriteArrayHeader(CaseFields[tag].Length + 1);
            writer.Write(tag);
            WriteFields(ref writer, CaseFields[tag], Readers[tag](value), options);
        }

        public T Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return default;
            var count = reader.ReadArrayHeader();
            var tag = count > 0 ? reader.ReadInt32() : -1;
            if (tag < 0 || tag >= Cases.Length || count != CaseFields[tag].Length + 1)
                throw new MessagePackSerializationException($"No case of {typeof(T)} has tag {tag} and {count - 1} fields.");
            return (T)Constructors[tag](ReadFields(ref reader, CaseFields[tag], options));
        }
    }

    static void WriteFields(ref MessagePackWriter writer, PropertyInfo[] fields, object[] values, MessagePackSerializerOptions options)
    {
        for (var i = 0; i < fields.Length; i++)
            MessagePackSerializer.Serialize(fields[i].PropertyType, ref writer, values[i], options);
    }

    static object[] ReadFields(ref MessagePackReader reader, PropertyInfo[] fields, MessagePackSerializerOptions options)
    {
        var values = new object[fields.Length];
        options.Security.DepthStep(ref reader);
        try
        {
            for (var i = 0; i < fields.Length; i++)
                values[i] = MessagePackSerializer.Deserialize(fields[i].PropertyType, ref reader, options);
        }
        finally { reader.Depth--; }
        return values;
    }

    static void ReadArrayHeader(ref MessagePackReader reader, int expected)
    {
        var count = reader.ReadArrayHeader();
        if (count != expected)
            throw new MessagePackSerializationException($"Expected an array of {expected} items, read {count}.");
    }
}
