namespace Fills.Operators;

/// <summary>
/// Operators imported with using static by the pages. None of them is called yet, so it holds none.
/// </summary>
public static class Main
{
}
