/*
 * Two immutable event records: one carries a raw screen callback with its frame buffer, and one
 * records an outgoing call request. Each implements F# record semantics by hand. Each struct
 * stores its values once in the constructor and exposes them through get-only properties tagged
 * with CompilationMapping field indexes. Those tags let F# code see the properties as record
 * fields. Equality and ordering walk the fields through F# LanguagePrimitives helpers, with
 * comparison stopping at the first differing field. Hashing folds the same fields in reverse order
 * through a private Mix step.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession
{
    /// <summary>
    /// 原始 callback 事件。
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ScreenRawCallbackEvent :
        IEquatable<ScreenRawCallbackEvent>, IStructuralEquatable,
        IComparable<ScreenRawCallbackEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Stores the arguments exactly as given; nothing here ties DataLength to Data.Length, and
        /// both values take part in equality, ordering and hashing.
        /// </summary>
        public ScreenRawCallbackEvent(nint callbackObject, int sessionId, int callbackType,
            int width, int height, byte[] data, int dataLength, DateTimeOffset time)
        {
            CallbackObject = callbackObject;
            SessionId = sessionId;
            CallbackType = callbackType;
            Width = width;
            Height = height;
            // Keeps the caller's array reference rather than a copy, so later writes to that
            // buffer show through Data even though the struct itself is readonly.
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
            // Formats through F# printf with the %+A specifier, which prints the record together
            // with its field names.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ScreenRawCallbackEvent, string>>(
                new PrintfFormat<FSharpFunc<ScreenRawCallbackEvent, string>, Unit, string, string, ScreenRawCallbackEvent>("%+A"))
                .Invoke(this);
        }

        public int CompareTo(ScreenRawCallbackEvent obj)
        {
            return CompareCore(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxes obj, so a null or a value of another type throws instead of returning an
            // ordering result.
            return CompareTo((ScreenRawCallbackEvent)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareCore((ScreenRawCallbackEvent)obj, comp);
        }

        /// <summary>
        /// Orders by CallbackObject, then SessionId, CallbackType, Width, Height, Data, DataLength
        /// and Time, returning the first non-zero result. For example, two events differing only in
        /// Height compare by Height alone, and Data is never inspected.
        /// </summary>
        private int CompareCore(ScreenRawCallbackEvent other, IComparer comp)
        {
            var c = CallbackObject.CompareTo(other.CallbackObject);
            if (c != 0) return c;
            c = SessionId.CompareTo(other.SessionId);
            if (c != 0) return c;
            c = CallbackType.CompareTo(other.CallbackType);
            if (c != 0) return c;
            c = Width.CompareTo(other.Width);
            if (c != 0) return c;
            c = Height.CompareTo(other.Height);
            if (c != 0) return c;
            // Data and Time go through the F# generic comparison with the supplied comparer
            // instead of a direct CompareTo call.
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Data, other.Data);
            if (c != 0) return c;
            c = DataLength.CompareTo(other.DataLength);
            if (c != 0) return c;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            // Fields are folded in reverse declaration order, starting from Time. Reordering these
            // lines changes every hash value even though equality stays the same.
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time));
            hash = Mix(hash, DataLength);
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Data));
            hash = Mix(hash, Height);
            hash = Mix(hash, Width);
            hash = Mix(hash, CallbackType);
            hash = Mix(hash, SessionId);
            // In an unchecked context the cast keeps only the low 32 bits of the pointer-sized
            // handle, so handles differing only in higher bits hash alike while Equals still tells
            // them apart.
            hash = Mix(hash, (int)CallbackObject);
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses the supplied comparer only for Data and Time; the other fields are plain value
        /// comparisons in the same order as CompareCore.
        /// </summary>
        public bool Equals(ScreenRawCallbackEvent obj, IEqualityComparer comp)
        {
            return CallbackObject == obj.CallbackObject
                && SessionId == obj.SessionId
                && CallbackType == obj.CallbackType
                && Width == obj.Width
                && Height == obj.Height
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Data, obj.Data)
                && DataLength == obj.DataLength
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ScreenRawCallbackEvent other && Equals(other, comp);
        }

        /// <summary>
        /// The comparer-free overload uses F# ER equality for Data and Time; this is the path
        /// reached through IEquatable and the object Equals override.
        /// </summary>
        public bool Equals(ScreenRawCallbackEvent obj)
        {
            return CallbackObject == obj.CallbackObject
                && SessionId == obj.SessionId
                && CallbackType == obj.CallbackType
                && Width == obj.Width
                && Height == obj.Height
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Data, obj.Data)
                && DataLength == obj.DataLength
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);
        }

        public override bool Equals(object obj)
        {
            return obj is ScreenRawCallbackEvent other && Equals(other);
        }

        /// <summary>
        /// Combines the running hash with one field by adding the value to two shifted copies of
        /// the previous hash, then adding a fixed constant. For example, Mix(0, 5) yields
        /// -1640531527 + 5 = -1640531522, and int overflow wraps silently.
        /// </summary>
        private static int Mix(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }
    }

    /// <summary>
    /// 发起呼叫事件。
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct CallRequestedEvent :
        IEquatable<CallRequestedEvent>, IStructuralEquatable,
        IComparable<CallRequestedEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Result is stored as given next to the call parameters; this record does not interpret
        /// it.
        /// </summary>
        public CallRequestedEvent(string callee, bool sendSdp, bool videoCall, int result, DateTimeOffset time)
        {
            Callee = callee;
            SendSdp = sendSdp;
            VideoCall = videoCall;
            Result = result;
            Time = time;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Callee { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool SendSdp { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool VideoCall { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Result { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public DateTimeOffset Time { get; }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallRequestedEvent, string>>(
                new PrintfFormat<FSharpFunc<CallRequestedEvent, string>, Unit, string, string, CallRequestedEvent>("%+A"))
                .Invoke(this);
        }

        public int CompareTo(CallRequestedEvent obj)
        {
            return CompareCore(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Like the screen event, unboxing means a null or foreign type throws rather than
            // comparing.
            return CompareTo((CallRequestedEvent)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareCore((CallRequestedEvent)obj, comp);
        }

        private int CompareCore(CallRequestedEvent other, IComparer comp)
        {
            // Ordinal comparison ignores culture; a null Callee sorts before any non-null one, and
            // two nulls compare equal so the remaining fields decide.
            var c = string.CompareOrdinal(Callee, other.Callee);
            if (c != 0) return c;
            // Subtracting the 0/1 values yields -1, 0 or 1, so false sorts before true.
            c = (SendSdp ? 1 : 0) - (other.SendSdp ? 1 : 0);
            if (c != 0) return c;
            c = (VideoCall ? 1 : 0) - (other.VideoCall ? 1 : 0);
            if (c != 0) return c;
            c = Result.CompareTo(other.Result);
            if (c != 0) return c;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            // As in the screen event, fields are hashed in reverse order, from Time back to
            // Callee.
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time));
            hash = Mix(hash, Result);
            hash = Mix(hash, VideoCall ? 1 : 0);
            hash = Mix(hash, SendSdp ? 1 : 0);
            // A null Callee contributes 0 instead of throwing, matching Equals, which accepts two
            // null callees as equal.
            hash = Mix(hash, Callee == null ? 0 : Callee.GetHashCode());
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(CallRequestedEvent obj, IEqualityComparer comp)
        {
            // string.Equals here is ordinal and treats two nulls as equal, consistent with the
            // ordinal ordering in CompareCore.
            return string.Equals(Callee, obj.Callee)
                && SendSdp == obj.SendSdp
                && VideoCall == obj.VideoCall
                && Result == obj.Result
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is CallRequestedEvent other && Equals(other, comp);
        }

        public bool Equals(CallRequestedEvent obj)
        {
            // Same field order as the comparer overload, but Time goes through F# ER equality.
            return string.Equals(Callee, obj.Callee)
                && SendSdp == obj.SendSdp
                && VideoCall == obj.VideoCall
                && Result == obj.Result
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);
        }

        public override bool Equals(object obj)
        {
            return obj is CallRequestedEvent other && Equals(other);
        }

        /// <summary>
        /// Same mixing step as the screen event's Mix; each struct keeps its own private copy, so
        /// the two must be changed together to keep hash behaviour aligned.
        /// </summary>
        private static int Mix(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }
    }
}
