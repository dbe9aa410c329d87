/*
 * Settable flag for drawings that can show price labels.
 */
namespace Common.Domain.Drawings
{
	public interface IShowPrices
	{
		bool ShowPrices { get; set; }
	}
}
