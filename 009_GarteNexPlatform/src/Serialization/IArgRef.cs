namespace GarteNex.Platform.Serialization;

/// <summary>
/// Holds the argument it was made with and hands it back.
/// </summary>
public interface IArgRef<TArg>
{
    TArg Arg { get; }
}
