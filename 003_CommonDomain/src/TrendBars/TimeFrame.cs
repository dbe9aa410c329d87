namespace Common.Domain.TrendBars
{
    /// <summary>The period of one trend bar (candle) of a chart.</summary>
    public enum TimeFrame
    {
        Minute,
        Minute2,
        Minute3,
        Minute4,
        Minute5,
        Minute6,
        Minute7,
        Minute8,
        Minute9,
        Minute10,
        Minute15,
        Minute20,
        Minute30,
        Minute45,
        Hour,
        Hour2,
        Hour3,
        Hour4,
        Hour6,
        Hour8,
        Hour12,
        Daily,
        Day2,
        Day3,
        Weekly,
        Monthly
    }

    /// <summary>The groups of time frames, which differ in how their bars are aligned.</summary>
    public enum TimeFrameType
    {
        MinutesTimeFrame,
        HoursTimeFrame,
        DaysTimeFrame,
        LargeTimeFrame
    }
}
