/*
 * Image scaling choice between Ratio and FixedSize.
 */
namespace Common.Domain.Chat.Attachments
{
    public enum ImageScaleType
    {
        Ratio,
        FixedSize
    }
}
