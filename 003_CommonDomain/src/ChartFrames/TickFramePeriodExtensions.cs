/*
 * Translates a tick frame period's enum value into the number of ticks counted per bar. Each count
 * is a literal written in its own case, so the result does not depend on the enum's underlying
 * numeric values. Any value without a case throws instead of falling back to a default count.
 */
using System;
using Common.Domain.TickCharts;

namespace Common.Domain.ChartFrames
{
    public static class TickFramePeriodExtensions
    {
        /// <summary>
        /// The result is always one of the listed counts from 1 to 1000, so it is never zero or
        /// negative.
        /// </summary>
        public static int GetTickCount(this TickFramePeriod tickFramePeriod)
        {
            // Member names match their counts, such as T25 giving 25, but the switch states each
            // count directly rather than reading it from the name.
            var barVolume = tickFramePeriod.Value;

            int tickCount;
            
            switch (barVolume)
            {
                case TickBarVolume.T1:
                    tickCount = 1;
                    break;
                
                case TickBarVolume.T2:
                    tickCount = 2;
                    break;
                
                case TickBarVolume.T3:
                    tickCount = 3;
                    break;
                
                case TickBarVolume.T4:
                    tickCount = 4;
                    break;
                
                case TickBarVolume.T5:
                    tickCount = 5;
                    break;
                
                case TickBarVolume.T6:
                    tickCount = 6;
                    break;
                
                case TickBarVolume.T7:
                    tickCount = 7;
                    break;
                
                case TickBarVolume.T8:
                    tickCount = 8;
                    break;
                
                case TickBarVolume.T9:
                    tickCount = 9;
                    break;
                
                case TickBarVolume.T10:
                    tickCount = 10;
                    break;
                
                // Beyond ten the supported sizes stop being consecutive. They run 15, 20, 25, 30
                // and then 40, so counts such as 11 or 35 have no member.
                case TickBarVolume.T15:
                    tickCount = 15;
                    break;
                
                case TickBarVolume.T20:
                    tickCount = 20;
                    break;
                
                case TickBarVolume.T25:
                    tickCount = 25;
                    break;
                
                case TickBarVolume.T30:
                    tickCount = 30;
                    break;
                
                case TickBarVolume.T40:
                    tickCount = 40;
                    break;
                
                case TickBarVolume.T50:
                    tickCount = 50;
                    break;
                
                case TickBarVolume.T60:
                    tickCount = 60;
                    break;
                
                // There is no 70-tick case, so 60 is followed directly by 80 and then 90.
                case TickBarVolume.T80:
                    tickCount = 80;
                    break;
                
                case TickBarVolume.T90:
                    tickCount = 90;
                    break;
                
                case TickBarVolume.T100:
                    tickCount = 100;
                    break;
                
                case TickBarVolume.T150:
                    tickCount = 150;
                    break;
                
                case TickBarVolume.T200:
                    tickCount = 200;
                    break;
                
                case TickBarVolume.T250:
                    tickCount = 250;
                    break;
                
                case TickBarVolume.T300:
                    tickCount = 300;
                    break;
                
                // The step from 300 goes straight to 500, then on to 750 and 1000.
                case TickBarVolume.T500:
                    tickCount = 500;
                    break;
                
                case TickBarVolume.T750:
                    tickCount = 750;
                    break;
                
                case TickBarVolume.T1000:
                    tickCount = 1000;
                    break;
                
                // Reached for any enum value not handled above, including an integer cast to
                // TickBarVolume that matches no member. The exception is created without a
                // parameter name or message.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // This line runs only after a case has assigned tickCount, which is why the local can
            // be read here without an initializer.
            return tickCount;
        }
    }
}
