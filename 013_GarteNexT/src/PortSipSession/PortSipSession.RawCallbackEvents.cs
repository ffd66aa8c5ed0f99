/*
 * Defines two immutable value types that carry one raw audio or raw video callback's payload, with
 * a session id, callback type and timestamp. Each type is set up as an F# record through
 * FSharp.Core attributes and implements equality, ordering and hashing itself. Equality, ordering
 * and hashing all walk every field, and a byte array counts by its contents. The small static
 * helper mixes the field hashes so that both types hash the same way.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession
{
    /// <summary>
    /// Shared hash mixer for both event structs, which call it once per field starting from zero.
    /// </summary>
    internal static class RawCallbackEventHash
    {
        /// <summary>
        /// Constant added at every combining step; its value is used as it stands.
        /// </summary>
        private const int Seed = -1640531527;

        /// <summary>
        /// Shifts the running hash left by 6 and right by 2, adds both, then the new value, then
        /// Seed. For example, hash 8 and value 1 give 512 + 2 + 1 = 515, so the result is Seed +
        /// 515 = -1640531012. Sums past the int range wrap in an unchecked context.
        /// </summary>
        public static int Combine(int hash, int value) => Seed + (value + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Immutable record of one raw audio callback. The FSharp.Core attributes let F# code treat it
    /// as a record struct, so two events with the same field values count as equal.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct AudioRawCallbackEvent :
        IEquatable<AudioRawCallbackEvent>, IStructuralEquatable,
        IComparable<AudioRawCallbackEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Stores every argument as given, with no validation. DataLength is not checked against
        /// Data.Length, and the array is kept by reference, not copied.
        /// </summary>
        public AudioRawCallbackEvent(
            nint callbackObject,
            int sessionId,
            int callbackType,
            byte[] data,
            int dataLength,
            int samplingFreqHz,
            DateTimeOffset time)
        {
            CallbackObject = callbackObject;
            SessionId = sessionId;
            CallbackType = callbackType;
            Data = data;
            DataLength = dataLength;
            SamplingFreqHz = samplingFreqHz;
            Time = time;
        }

        /// <summary>
        /// The number in each CompilationMapping attribute is the field's position in the record.
        /// It matches the constructor's parameter order and the order CompareWith and Equals test
        /// the fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public nint CallbackObject { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int SessionId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int CallbackType { get; }

        /// <summary>
        /// The struct is readonly, but the array it points to can still change. Changing its bytes
        /// changes what Equals, CompareTo and GetHashCode return for this event.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public byte[] Data { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int DataLength { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int SamplingFreqHz { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public DateTimeOffset Time { get; }

        /// <summary>
        /// Renders the whole record with F# structured "%+A" formatting.
        /// </summary>
        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<AudioRawCallbackEvent, string>, Unit, string, string, AudioRawCallbackEvent>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AudioRawCallbackEvent, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Orders events field by field in declaration order and returns the first nonzero result.
        /// Two events with different CallbackObject values are ordered by that alone, whatever
        /// their payloads.
        /// </summary>
        private int CompareWith(AudioRawCallbackEvent other, IComparer comparer)
        {
            int result = CallbackObject.CompareTo(other.CallbackObject);
            if (result != 0) return result;
            result = SessionId.CompareTo(other.SessionId);
            if (result != 0) return result;
            result = CallbackType.CompareTo(other.CallbackType);
            if (result != 0) return result;
            // The array goes through the supplied comparer and F# generic comparison, so its
            // contents decide the result, not its reference.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comparer, Data, other.Data);
            if (result != 0) return result;
            result = DataLength.CompareTo(other.DataLength);
            if (result != 0) return result;
            result = SamplingFreqHz.CompareTo(other.SamplingFreqHz);
            if (result != 0) return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comparer, Time, other.Time);
        }

        /// <summary>
        /// The plain IComparable&lt;T&gt; path uses F#'s default generic comparer.
        /// </summary>
        public int CompareTo(AudioRawCallbackEvent obj) => CompareWith(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// Unboxes the argument, so a null or a boxed value of another type throws instead of
        /// returning a result.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((AudioRawCallbackEvent)obj);

        public int CompareTo(object obj, IComparer comp) => CompareWith((AudioRawCallbackEvent)obj, comp);

        /// <summary>
        /// Folds the fields in reverse declaration order, Time first and CallbackObject last. The
        /// comparer only affects Time and Data; the int fields go in as their raw values. Equal
        /// events always give equal hashes, because Equals tests this same set of fields.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = RawCallbackEventHash.Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, Time));
            hash = RawCallbackEventHash.Combine(hash, SamplingFreqHz);
            hash = RawCallbackEventHash.Combine(hash, DataLength);
            hash = RawCallbackEventHash.Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, Data));
            hash = RawCallbackEventHash.Combine(hash, CallbackType);
            hash = RawCallbackEventHash.Combine(hash, SessionId);
            // On a 64-bit process the cast keeps only the low 32 bits of the pointer. Equal
            // handles still hash alike.
            hash = RawCallbackEventHash.Combine(hash, unchecked((int)CallbackObject));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Stops at the first field that differs, and the cheap integer fields are tested before
        /// the array.
        /// </summary>
        public bool Equals(AudioRawCallbackEvent obj, IEqualityComparer comp) =>
            CallbackObject == obj.CallbackObject
            && SessionId == obj.SessionId
            && CallbackType == obj.CallbackType
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, Data, obj.Data)
            && DataLength == obj.DataLength
            && SamplingFreqHz == obj.SamplingFreqHz
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, Time, obj.Time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is AudioRawCallbackEvent other && Equals(other, comp);

        /// <summary>
        /// Uses F#'s ER equality, so two distinct arrays with the same bytes are equal. The whole
        /// array is compared, not just the first DataLength bytes.
        /// </summary>
        public bool Equals(AudioRawCallbackEvent obj) =>
            CallbackObject == obj.CallbackObject
            && SessionId == obj.SessionId
            && CallbackType == obj.CallbackType
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(Data, obj.Data)
            && DataLength == obj.DataLength
            && SamplingFreqHz == obj.SamplingFreqHz
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(Time, obj.Time);

        /// <summary>
        /// A null or a boxed value of any other type gives false here, not an exception.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is AudioRawCallbackEvent other && Equals(other);
    }

    /// <summary>
    /// Immutable record of one raw video frame callback. It follows the same pattern as the audio
    /// event but carries Width and Height in place of a sampling rate.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct VideoRawCallbackEvent :
        IEquatable<VideoRawCallbackEvent>, IStructuralEquatable,
        IComparable<VideoRawCallbackEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Assigns the fields unchecked. The frame size, DataLength and the array's real length are
        /// not reconciled.
        /// </summary>
        public VideoRawCallbackEvent(
            nint callbackObject,
            int sessionId,
            int callbackType,
            int width,
            int height,
            byte[] data,
            int dataLength,
            DateTimeOffset time)
        {
            CallbackObject = callbackObject;
            SessionId = sessionId;
            CallbackType = callbackType;
            Width = width;
            Height = height;
            Data = data;
            DataLength = dataLength;
            Time = time;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public nint CallbackObject { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int SessionId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int CallbackType { get; }

        /// <summary>
        /// Width and Height sit at record positions 3 and 4, so frames are ordered by their size
        /// before their pixel bytes.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Width { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Height { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public byte[] Data { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int DataLength { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public DateTimeOffset Time { get; }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<VideoRawCallbackEvent, string>, Unit, string, string, VideoRawCallbackEvent>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VideoRawCallbackEvent, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Lexicographic comparison in record order. The size fields are compared before Data, so
        /// two frames of different sizes are ordered without looking at their bytes.
        /// </summary>
        private int CompareWith(VideoRawCallbackEvent other, IComparer comparer)
        {
            int result = CallbackObject.CompareTo(other.CallbackObject);
            if (result != 0) return result;
            result = SessionId.CompareTo(other.SessionId);
            if (result != 0) return result;
            result = CallbackType.CompareTo(other.CallbackType);
            if (result != 0) return result;
            result = Width.CompareTo(other.Width);
            if (result != 0) return result;
            result = Height.CompareTo(other.Height);
            if (result != 0) return result;
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comparer, Data, other.Data);
            if (result != 0) return result;
            result = DataLength.CompareTo(other.DataLength);
            if (result != 0) return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comparer, Time, other.Time);
        }

        public int CompareTo(VideoRawCallbackEvent obj) => CompareWith(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((VideoRawCallbackEvent)obj);

        public int CompareTo(object obj, IComparer comp) => CompareWith((VideoRawCallbackEvent)obj, comp);

        /// <summary>
        /// Mixes the fields from Time back to CallbackObject with the shared helper. The comparer
        /// only touches Time and Data.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = RawCallbackEventHash.Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, Time));
            hash = RawCallbackEventHash.Combine(hash, DataLength);
            hash = RawCallbackEventHash.Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, Data));
            hash = RawCallbackEventHash.Combine(hash, Height);
            hash = RawCallbackEventHash.Combine(hash, Width);
            hash = RawCallbackEventHash.Combine(hash, CallbackType);
            hash = RawCallbackEventHash.Combine(hash, SessionId);
            // Truncating the handle to 32 bits keeps the hash consistent with Equals, which
            // compares the full nint.
            hash = RawCallbackEventHash.Combine(hash, unchecked((int)CallbackObject));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Tests the dimensions before the pixel array, so frames of different sizes fail fast
        /// without a byte comparison.
        /// </summary>
        public bool Equals(VideoRawCallbackEvent obj, IEqualityComparer comp) =>
            CallbackObject == obj.CallbackObject
            && SessionId == obj.SessionId
            && CallbackType == obj.CallbackType
            && Width == obj.Width
            && Height == obj.Height
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, Data, obj.Data)
            && DataLength == obj.DataLength
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, Time, obj.Time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is VideoRawCallbackEvent other && Equals(other, comp);

        public bool Equals(VideoRawCallbackEvent obj) =>
            CallbackObject == obj.CallbackObject
            && SessionId == obj.SessionId
            && CallbackType == obj.CallbackType
            && Width == obj.Width
            && Height == obj.Height
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(Data, obj.Data)
            && DataLength == obj.DataLength
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(Time, obj.Time);

        /// <summary>
        /// Non-matching types and null return false, unlike CompareTo(object), which throws for
        /// them.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is VideoRawCallbackEvent other && Equals(other);
    }
}
