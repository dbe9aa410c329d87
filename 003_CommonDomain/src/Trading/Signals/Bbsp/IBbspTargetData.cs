/*
 * Raw data of one target: ids, text fields, direction, term, optional rating and price levels,
 * three resistance and three support levels, and image bytes with their format. Date is kept as a
 * string, not a parsed value.
 */
namespace Common.Domain.Trading.Signals.Bbsp
{
	public interface IBbspTargetData
	{
		long Id { get; }
		long OriginalId { get; }

		string Title { get; }
		string Date { get; }
		string Description { get; }
		TargetDirection Direction { get; }
		TargetTerm Term { get; }

		BbspTargetRating? Rating { get; }

		decimal? ConfirmationLevel { get; }
		decimal? Target { get; }

		decimal? TargetAlt { get; }
		decimal? TargetMin { get; }
		decimal? TargetMax { get; }

		string SymbolAlias { get; }

		decimal? Pivot { get; }
		decimal? Entry { get; }

		byte[] ImageData { get; }
		BbspTargetImageFormat ImageFormat { get; }

		decimal? Resist { get; }
		decimal? Resist2 { get; }
		decimal? Resist3 { get; }
		decimal? Support { get; }
		decimal? Support2 { get; }
		decimal? Support3 { get; }

		string DescriptionUpdate { get; }
	}
}
