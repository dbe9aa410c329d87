namespace Common.Domain.Persistence
{
    /// <summary>Marks a memento that is stored on its own, not inside another memento.</summary>
    public interface IRootMemento
    {
    }
}
