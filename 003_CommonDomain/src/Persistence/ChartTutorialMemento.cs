/*
 * Root memento that stores one IsShown flag, which its map reads and writes.
 */
namespace Common.Domain.Persistence
{
    public class ChartTutorialMemento : IRootMemento
    {
        public bool IsShown { get; set; }
    }
}
