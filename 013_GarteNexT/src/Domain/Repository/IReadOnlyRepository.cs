namespace GarteNex.T.Domain.Repository;

/// <summary>
/// Read access to stored entities, handed to a command handler that may look things up.
/// </summary>
public interface IReadOnlyRepository
{
}
