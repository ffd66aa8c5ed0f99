namespace Fills;

public static class Hint
{
    /// <summary>
    /// The hint holds no data, so every hint of one type is the same default value.
    /// </summary>
    public static Hint<T> Of<T>() => default;
}
