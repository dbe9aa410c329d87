using System.ComponentModel;
using Common.Domain.Trading.Positions;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>The balance page: account values formatted in the deposit currency.</summary>
    public interface IBalancePageViewModel : INotifyPropertyChanged
    {
        string Balance { get; }

        string Equity { get; }

        string NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        string GrossProfit { get; }

        ProfitSign GrossProfitSign { get; }

        ICreditPageElementViewModel CreditPageElementViewModelForAndroid { get; }
    }

    /// <summary>The credit line of the balance page, shown only when the account has credit.</summary>
    public interface ICreditPageElementViewModel : INotifyPropertyChanged
    {
        string Credit { get; }

        bool IsCreditVisible { get; }
    }

    /// <summary>The balance page with the values converted to USD.</summary>
    public interface IBalanceInUsdPageViewModel : INotifyPropertyChanged
    {
        string Balance { get; }

        string Equity { get; }

        string NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        string GrossProfit { get; }

        ProfitSign GrossProfitSign { get; }
    }

    /// <summary>The free margin page.</summary>
    public interface IFreeMarginPageViewModel : INotifyPropertyChanged
    {
        string FreeMargin { get; }

        string MarginUsed { get; }

        string MarginLevel { get; }

        string MarginStopoutLevel { get; }
    }

    /// <summary>The page with the current symbol's trading sessions and the time.</summary>
    public interface ITradingSessionsPageViewModel : INotifyPropertyChanged
    {
        string TradingSessionsPrefix { get; }

        string TradingSessions { get; }

        string Time { get; }
    }
}
