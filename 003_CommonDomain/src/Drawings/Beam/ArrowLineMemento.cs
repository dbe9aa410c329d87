/*
 * Declares an arrow-line memento that inherits every member of BeamMemento and adds none.
 */
namespace Common.Domain.Drawings.Beam
{
    public class ArrowLineMemento : BeamMemento
    {
    }
}
