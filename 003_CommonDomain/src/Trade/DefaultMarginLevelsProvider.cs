using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Domain.Trade
{
	/// <summary>
	/// The margin levels (in percent) a margin call alert can be set to. Chosen (nothing in the ship gives them): 50 % to
	/// 200 %; the restricted level is 100 %, where the free margin is used up and no further position can be opened.
	/// </summary>
	[Export(typeof(IDefaultMarginLevelsProvider))]
	public sealed class DefaultMarginLevelsProvider : IDefaultMarginLevelsProvider
	{
		public IEnumerable<decimal> DefaultMarginLevels { get; } = new[] { 50m, 80m, 100m, 120m, 150m, 200m };

		public decimal RestrictedMarginLevel => 100m;
	}
}
