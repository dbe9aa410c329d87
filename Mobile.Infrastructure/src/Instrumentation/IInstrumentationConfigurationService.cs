namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// The instrumentation settings of this run (test tools shown or not).
    /// </summary>
    public interface IInstrumentationConfigurationService
    {
        bool ShowTestTools { get; }
    }
}
