namespace Common.Domain.Trading.Signals.TradingCentral
{
	/// <summary>
	/// The analysis text of a target.
	/// </summary>
	public class TradingCentralTargetStory : ITradingCentralTargetStory
	{
		public TradingCentralTargetStory(string title, string summary, string detailsSeparatedByBlankLines)
		{
			Title = title;
			Summary = summary;
			DetailsSeparatedByBlankLines = detailsSeparatedByBlankLines;
		}

		public string Title { get; }

		public string Summary { get; }

		public string DetailsSeparatedByBlankLines { get; }
	}

	/// <summary>
	/// The targets one request loaded; Succeed is false when the request failed.
	/// </summary>
	public class TradingCentralTargetDownloadResult
	{
		public TradingCentralTargetDownloadResult(bool succeed, ITradingCentralTargetData[] targets)
		{
			Succeed = succeed;
			Targets = targets;
		}

		public bool Succeed { get; }

		public ITradingCentralTargetData[] Targets { get; }
	}
}
