/*
 * Format of target image bytes; Gif is the default value.
 */
namespace Common.Domain.Trading.Signals.Bbsp
{
	public enum BbspTargetImageFormat
	{
		Gif,
		Png
	}
}
