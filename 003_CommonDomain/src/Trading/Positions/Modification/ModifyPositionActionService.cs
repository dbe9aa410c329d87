/*
 * Chooses the trade command that turns an open position into a wanted size and side. The
 * constructor builds a fixed list of five actions, each pairing a test on the position, the wanted
 * size and the wanted side with a way to build a command through the trade command factory.
 * GetModifyAction returns the first action whose test passes. The caller then calls CreateCommand
 * on that action with the method name, position, size and side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Sizes;
using Common.Domain.Traders;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Core.Container.Attributes;

namespace Common.Domain.Trading.Positions.Modification
{
	/// <summary>
	/// Picks how a position becomes the desired size and side: left as it is, closed (size zero), closed in part
	/// (smaller, same side), added to (larger, same side) or turned (the other side: a market order of its size and
	/// the desired one together).
	/// </summary>
	[Export(InstanceKind.Single, typeof(IModifyPositionActionService))]
	public class ModifyPositionActionService : IModifyPositionActionService
	{
		/// <summary>
		/// Order matters because GetModifyAction takes the first match. Close comes first, so a
		/// wanted size of zero closes the position even when the wanted side is the other one. The
		/// three same-side actions split on equal, smaller and larger volume, and Reverse catches
		/// every other-side case. Together the tests cover every input, so a match is always found.
		/// </summary>
		private readonly List<IModifyAction> _actions;

		public ModifyPositionActionService(ITradeCommandFactory factory)
		{
			_actions = new List<IModifyAction>
			{
				new ModifyAction(ModifyActionType.Close, (p, size, side) => size.Volume == 0, a => factory.ClosePositionCommand(new ClosePositionParameter(a.Method, a.Position))),
				new ModifyAction(ModifyActionType.LeaveSize, (p, size, side) => side == p.TradeSide && size.Volume == p.Volume, a => null),
				new ModifyAction(ModifyActionType.PartialClose, (p, size, side) => side == p.TradeSide && size.Volume < p.Volume,
					a => factory.PartialClosePositionCommand(new PartialClosePositionParameter(a.Method, a.Position,
						Size.FromVolume(a.Position.Volume - a.DesiredSize.Volume, a.DesiredSize.LotSize)))),
				new ModifyAction(ModifyActionType.IncreaseSize, (p, size, side) => side == p.TradeSide && size.Volume > p.Volume,
					a => factory.CreateMarketOrderCommand(new PositionMarketOrderParameter(a.Method, a.Position,
						Size.FromVolume(a.DesiredSize.Volume - a.Position.Volume, a.DesiredSize.LotSize), a.TradeSide))),
				new ModifyAction(ModifyActionType.Reverse, (p, size, side) => side != p.TradeSide,
					a => factory.CreateMarketOrderCommand(new PositionMarketOrderParameter(a.Method, a.Position,
						Size.FromVolume(a.Position.Volume + a.DesiredSize.Volume, a.DesiredSize.LotSize), a.TradeSide)))
			};
		}

		/// <summary>
		/// First would throw if no test matched, but the list above leaves no gap.
		/// </summary>
		public IModifyAction GetModifyAction(IPosition position, Size desiredSize, TradeSide tradeSide) =>
			_actions.First(action => action.IsMatch(position, desiredSize, tradeSide));

		/// <summary>
		/// Holds an action's type together with its match test and its command builder, so each
		/// case is one entry in the list.
		/// </summary>
		private sealed class ModifyAction : IModifyAction
		{
			private readonly Func<IPosition, Size, TradeSide, bool> _isMatch;
			private readonly Func<IModifyActionParams, ITradeCommand> _createCommand;

			public ModifyAction(ModifyActionType type, Func<IPosition, Size, TradeSide, bool> isMatch, Func<IModifyActionParams, ITradeCommand> createCommand)
			{
				ModifyActionType = type;
				_isMatch = isMatch;
				_createCommand = createCommand;
			}

			public ModifyActionType ModifyActionType { get; }

			public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide) => _isMatch(position, desiredSize, tradeSide);

			/// <summary>Null for LeaveSize: nothing is to be sent.</summary>
			public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams) => _createCommand(modifyActionParams);
		}
	}
}
