/*
 * Builds once, in the constructor, a sorted list of UTC offsets that joins the base offsets of the
 * platform's time zones with a fixed list. After construction the array does not change, and every
 * GetOffsets call returns it. The Export attribute registers the class as ITimeZoneOffsetsProvider
 * for the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Domain.User
{
    [Export(typeof(ITimeZoneOffsetsProvider))]
    public class TimeZoneOffsetsProvider : ITimeZoneOffsetsProvider
    {
        private readonly TimeSpan[] _offsets;

        public TimeZoneOffsetsProvider(ITimeZoneService timeZoneService)
        {
            // BaseUtcOffset leaves out daylight saving, so a zone at +1 that moves to +2 in summer
            // adds only +1.
            IEnumerable<TimeSpan> systemTimeZoneOffsets = timeZoneService.GetSystemTimeZones()
                .Select(info => info.BaseUtcOffset);
            // Every half-hour step from -12 to +13, plus +5.75. These appear even when the
            // platform reports no zone for them. Offsets off this grid, such as a zone at +12:45,
            // still come in through the system list.
            List<TimeSpan> knownOffsets = new()
            {
                TimeSpan.FromHours(-12), TimeSpan.FromHours(-11.5),
                TimeSpan.FromHours(-11),
                TimeSpan.FromHours(-10.5), TimeSpan.FromHours(-10), TimeSpan.FromHours(-9.5), TimeSpan.FromHours(-9),
                TimeSpan.FromHours(-8.5), TimeSpan.FromHours(-8), TimeSpan.FromHours(-7.5), TimeSpan.FromHours(-7),
                TimeSpan.FromHours(-6.5),
                TimeSpan.FromHours(-6), TimeSpan.FromHours(-5.5), TimeSpan.FromHours(-5), TimeSpan.FromHours(-4.5),
                TimeSpan.FromHours(-4), TimeSpan.FromHours(-3.5),
                TimeSpan.FromHours(-3), TimeSpan.FromHours(-2.5), TimeSpan.FromHours(-2), TimeSpan.FromHours(-1.5),
                TimeSpan.FromHours(-1), TimeSpan.FromHours(-0.5),
                TimeSpan.FromHours(0), TimeSpan.FromHours(0.5), TimeSpan.FromHours(1), TimeSpan.FromHours(1.5),
                TimeSpan.FromHours(2), TimeSpan.FromHours(2.5), TimeSpan.FromHours(3), TimeSpan.FromHours(3.5),
                TimeSpan.FromHours(4), TimeSpan.FromHours(4.5), TimeSpan.FromHours(5), TimeSpan.FromHours(5.5),
                TimeSpan.FromHours(5.75), TimeSpan.FromHours(6),
                TimeSpan.FromHours(6.5), TimeSpan.FromHours(7), TimeSpan.FromHours(7.5), TimeSpan.FromHours(8),
                TimeSpan.FromHours(8.5), TimeSpan.FromHours(9),
                TimeSpan.FromHours(9.5), TimeSpan.FromHours(10), TimeSpan.FromHours(10.5), TimeSpan.FromHours(11),
                TimeSpan.FromHours(11.5), TimeSpan.FromHours(12),
                TimeSpan.FromHours(12.5), TimeSpan.FromHours(13)
            };

            // TimeSpan equality compares ticks, so a system zone at +5:30 and the listed 5.5 hours
            // collapse into one entry. OrderBy then sorts from the most negative offset to the
            // most positive.
            _offsets = systemTimeZoneOffsets
                .Concat(knownOffsets).Distinct()
                .OrderBy(span => span)
                .ToArray();
        }

        /// <summary>
        /// Returns the same cached array on every call; nothing is recomputed.
        /// </summary>
        public IReadOnlyCollection<TimeSpan> GetOffsets()
        {
            return _offsets;
        }
    }
}
