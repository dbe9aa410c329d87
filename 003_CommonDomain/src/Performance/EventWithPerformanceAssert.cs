/*
 * Custom event wrapper that keeps its handlers in a set and Raise calls every handler in that set.
 * When test tools are enabled, it logs a per-type breakdown once subscriptions reach 500.
 */
namespace Common.Domain.Performance
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Core.Framework.Extension.Instrumentation;

	using JetBrains.Annotations;

	public sealed class EventWithPerformanceAssert
	{
		public EventWithPerformanceAssert([NotNull] string eventDisplayName)
		{
			_errorTitle = $"Too many subscriptions for event {eventDisplayName}. It causes slow app performance";
		}

		public event Action Event
		{
			add
			{
				// A HashSet ignores an equal delegate that is added again, so subscribing the same
				// handler twice keeps one entry and Raise calls it only once.
				_subscriptions.Add(value);
				if (!TestTools.AreEnabled) return;
				// Once the count is at or above 500, every further add logs again.
				if (_subscriptions.Count < WarnSubscriptionCount) return;
				ThrowException();
			}
			remove => _subscriptions.Remove(value);
		}

		private void ThrowException()
		{
			// Counts subscriptions by the declaring type of each handler method and skips handlers
			// whose method has none.
			var subscribersCounter = new Dictionary<Type, int>();
			foreach (var subscription in _subscriptions)
			{
				var declaringType = subscription.Method.DeclaringType;
				if (declaringType == null) continue;
				if (!subscribersCounter.ContainsKey(declaringType)) subscribersCounter[declaringType] = 0;
				subscribersCounter[declaringType]++;
			}

			var builder = new StringBuilder();
			builder.AppendLine(_errorTitle);
			// Types with the most subscriptions are listed first.
			foreach (var subscriptionInfo in subscribersCounter.OrderByDescending(pair => pair.Value))
			{
				builder.AppendLine($"{subscriptionInfo.Key}: {subscriptionInfo.Value}");
			}

			_logger.Info(builder.ToString());
			_logger.DevError(_errorTitle);
		}

		public void Raise()
		{
			// Iterating over a copy lets handlers subscribe or unsubscribe during Raise without
			// breaking enumeration of the set.
			foreach (var action in _subscriptions.ToArray()) action();
		}

		private const int WarnSubscriptionCount = 500;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(EventWithPerformanceAssert));

		private readonly string _errorTitle;

		private readonly HashSet<Action> _subscriptions = new HashSet<Action>();
	}
}
