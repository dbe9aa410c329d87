/*
 * Fixed settings for the tutorial flow: its position label, progress-bar increments, a tab timer
 * in seconds and the chart period.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;

namespace Common.Domain.Tutorial
{
    public static class TutorialConstants
    {
        public const string TutorialPositionLabel = "Tutorial";
        public const int AbsoluteProgressBarValueIncreaseForActionableScreen = 15;
        public const int AbsoluteProgressBarValueIncreaseForNextTap = 3;
        /// <summary>
        /// The four step values equal 100 divided by 1 to 4, truncated, so 100/3 gives 33.
        /// </summary>
        public const int OneStepLeft = 100;
        public const int TwoStepLeft = 50;
        public const int ThreeStepLeft = 33;
        public const int FourStepLeft = 25;
        public const int MoveToPositionTabTimerInSeconds = 8;

        /// <summary>
        /// Expression-bodied, so each read builds a new one-minute period object.
        /// </summary>
        public static ChartFramePeriod ChartFramePeriodForTutorial =>
            new StandardTimeFramePeriod(TimeFrame.Minute);
    }
}
