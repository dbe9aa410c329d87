/*
 * Sorts tutorial states and steps into groups for the caller.
 */
using Common.Domain.Tutorial.StateMachine;
using Common.Domain.Tutorial.StateMachine.TutorialStates;

namespace Common.Domain.Tutorial;

public static class TutorialStepExtensions
{
    /// <summary>
    /// True when the state is a buy or sell trade-button state.
    /// </summary>
    public static bool IsTradeButtonStep(this ITutorialState tutorialState)
    {
        return tutorialState is IBuyTradeButtonTutorialState or ISellTradeButtonTutorialState;
    }

    /// <summary>
    /// Needs TutorialStep to declare its values in flow order, because the range test compares
    /// their numbers. A null step makes every lifted comparison false, so it returns false. Since
    /// &amp;&amp; binds tighter than ||, FinancialMarketIsNowClosed matches on its own, whatever
    /// its place in the enum.
    /// </summary>
    public static bool IsStepAfterTradeAndTillCongratulations(this TutorialStep? tutorialStep)
    {
        return tutorialStep >= TutorialStep.NetProfitLossColumn &&
               tutorialStep <= TutorialStep.CongratulationsOnFirstTrade ||
               tutorialStep == TutorialStep.FinancialMarketIsNowClosed;
    }

    /// <summary>
    /// Same ordered-range test, from PriceChangeChart up to PositionIsNowOpen; null gives false.
    /// </summary>
    public static bool IsSymbolOverviewStepBeforeTrade(this TutorialStep? tutorialStep)
    {
        return tutorialStep >= TutorialStep.PriceChangeChart && tutorialStep <= TutorialStep.PositionIsNowOpen;
    }

    /// <summary>
    /// Explicit lists that do not rely on the enum's order. They take a non-nullable step.
    /// </summary>
    public static bool IsSymbolOverviewTutorialStep(this TutorialStep tutorialStep)
    {
        return tutorialStep is TutorialStep.PriceChangeChart
            or TutorialStep.TradeButtons
            or TutorialStep.BuyTradeButton
            or TutorialStep.SellTradeButton
            or TutorialStep.PlacingOrder
            or TutorialStep.PositionIsNowOpen;
    }

    public static bool IsSymbolPositionsTutorialStep(this TutorialStep tutorialStep)
    {
        return tutorialStep is TutorialStep.NetProfitLossColumn
            or TutorialStep.RealizeProfitOrLoss
            or TutorialStep.PositionBecomesProfitable
            or TutorialStep.WaitForProfit
            or TutorialStep.LetsRealizeProfit
            or TutorialStep.RealizeOurLoss
            or TutorialStep.TapXToClosePosition
            or TutorialStep.ClosingPosition
            or TutorialStep.ProfitLossAddedToBalance
            or TutorialStep.CongratulationsOnFirstTrade
            or TutorialStep.FinancialMarketIsNowClosed;
    }
}
