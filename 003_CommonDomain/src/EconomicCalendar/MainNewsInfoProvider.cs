using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar
{
	/// <summary>
	/// The symbol's main coming event: of the events of its two currencies in the next week, the most volatile one,
	/// the soonest of those; null when none is coming.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IMainNewsInfoProvider))]
	public class MainNewsInfoProvider : ReadyStatusProviderBase, IMainNewsInfoProvider
	{
		private readonly IEconomicCalendarRepository _repository;

		public MainNewsInfoProvider(IEconomicCalendarRepository repository)
		{
			_repository = repository;
			_repository.Ready += () => IsReady = true;
			_repository.NotReady += () => IsReady = false;
			IsReady = _repository.IsReady;
		}

		public async Task<IEconomicEventInfo> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken)
		{
			var now = DateTime.UtcNow;
			var result = await _repository.GetAsync(symbolModel.BaseAsset?.Name, symbolModel.QuoteAsset?.Name,
				new DateTimeInterval(now.Date, now.Date.AddDays(8)), true, cancellationToken);
			if (!result.Succeed || result.News == null)
				return null;
			return result.News.Where(n => n.UtcDateTime >= now).OrderByDescending(n => n.Volatility).ThenBy(n => n.UtcDateTime).FirstOrDefault();
		}
	}
}
