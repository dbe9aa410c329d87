/*
 * Names the selectable parts of an equidistant price channel: start, middle, end, an additional
 * middle, or its frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum EquidistantPriceChannelSelectedShape
    {
        Start,
        Middle,
        End,
        AdditionalMiddle,
        Frame,
    }
}
