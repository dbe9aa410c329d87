using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
	/// <summary>
	/// A subscription to nothing, for when no spot quotes can be subscribed: it never subscribes and
	/// unsubscribing it does nothing.
	/// </summary>
	public sealed class EmptySpotQuotesSubscription : ISubscription
	{
		public static readonly EmptySpotQuotesSubscription Instance = new EmptySpotQuotesSubscription();

		private EmptySpotQuotesSubscription()
		{
		}

		public IPromise<PromiseResult> SubscribedEvent { get; } = new Promise<PromiseResult>(PromiseResult.Failure);

		public void Unsubscribe()
		{
		}
	}
}
