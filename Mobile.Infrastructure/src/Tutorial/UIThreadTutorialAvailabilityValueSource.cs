using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Tutorial
{
    /// <summary>
    /// Whether the main screen's tutorial can run now: never in this build, whose ShowTutorial is false
    /// (011 DroidBuildConfiguration), so that neither the idle-state initializer nor the main activity starts it.
    /// </summary>
    public class UIThreadTutorialAvailabilityValueSource : ValueSource<bool>, IUIThreadTutorialAvailabilityValueSource
    {
        protected override bool CalculateValue() => false;
    }
}
