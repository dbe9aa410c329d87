/*
 * Trend-line memento that adds nothing to BeamMemento, so both flags start false.
 */
namespace Common.Domain.Drawings.Beam
{
    public class TrendLineMemento : BeamMemento
	{
	}
}
