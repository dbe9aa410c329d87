/*
 * Numeric series tagged with a line type, whose identity is a new GUID string for each instance
 * instead of a caller-supplied name.
 */
using System;
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries
{
    public class IndicatorDataSeries : NumericDataSeries
    {
        /// <summary>
        /// Because the identity is generated here, two indicator series with the same line type
        /// still get different identities.
        /// </summary>
        public IndicatorDataSeries(string lineType, ThreadKind threadKind = ThreadKind.Main) : base(Guid.NewGuid().ToString(), threadKind)
        {
            LineType = lineType;
        }

        public string LineType { get; }
    }
}
