/*
 * Turns a PositionImpact into display text; the parameter is nullable, so callers may pass null.
 */
namespace Common.Domain.Deals
{
	public interface IPositionImpactLocalizationService
	{
		string Localize(PositionImpact? positionImpact);
	}
}
