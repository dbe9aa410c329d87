/*
 * Holds the OffsetBy and Offsetting arrays as given; DealOffsetsExtensions turns the Offsetting
 * side into closing offsets.
 */
namespace Common.Domain.Deals
{
    public class DealOffsets : IDealOffsets
    {
        public DealOffsets(IOffset[] offsetBy, IOffset[] offsetting)
        {
            OffsetBy = offsetBy;
            Offsetting = offsetting;
        }

        public IOffset[] OffsetBy { get; }

        public IOffset[] Offsetting { get; }
    }
}
