/*
 * Bundles a native-sized handle, a session id, media type, direction, packet bytes, packet size
 * and a timestamp into one immutable value. The value has structural equality, ordering and
 * hashing. Equality and ordering walk the seven fields in declaration order and stop at the first
 * difference, so cheap integer checks run before the byte array is examined by content. The hash
 * folds the same fields in reverse order, ending with callbackObject. Overloads taking an
 * IComparer or IEqualityComparer hand it only to the array and the timestamp. The plain overloads
 * use F# generic comparison or equivalence-relation equality for those two.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Readonly applies only to the fields themselves: rtpPacket is a reference, so the bytes it points
/// at can still change.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RTPPacketCallbackEvent : 
    IEquatable<RTPPacketCallbackEvent>, 
    IComparable, 
    IComparable<RTPPacketCallbackEvent>, 
    IStructuralEquatable, 
    IStructuralComparable
{
    /// <summary>
    /// Native-sized integer, compared numerically and hashed through an int cast.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly nint callbackObject;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int mediaType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int direction;

    /// <summary>
    /// Stored exactly as passed to the constructor, with no copy. Later writes to the caller's
    /// array therefore show here and change the results of Equals, CompareTo and GetHashCode.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly byte[] rtpPacket;

    /// <summary>
    /// Kept as its own field; nothing in this struct checks it against rtpPacket.Length, and
    /// equality compares the whole array regardless of it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int packetSize;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public nint CallbackObject
    {
        [DebuggerNonUserCode]
        get { return this.callbackObject; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int SessionId
    {
        [DebuggerNonUserCode]
        get { return this.sessionId; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int MediaType
    {
        [DebuggerNonUserCode]
        get { return this.mediaType; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int Direction
    {
        [DebuggerNonUserCode]
        get { return this.direction; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public byte[] RTPPacket
    {
        [DebuggerNonUserCode]
        get { return this.rtpPacket; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public int PacketSize
    {
        [DebuggerNonUserCode]
        get { return this.packetSize; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode]
        get { return this.time; }
    }

    /// <summary>
    /// Assigns each argument unchanged, with no check of ids, sizes or the array.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RTPPacketCallbackEvent))]
    public RTPPacketCallbackEvent(nint callbackObject, int sessionId, int mediaType, int direction, byte[] rTPPacket, int packetSize, DateTimeOffset time)
    {
        this.callbackObject = callbackObject;
        this.sessionId = sessionId;
        this.mediaType = mediaType;
        this.direction = direction;
        this.rtpPacket = rTPPacket;
        this.packetSize = packetSize;
        this.time = time;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RTPPacketCallbackEvent, string>, Unit, string, string, RTPPacketCallbackEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Lexicographic over the fields in declaration order. E.g. two events with the same handle and
    /// session but mediaType 0 versus 1 return -1 without touching the packets.
    /// </summary>
    public int CompareTo(RTPPacketCallbackEvent obj)
    {
        nint num = this.callbackObject;
        nint num2 = obj.callbackObject;
        // The difference of two 0/1 flags yields -1, 0 or 1 and avoids subtracting native
        // integers, which could overflow for handles far apart.
        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
        if (num3 != 0)
        {
            return num3;
        }
        int num4 = this.sessionId;
        int num5 = obj.sessionId;
        int num6 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
        if (num6 != 0)
        {
            return num6;
        }
        int num7 = this.mediaType;
        int num8 = obj.mediaType;
        int num9 = ((num7 > num8) ? 1 : 0) - ((num7 < num8) ? 1 : 0);
        if (num9 != 0)
        {
            return num9;
        }
        int num10 = this.direction;
        int num11 = obj.direction;
        int num12 = ((num10 > num11) ? 1 : 0) - ((num10 < num11) ? 1 : 0);
        if (num12 != 0)
        {
            return num12;
        }
        // Array ordering goes to F# generic comparison, which compares the arrays by contents
        // rather than by reference.
        int num13 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(LanguagePrimitives.GenericComparer, this.rtpPacket, obj.rtpPacket);
        if (num13 != 0)
        {
            return num13;
        }
        int num14 = this.packetSize;
        int num15 = obj.packetSize;
        int num16 = ((num14 > num15) ? 1 : 0) - ((num14 < num15) ? 1 : 0);
        if (num16 != 0)
        {
            return num16;
        }
        // Reached only when all six earlier fields tie, so time breaks ties last.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
    }

    /// <summary>
    /// Unboxes obj directly, so a null or a boxed value of another type throws instead of returning
    /// a result.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((RTPPacketCallbackEvent)obj);
    }

    /// <summary>
    /// Same cascade as the typed CompareTo, but comp reaches only the array and time comparisons;
    /// the handle and the integers are still compared directly.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        RTPPacketCallbackEvent rTPPacketCallbackEvent = (RTPPacketCallbackEvent)obj;
        nint num = this.callbackObject;
        nint num2 = rTPPacketCallbackEvent.callbackObject;
        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
        if (num3 != 0)
        {
            return num3;
        }
        int num4 = this.sessionId;
        int num5 = rTPPacketCallbackEvent.sessionId;
        int num6 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
        if (num6 != 0)
        {
            return num6;
        }
        int num7 = this.mediaType;
        int num8 = rTPPacketCallbackEvent.mediaType;
        int num9 = ((num7 > num8) ? 1 : 0) - ((num7 < num8) ? 1 : 0);
        if (num9 != 0)
        {
            return num9;
        }
        int num10 = this.direction;
        int num11 = rTPPacketCallbackEvent.direction;
        int num12 = ((num10 > num11) ? 1 : 0) - ((num10 < num11) ? 1 : 0);
        if (num12 != 0)
        {
            return num12;
        }
        int num13 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, this.rtpPacket, rTPPacketCallbackEvent.rtpPacket);
        if (num13 != 0)
        {
            return num13;
        }
        int num14 = this.packetSize;
        int num15 = rTPPacketCallbackEvent.packetSize;
        int num16 = ((num14 > num15) ? 1 : 0) - ((num14 < num15) ? 1 : 0);
        return (num16 != 0) ? num16 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, rTPPacketCallbackEvent.time);
    }

    /// <summary>
    /// Folds time, packetSize, rtpPacket, direction, mediaType, sessionId, then callbackObject.
    /// Each step adds the constant, the field's hash, num shifted left 6 and num shifted right 2.
    /// Starting from num = 0, the first step is just the constant plus the time hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.packetSize + ((num << 6) + (num >> 2)));
        // The array is hashed through comp by its contents, so equal byte sequences in distinct
        // arrays hash alike, matching Equals.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, this.rtpPacket) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.direction + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.mediaType + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.sessionId + ((num << 6) + (num >> 2)));
        // In a 64-bit process the int cast keeps only the low 32 bits of the handle. Handles that
        // differ only in their upper bits hash alike, yet still compare unequal.
        num = -1640531527 + ((int)this.callbackObject + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the integer fields and the handle first, so the array comparison runs only when all
    /// of them match.
    /// </summary>
    public bool Equals(RTPPacketCallbackEvent obj, IEqualityComparer comp)
    {
        if (this.callbackObject != obj.callbackObject)
        {
            return false;
        }
        if (this.sessionId != obj.sessionId)
        {
            return false;
        }
        if (this.mediaType != obj.mediaType)
        {
            return false;
        }
        if (this.direction != obj.direction)
        {
            return false;
        }
        // Array equality goes through comp by contents, so two distinct arrays holding the same
        // bytes count as equal.
        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, this.rtpPacket, obj.rtpPacket))
        {
            return false;
        }
        if (this.packetSize != obj.packetSize)
        {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        object obj2 = obj;
        // A null or any other type fails the pattern test, giving false rather than an exception.
        if (obj2 is RTPPacketCallbackEvent)
        {
            RTPPacketCallbackEvent obj3 = (RTPPacketCallbackEvent)obj;
            return this.Equals(obj3, comp);
        }
        return false;
    }

    /// <summary>
    /// Same field order and short-circuiting as the comparer overload, with F# equivalence-relation
    /// equality for the array and time.
    /// </summary>
    public bool Equals(RTPPacketCallbackEvent obj)
    {
        if (this.callbackObject != obj.callbackObject)
        {
            return false;
        }
        if (this.sessionId != obj.sessionId)
        {
            return false;
        }
        if (this.mediaType != obj.mediaType)
        {
            return false;
        }
        if (this.direction != obj.direction)
        {
            return false;
        }
        // Compares the arrays by contents, not by reference, so a copy of the same packet bytes
        // still matches.
        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(this.rtpPacket, obj.rtpPacket))
        {
            return false;
        }
        if (this.packetSize != obj.packetSize)
        {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
    }

    /// <summary>
    /// Boxed entry point used by collections; it forwards to the typed Equals after the type test.
    /// </summary>
    public override bool Equals(object obj)
    {
        object obj2 = obj;
        if (obj2 is RTPPacketCallbackEvent)
        {
            RTPPacketCallbackEvent obj3 = (RTPPacketCallbackEvent)obj;
            return this.Equals(obj3);
        }
        return false;
    }
}
