/*
 * Boolean series on the writable data-series base; it passes false to the base as its default
 * value, along with the given thread kind.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries
{
    public class BooleanDataSeries : WritableDataSeries<bool>, IReadOnlyDataSeries<bool>
    {
        public BooleanDataSeries(string identity, ThreadKind threadKind = ThreadKind.Main) : base(identity, false, threadKind)
        {
        }
    }
}
