namespace Common.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The state that points at the buy button.
    /// </summary>
    public interface IBuyTradeButtonTutorialState : ITutorialState
    {
    }

    /// <summary>
    /// The state that points at the sell button.
    /// </summary>
    public interface ISellTradeButtonTutorialState : ITutorialState
    {
    }
}
