namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The chart's data (its bars), read on the UI thread.
    /// </summary>
    public interface IUIThreadDataManager
    {
        /// <summary>How many records (bars) the chart has; none means no price range to draw.</summary>
        int RecordCount { get; }
    }
}
