/*
 * Converts an Rx Timestamped pair into the domain Stamp, keeping its timestamp and value.
 */
using GarteNex.Platform.Domain;
using System.Reactive;

namespace GarteNex.Platform.Mvu;

public static class TimestampedExtensions
{
    public static Stamp<T> AsStamp<T>(this Timestamped<T> timestamped) => Stamp.OfValues(timestamped.Timestamp, timestamped.Value);
}
