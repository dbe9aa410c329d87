using System;
using System.Collections.Generic;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter
{
	/// <summary>
	/// The blotter's items of the user's investments (copies): created when copying began, and each later start or stop of
	/// copying; the card shows the strategy, the copy's account and its money, and the copy's returns.
	/// </summary>
	public static class CopyBlotterItems
	{
		/// <summary>The item of a copy's event (CopyFollowingCreated, CopyFollowingStarted or CopyFollowingStopped).</summary>
		public static IBlotterItem Create(BlotterItemType type, IFollower follower, ICIdTraderAccount account, DateTime utcTime, IReadOnlyList<Roi> rois, decimal allTimeRoi)
		{
			var info = new CopyInvestmentEventInfo(follower.StrategyProvider?.Name, rois, allTimeRoi, account?.DepositCurrency, account?.DepositCurrencyDigits,
				account?.Balance ?? 0, follower.Id, account);
			// The creation is one per copy (its id); starts and stops are told apart by their time.
			var id = type == BlotterItemType.CopyFollowingCreated ? follower.Id : HashCode.Combine(follower.Id, utcTime.Ticks);
			switch (type)
			{
				case BlotterItemType.CopyFollowingCreated:
					return new CopyFollowingCreatedBlotterItem(id, utcTime, type.ToString(), info);
				case BlotterItemType.CopyFollowingStarted:
					return new CopyFollowingStartedBlotterItem(id, utcTime, type.ToString(), info);
				default:
					return new CopyFollowingStoppedBlotterItem(id, utcTime, type.ToString(), info);
			}
		}

		/// <summary>The event a change of a copy's status is: copying stopped or started again; none for other changes.</summary>
		public static BlotterItemType? StatusChange(FollowerStatus before, FollowerStatus after) =>
			before == after ? (BlotterItemType?) null
			: after == FollowerStatus.Stopped ? BlotterItemType.CopyFollowingStopped
			: after == FollowerStatus.Started ? BlotterItemType.CopyFollowingStarted
			: null;
	}
}
