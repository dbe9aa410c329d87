namespace Common.Domain.Persistence
{
    /// <summary>Marks a memento that the persistence service may store.</summary>
    public interface IStorableMemento
    {
    }
}
