namespace Core.Framework.Extension.Implementation.Threading.Timers;

public enum ScheduleMode
{
    /// <summary>
    /// Waits the interval after each tick has run, so slow ticks push the next ones back.
    /// </summary>
    FixedInterval,

    /// <summary>
    /// Ticks at start + n * interval; ticks that fell due while one ran are not repeated.
    /// </summary>
    Periodic,

    /// <summary>
    /// Ticks once, then stops.
    /// </summary>
    Once,
}
