/*
 * Root memento that persists a single IsShown flag between sessions.
 */
namespace Common.Domain.Persistence
{
    public class ChartDrawingsSetUpSwitcherMemento : IRootMemento
    {
        public bool IsShown { get; set; }
    }
}
