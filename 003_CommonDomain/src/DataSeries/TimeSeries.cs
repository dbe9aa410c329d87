/*
 * Series of DateTimeKey values with the fixed identity "TimeSeries" and DateTimeKey.MinValue as
 * its default, which can also be enumerated and searched for a key.
 */
using System.Collections;
using System.Collections.Generic;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries
{
    public class TimeSeries : WritableDataSeries<DateTimeKey>, IEnumerable<DateTimeKey>
    {
        public TimeSeries(ThreadKind threadKind = ThreadKind.Main) : base("TimeSeries", DateTimeKey.MinValue, threadKind)
        {
        }

        public IEnumerator<DateTimeKey> GetEnumerator()
        {
            return Data.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Linear scan using Equals; returns the first matching index, or -1 when the key is absent
        /// or the series is empty.
        /// </summary>
        public int IndexOf(in DateTimeKey dateTimeKey)
        {
            for (var i = 0; i < Data.Count; i++)
            {
                if (Data[i].Equals(dateTimeKey))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Binary search only gives a meaningful index when the stored keys are in ascending order.
        /// </summary>
        public int BinarySearch(in DateTimeKey dateTimeKey)
        {
            return Data.BinarySearch(dateTimeKey);
        }
    }
}
