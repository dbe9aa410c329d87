/*
 * Models a copy-trading follower whose identity fields are fixed at construction and whose
 * collateral flag, status, equity stop-loss threshold, statement flag and parent account
 * parameters can change later. The constructor and every mutator assert they run on the main
 * thread, so all changes to one follower are made from that thread. Each mutator raises Updated
 * after assigning, even when the new values equal the old ones. The currency value sources in this
 * document subscribe to Updated and invalidate their cached values in response.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Equality;

namespace Common.Domain.Copy.Followers
{
	public class Follower : IFollower, INotifyUpdated
	{
		public Follower(
			long id,
			string plantId,
			long traderLogin,
			string environment,
			bool isCollateralOver,
			decimal? equityStopLossThreshold,
			FollowerStatus followerStatus,
			DateTime startCopyingUtcDateTime,
			bool sendOwnStatement,
			IStrategyProvider strategyProvider)
		{
			ThreadAssert.IsMain();

			Id = id;
			PlantId = plantId;
			TraderLogin = traderLogin;
			Environment = environment;
			EquityStopLossThreshold = equityStopLossThreshold;
			IsCollateralOver = isCollateralOver;
			FollowerStatus = followerStatus;
			StartCopyingUtcDateTime = startCopyingUtcDateTime;
			StrategyProvider = strategyProvider;
			SendOwnStatement = sendOwnStatement;
		}

		public event Action? Updated;

		/// <summary>
		/// Stays null until SetParentAccountParameters is called, for example by
		/// FollowerParentAccountParametersInitService once a matching account with a parent id is
		/// found.
		/// </summary>
		public ParentAccountParameters? ParentAccountParameters { get; private set; }

		public long Id { get; }
		public string PlantId { get; }
		public long TraderLogin { get; }
		public string Environment { get; }
		public bool IsCollateralOver { get; private set; }
		public decimal? EquityStopLossThreshold { get; private set; }
		public FollowerStatus FollowerStatus { get; private set; }
		public DateTime StartCopyingUtcDateTime { get; }
		public IStrategyProvider StrategyProvider { get; }
		public bool SendOwnStatement { get; private set; }

		/// <summary>
		/// Copies only the four mutable fields from the given follower; Id, PlantId, TraderLogin,
		/// Environment, StartCopyingUtcDateTime and StrategyProvider keep their constructed values.
		/// </summary>
		public void Update(IFollower follower)
		{
			ThreadAssert.IsMain();

			IsCollateralOver = follower.IsCollateralOver;
			FollowerStatus = follower.FollowerStatus;
			EquityStopLossThreshold = follower.EquityStopLossThreshold;
			SendOwnStatement = follower.SendOwnStatement;

			Updated.Raise();
		}

		public void SetParentAccountParameters(ParentAccountParameters parameters)
		{
			ThreadAssert.IsMain();

			ParentAccountParameters = parameters;

			Updated.Raise();
		}

		public void UpdateEquityStopLossThreshold(decimal? equityStopLossThreshold)
		{
			ThreadAssert.IsMain();

			EquityStopLossThreshold = equityStopLossThreshold;

			Updated.Raise();
		}
	}

	/// <summary>
	/// Identifies a parent account by trader id, plant and environment.
	/// </summary>
	public readonly struct ParentAccountParameters
	{
		public long TraderId { get; }
		public string PlantId { get; }
		public string Environment { get; }

		public ParentAccountParameters(long traderId, string plantId, string environment)
		{
			TraderId = traderId;
			PlantId = plantId;
			Environment = environment;
		}
	}
}
