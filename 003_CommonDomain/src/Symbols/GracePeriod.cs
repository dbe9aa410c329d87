/*
 * Wraps a count of rollover days to skip, checked once at construction.
 */
using System;
using Common.Domain;

namespace Common.Domain.Symbols
{
    public class GracePeriod
    {
        private const int MinValue = 0;
        private const int MaxValue = 100;

        /// <summary>
        /// Both ends of the range are allowed, so 0 and 100 pass, while -1 and 101 throw before the
        /// property is set.
        /// </summary>
        public GracePeriod(int skipRollowerDays)
        {
            if (skipRollowerDays < MinValue || skipRollowerDays > MaxValue)
            {
                throw new ArgumentOutOfRangeException(
                    $"{nameof(skipRollowerDays)} supported only from {MinValue} to {MaxValue}");
            }
           
            SkipRollowerDays = skipRollowerDays;
        }
        
        public int SkipRollowerDays { get; }
    }
}
