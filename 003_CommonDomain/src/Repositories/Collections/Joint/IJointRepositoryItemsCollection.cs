namespace Common.Domain.Repositories.Collections.Joint
{
    /// <summary>The items of several collections as one.</summary>
    public interface IJointRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
    }
}
