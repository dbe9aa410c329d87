/*
 * Describes one follower: ids, plant, login, environment, collateral flag, status, equity stop
 * loss threshold, start time, strategy provider and optional parent account parameters, with
 * update notification.
 */
using System;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Equality;

namespace Common.Domain.Copy.Followers {
  public interface IFollower: INotifyUpdated {
    long Id { get; }
    string PlantId { get; }
    long TraderLogin { get; }
    string Environment { get; }
    bool IsCollateralOver { get; }
    decimal? EquityStopLossThreshold { get; }
    FollowerStatus FollowerStatus { get; }
    DateTime StartCopyingUtcDateTime { get; }
    IStrategyProvider StrategyProvider { get; }
    ParentAccountParameters? ParentAccountParameters { get; }
    bool SendOwnStatement { get; }

    /// <summary>
    /// Takes a whole follower as its input, rather than single fields.
    /// </summary>
    void Update(IFollower follower);
    /// <summary>
    /// ParentAccountParameters has only a getter, so this is the only way the contract offers to
    /// set it.
    /// </summary>
    void SetParentAccountParameters(ParentAccountParameters parameters);
  }
}
