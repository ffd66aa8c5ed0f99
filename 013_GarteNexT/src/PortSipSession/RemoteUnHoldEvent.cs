using System;
using System.Collections;

#nullable enable
namespace GarteNex.T.PortSipSession;

/// Remote has Unhold session and sending the RTP now.
/// @param SessionId SessionId of the call changed.
/// @param AudioCodecNames The current audio codec names.
/// @param VideoCodecNames The current video codec names
/// @param ExistsAudio Whether this session has audio stream.
/// @param ExistsVideo Whether this session has video stream.
/// @param Time When the event occurred.
[Serializable]
public readonly record struct RemoteUnHoldEvent(int SessionId, string AudioCodecNames, string VideoCodecNames, bool ExistsAudio, bool ExistsVideo, DateTimeOffset Time)
    : IStructuralEquatable, IComparable<RemoteUnHoldEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Orders by SessionId, then audio and video codec names compared ordinally, then audio and
    /// video presence with false before true, then Time. Only Time goes through a comparer.
    /// </summary>
    public int CompareTo(RemoteUnHoldEvent other) => CompareTo(other, Comparer.Default);

    /// <summary>
    /// A null or a value of another type fails the unboxing cast and throws rather than sorting
    /// first.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((RemoteUnHoldEvent)obj!);

    public int CompareTo(object? other, IComparer comparer) => CompareTo((RemoteUnHoldEvent)other!, comparer);

    private int CompareTo(RemoteUnHoldEvent other, IComparer comparer)
    {
        int result = SessionId.CompareTo(other.SessionId);
        if (result != 0) return result;
        result = string.CompareOrdinal(AudioCodecNames, other.AudioCodecNames);
        if (result != 0) return result;
        result = string.CompareOrdinal(VideoCodecNames, other.VideoCodecNames);
        if (result != 0) return result;
        // Bools map to 0 or 1, so the difference is always -1, 0 or 1 and cannot overflow.
        result = (ExistsAudio ? 1 : 0) - (other.ExistsAudio ? 1 : 0);
        if (result != 0) return result;
        result = (ExistsVideo ? 1 : 0) - (other.ExistsVideo ? 1 : 0);
        if (result != 0) return result;
        return comparer.Compare(Time, other.Time);
    }

    /// <summary>
    /// Only Time uses the given comparer; the codec names are always compared ordinally and
    /// case-sensitively.
    /// </summary>
    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is RemoteUnHoldEvent e
        && SessionId == e.SessionId
        && string.Equals(AudioCodecNames, e.AudioCodecNames)
        && string.Equals(VideoCodecNames, e.VideoCodecNames)
        && ExistsAudio == e.ExistsAudio
        && ExistsVideo == e.ExistsVideo
        && comparer.Equals(Time, e.Time);

    /// <summary>
    /// Hashes the same fields Equals compares, with Time hashed through the same comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comparer) =>
        HashCode.Combine(SessionId, AudioCodecNames, VideoCodecNames, ExistsAudio, ExistsVideo, comparer.GetHashCode(Time));
}
