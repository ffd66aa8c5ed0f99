namespace Fills.Unit;

/// <summary>
/// The unit type: it carries no data, so all its values are the same one and equal.
/// </summary>
public readonly struct Main
{
}
