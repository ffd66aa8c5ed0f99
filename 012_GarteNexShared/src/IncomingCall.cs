/*
 * An immutable value holding an incoming call's caller number, video flag, optional queue number
 * and status. Equality, hashing and ordering are structural over these four fields. The overloads
 * without a comparer pass the FSharp.Core generic comparers, and the other overloads let a caller
 * supply its own. ToString prints the value with the F# "%+A" format.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct IncomingCall : IEquatable<IncomingCall>, IStructuralEquatable, IComparable<IncomingCall>, IComparable, IStructuralComparable
{
    public IncomingCall(PhoneNumber from, bool isVideo, FSharpValueOption<PhoneNumber> queue, IncomingCallStatus status)
    {
        From = from;
        IsVideo = isVideo;
        Queue = queue;
        Status = status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PhoneNumber From { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool IsVideo { get; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<PhoneNumber> Queue { get; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public IncomingCallStatus Status { get; }

    public override string ToString()
    {
        // The format object and its printing function are built on every call, then applied to
        // this value.
        var format = new PrintfFormat<FSharpFunc<IncomingCall, string>, Unit, string, string, IncomingCall>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IncomingCall, string>>(format).Invoke(this);
    }

    public int CompareTo(IncomingCall obj)
    {
        return CompareWith(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // A null or non-IncomingCall argument makes the cast throw instead of returning a result.
        return CompareTo((IncomingCall)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareWith((IncomingCall)obj, comp);
    }

    private int CompareWith(IncomingCall other, IComparer comp)
    {
        // Ordering is lexicographic: From, then IsVideo, then Queue, then Status, and the first
        // nonzero result wins.
        int result = From.CompareTo((object)other.From, comp);
        if (result != 0)
        {
            return result;
        }

        // False counts as 0 and true as 1, so with equal From a voice call sorts before a video
        // call: 0 - 1 = -1.
        result = (IsVideo ? 1 : 0) - (other.IsVideo ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        result = Queue.CompareTo((object)other.Queue, comp);
        if (result != 0)
        {
            return result;
        }

        return Status.CompareTo((object)other.Status, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are mixed in reverse order, Status first and From last; starting from 0, the
        // first step gives -1640531527 plus the Status hash, and overflow wraps.
        hash = -1640531527 + (Status.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Queue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((IsVideo ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (From.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(IncomingCall obj, IEqualityComparer comp)
    {
        // Each field except the bool is checked with the supplied comparer.
        return From.Equals(obj.From, comp)
            && IsVideo == obj.IsVideo
            && Queue.Equals((object)obj.Queue, comp)
            && Status.Equals(obj.Status, comp);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Null or any other type yields false, not an exception.
        if (obj is IncomingCall other)
        {
            return Equals(other, comp);
        }

        return false;
    }

    public bool Equals(IncomingCall obj)
    {
        return From.Equals(obj.From)
            && IsVideo == obj.IsVideo
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<PhoneNumber>>(Queue, obj.Queue)
            && Status.Equals(obj.Status);
    }

    public override bool Equals(object obj)
    {
        if (obj is IncomingCall other)
        {
            return Equals(other);
        }

        return false;
    }
}
