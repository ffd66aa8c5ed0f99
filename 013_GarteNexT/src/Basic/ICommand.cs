namespace Basic;

/// <summary>
/// Marks a type as a command a handler takes.
/// </summary>
public interface ICommand
{
}
