/*
 * Double-valued writable series that passes NaN to the base as its default value, with the thread
 * kind defaulting to main.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries
{
    public class NumericDataSeries : WritableDataSeries<double>, IReadOnlyDataSeries<double>
    {
        public NumericDataSeries(string identity, ThreadKind threadKind = ThreadKind.Main) : base(identity, double.NaN, threadKind)
        {
        }
    }
}
