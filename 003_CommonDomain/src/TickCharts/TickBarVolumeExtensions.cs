/*
 * Maps each TickBarVolume member to a display string, in a long form such as "15 ticks" and a
 * short form such as "t15". Both methods cover the same 27 members. They differ on any other
 * value: ToLongName throws ArgumentOutOfRangeException and ToShortName returns an empty string.
 */
namespace Common.Domain.TickCharts
{
    public static class TickBarVolumeExtensions
    {
        /// <summary>
        /// The number in each string repeats the digits of the member name, and only T1 takes the
        /// singular "tick". A value cast from an integer that matches no listed member reaches the
        /// default branch.
        /// </summary>
        public static string ToLongName(this TickBarVolume tickBarVolume)
        {
            // Each case returns directly, so there is no fall-through and the order of the cases
            // does not affect the result.
            switch (tickBarVolume)
            {
                case TickBarVolume.T1:
                    return "1 tick";
                case TickBarVolume.T2:
                    return "2 ticks";
                case TickBarVolume.T3:
                    return "3 ticks";
                case TickBarVolume.T4:
                    return "4 ticks";
                case TickBarVolume.T5:
                    return "5 ticks";
                case TickBarVolume.T6:
                    return "6 ticks";
                case TickBarVolume.T7:
                    return "7 ticks";
                case TickBarVolume.T8:
                    return "8 ticks";
                case TickBarVolume.T9:
                    return "9 ticks";
                case TickBarVolume.T10:
                    return "10 ticks";
                case TickBarVolume.T15:
                    return "15 ticks";
                case TickBarVolume.T20:
                    return "20 ticks";
                case TickBarVolume.T25:
                    return "25 ticks";
                case TickBarVolume.T30:
                    return "30 ticks";
                case TickBarVolume.T40:
                    return "40 ticks";
                case TickBarVolume.T50:
                    return "50 ticks";
                case TickBarVolume.T60:
                    return "60 ticks";
                case TickBarVolume.T80:
                    return "80 ticks";
                case TickBarVolume.T90:
                    return "90 ticks";
                case TickBarVolume.T100:
                    return "100 ticks";
                case TickBarVolume.T150:
                    return "150 ticks";
                case TickBarVolume.T200:
                    return "200 ticks";
                case TickBarVolume.T250:
                    return "250 ticks";
                case TickBarVolume.T300:
                    return "300 ticks";
                case TickBarVolume.T500:
                    return "500 ticks";
                case TickBarVolume.T750:
                    return "750 ticks";
                case TickBarVolume.T1000:
                    return "1000 ticks";
                default:
                    // The exception carries the parameter name and the value with no custom
                    // message. A member added to TickBarVolume without a case here throws at this
                    // point.
                    throw new System.ArgumentOutOfRangeException("tickBarVolume", tickBarVolume, null);
            }
        }

        /// <summary>
        /// Gives a lowercase t followed by the count; for example, TickBarVolume.T250 gives "t250".
        /// </summary>
        public static string ToShortName(this TickBarVolume tickBarVolume)
        {
            switch (tickBarVolume)
            {
                case TickBarVolume.T1:
                    return "t1";
                case TickBarVolume.T2:
                    return "t2";
                case TickBarVolume.T3:
                    return "t3";
                case TickBarVolume.T4:
                    return "t4";
                case TickBarVolume.T5:
                    return "t5";
                case TickBarVolume.T6:
                    return "t6";
                case TickBarVolume.T7:
                    return "t7";
                case TickBarVolume.T8:
                    return "t8";
                case TickBarVolume.T9:
                    return "t9";
                case TickBarVolume.T10:
                    return "t10";
                case TickBarVolume.T15:
                    return "t15";
                case TickBarVolume.T20:
                    return "t20";
                case TickBarVolume.T25:
                    return "t25";
                case TickBarVolume.T30:
                    return "t30";
                case TickBarVolume.T40:
                    return "t40";
                case TickBarVolume.T50:
                    return "t50";
                case TickBarVolume.T60:
                    return "t60";
                case TickBarVolume.T80:
                    return "t80";
                case TickBarVolume.T90:
                    return "t90";
                case TickBarVolume.T100:
                    return "t100";
                case TickBarVolume.T150:
                    return "t150";
                case TickBarVolume.T200:
                    return "t200";
                case TickBarVolume.T250:
                    return "t250";
                case TickBarVolume.T300:
                    return "t300";
                case TickBarVolume.T500:
                    return "t500";
                case TickBarVolume.T750:
                    return "t750";
                case TickBarVolume.T1000:
                    return "t1000";
                default:
                    // Unlike ToLongName, an unknown value gives an empty string instead of an
                    // exception, so a caller that needs a label must check for string.Empty
                    // itself.
                    return string.Empty;
            }
        }
    }
}
