namespace Common.Domain.Trading.Signals.Bbsp
{
	/// <summary>
	/// The targets one request loaded; Succeed is false when the request failed.
	/// </summary>
	public class BbspTargetDownloadResult
	{
		public BbspTargetDownloadResult(bool succeed, IBbspTargetData[] targets)
		{
			Succeed = succeed;
			Targets = targets;
		}

		public bool Succeed { get; }

		public IBbspTargetData[] Targets { get; }
	}
}
