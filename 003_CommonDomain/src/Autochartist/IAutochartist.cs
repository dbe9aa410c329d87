/*
 * One pattern record: its kind, interval, symbol alias and link, plus many nullable metrics and a
 * targets object. Each nullable metric may be absent independently, so readers must check each one
 * before use.
 */
namespace Common.Domain.Autochartist
{
	public interface IAutochartist
	{
		AutochartistType Type { get; }

		int Interval { get; }

		string SymbolAlias { get; }

		string Url { get; }

		/// <summary>
		/// UTC time, nullable, so the end time may be absent.
		/// </summary>
		System.DateTime? UtcPatternEndTime { get; }

		int? Direction { get; }

		int? Length { get; }

		double? VolumeIncrease { get; }

		double? PredictionPriceFrom { get; }

		string Pattern { get; }

		string TrendChange { get; }

		int? InitialTrend { get; }

		int? Uniformity { get; }

		int? Breakout { get; }

		int? Quality { get; }

		int? Clarity { get; }

		double? ResistanceLevel { get; }

		double? TimeSymmetry { get; }

		double? PriceSymmetry { get; }

		IFibonacciAutochartistTargets Targets { get; }
	}
}
