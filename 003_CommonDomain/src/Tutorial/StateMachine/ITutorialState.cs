namespace Common.Domain.Tutorial.StateMachine
{
    /// <summary>
    /// A state of the tutorial state machine; TutorialStep is the step it shows, if any.
    /// </summary>
    public interface ITutorialState
    {
        TutorialStep? TutorialStep { get; }
    }
}
