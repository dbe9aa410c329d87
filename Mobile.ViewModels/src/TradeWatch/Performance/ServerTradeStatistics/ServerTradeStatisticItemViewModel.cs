namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    /// <summary>A row of the traders' statistics: its name and its value over all trades.</summary>
    public interface IServerTradeStatisticItemViewModel
    {
        string Name { get; }

        string All { get; }
    }

    public sealed class ServerTradeStatisticItemViewModel : IServerTradeStatisticItemViewModel
    {
        public ServerTradeStatisticItemViewModel(string name, string all)
        {
            Name = name;
            All = all;
        }

        public string Name { get; }

        public string All { get; }
    }
}
