// Stand-in for the trading server's orders and positions (part of the hub stand-in, see HubServer.cs). Per trader
// account it keeps open positions, pending orders, deals, and the balance and bonus history, in memory. A market order
// fills at the current price (a buy at the ask, a sell at the bid, from the quotes of HubServer.Symbols.cs); a limit,
// stop or stop-limit order waits until the price crosses it; a position closes when its stop loss or take profit is
// crossed, or on request. Each change goes to the account's trading connections as a ProtoExecutionEvent (and the
// request's reply); balance changes go through AccountChanged. Volumes are units x 100, money in cents, relative
// protections in 1/100000 of the price (the client's TradingProtoConverter and MarketOrderCommand read the same).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>What the server keeps per trader account.</summary>
        private sealed class Book
        {
            public readonly List<ProtoPosition> Positions = new List<ProtoPosition>();
            public readonly List<ProtoOrder> Orders = new List<ProtoOrder>();
            public readonly List<ProtoDeal> Deals = new List<ProtoDeal>();
            public readonly List<ProtoDepositWithdraw> BalanceHistory = new List<ProtoDepositWithdraw>();
            public readonly List<ProtoBonusDepositWithdraw> BonusHistory = new List<ProtoBonusDepositWithdraw>();
        }

        private const double RelativeUnits = 100000;
        private readonly Dictionary<TraderAccount, Book> _books = new Dictionary<TraderAccount, Book>();
        private long _lastTradingId;
        private Timer _matcher;

        /// <summary>The current bid and ask of the symbol (market's quotes).</summary>
        public (double Bid, double Ask) Quote(long symbolId) => SpotPrice(symbolId);

        /// <summary>Moves a symbol's bid (the walk goes on from there): for a run or a test that needs a price crossed.</summary>
        public void MovePrice(long symbolId, double bid)
        {
            lock (_lock)
                Market.First(s => s.Id == symbolId).Points.Add((DateTime.UtcNow, bid));
        }

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        private long NextTradingId() => ++_lastTradingId;

        /// <summary>The account's book; a new book starts with the account's balance as its first deposit and its bonus as its first bonus.</summary>
        private Book BookOf(TraderAccount account)
        {
            if (_books.TryGetValue(account, out var book))
                return book;
            _books[account] = book = new Book();
            book.BalanceHistory.Add(new ProtoDepositWithdraw
            {
                OperationType = ProtoChangeBalanceType.BALANCE_DEPOSIT, BalanceHistoryId = NextTradingId(), TraderId = account.TraderId,
                Balance = account.Balance, Delta = account.Balance, Equity = account.Balance, MoneyDigits = (uint) account.MoneyDigits,
                ChangeBalanceTimestamp = new DateTimeOffset(account.Registered).ToUnixTimeMilliseconds(), Comment = "Deposit"
            });
            // The broker's bonus (--account's bonus) is the manager's bonus given at the opening.
            if (account.Bonus != 0)
                book.BonusHistory.Add(new ProtoBonusDepositWithdraw
                {
                    OperationType = ProtoChangeBonusType.BONUS_DEPOSIT, BonusHistoryId = NextTradingId(), TraderId = account.TraderId,
                    ManagerBonus = account.Bonus, ManagerDelta = account.Bonus, MoneyDigits = (uint) account.MoneyDigits,
                    ChangeBonusTimestamp = new DateTimeOffset(account.Registered).ToUnixTimeMilliseconds(), Comment = "Bonus"
                });
            return book;
        }

        private IHasPayloadType Handle(Session session, ProtoNewOrderReq request)
        {
            var account = session.Account;
            if (account == null)
                return NotSignedIn();
            StartMatcher();
            (double Bid, double Ask) spot;
            try { spot = Quote(request.SymbolId); }
            catch (KeyNotFoundException) { return Error(nameof(ProtoCSErrorCode.SYMBOL_NOT_FOUND), "No such symbol"); }
            if (request.Volume <= 0)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_VOLUME), "The volume must be above zero");
            var book = BookOf(account);
            var buy = request.TradeSide == ProtoTradeSide.BUY;
            var market = request.OrderType == ProtoOrderType.MARKET || request.OrderType == ProtoOrderType.MARKET_RANGE;
            var price = market ? (buy ? spot.Ask : spot.Bid) : request.OrderType == ProtoOrderType.LIMIT ? request.LimitPrice : request.StopPrice;
            if (!market && PendingPriceFault(request.OrderType, buy, price, spot) is string priceFault)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_PRICES), priceFault);
            var stopLoss = Protection(request.ShouldSerializeStopLoss(), request.StopLoss, request.RelativeStopLoss, price, buy ? -1 : 1);
            var takeProfit = Protection(request.ShouldSerializeTakeProfit(), request.TakeProfit, request.RelativeTakeProfit, price, buy ? 1 : -1);
            if (StopsFault(buy, price, stopLoss, takeProfit) is string stopsFault)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_STOPS), stopsFault);
            ProtoPosition position = null;
            if (request.PositionId != 0 && (position = book.Positions.FirstOrDefault(p => p.PositionId == request.PositionId)) == null)
                return Error(nameof(ProtoCSErrorCode.POSITION_NOT_FOUND), "No such open position");
            var order = new ProtoOrder
            {
                OrderId = NextTradingId(), OrderType = request.OrderType, OrderStatus = ProtoOrderStatus.ORDER_STATUS_ACCEPTED,
                TradeData = new ProtoTradeData
                {
                    SymbolId = request.SymbolId, Volume = request.Volume, TradeSide = request.TradeSide, TraderId = account.TraderId, OpenTimestamp = Now,
                    Label = request.Label, Comment = request.Comment, Channel = request.Channel
                },
                Method = request.Method, TrailingStopLoss = request.TrailingStopLoss, StopLossTriggerMethod = request.StopLossTriggerMethod,
                UtcLastUpdateTimestamp = Now, MoneyDigits = (uint) account.MoneyDigits
            };
            order.TradeData.GuaranteedStopLoss = request.GuaranteedStopLoss;
            // An order the money does not cover is taken and rejected (an ORDER_REJECTED event with its reason), as the
            // app's trade commands, blotter and notifications read a rejection.
            if (position == null && market && Margin(account, request.Volume, price) > FreeMargin(account, book))
            {
                order.OrderStatus = ProtoOrderStatus.ORDER_STATUS_REJECTED;
                return Executed(account, ProtoExecutionType.ORDER_REJECTED, order, null, null, nameof(ProtoCSErrorCode.NOT_ENOUGH_MONEY));
            }
            if (market)
                return Fill(account, book, order, price, position, stopLoss, takeProfit);
            if (request.OrderType == ProtoOrderType.LIMIT)
                order.LimitPrice = price;
            else
                order.StopPrice = price;
            order.StopTriggerMethod = request.StopTriggerMethod;
            order.SlippageInPoints = request.SlippageInPoints;
            if (request.ExpirationTimestamp > 0)
                order.ExpirationTimestamp = request.ExpirationTimestamp;
            SetOrderProtections(order, request.ShouldSerializeStopLoss(), request.StopLoss, request.RelativeStopLoss,
                request.ShouldSerializeTakeProfit(), request.TakeProfit, request.RelativeTakeProfit);
            book.Orders.Add(order);
            return Executed(account, ProtoExecutionType.ORDER_ACCEPTED, order, null, null);
        }

        private IHasPayloadType Handle(Session session, ProtoAmendOrderReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var order = BookOf(session.Account).Orders.FirstOrDefault(o => o.OrderId == request.OrderId);
            if (order == null)
                return Error(nameof(ProtoCSErrorCode.ORDER_NOT_FOUND), "No such pending order");
            var buy = order.TradeData.TradeSide == ProtoTradeSide.BUY;
            var price = order.OrderType == ProtoOrderType.LIMIT ? request.LimitPrice : request.StopPrice;
            if (request.Volume <= 0)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_VOLUME), "The volume must be above zero");
            if (PendingPriceFault(order.OrderType, buy, price, Quote(order.TradeData.SymbolId)) is string priceFault)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_PRICES), priceFault);
            var stopLoss = Protection(request.ShouldSerializeStopLoss(), request.StopLoss, request.RelativeStopLoss, price, buy ? -1 : 1);
            var takeProfit = Protection(request.ShouldSerializeTakeProfit(), request.TakeProfit, request.RelativeTakeProfit, price, buy ? 1 : -1);
            if (StopsFault(buy, price, stopLoss, takeProfit) is string stopsFault)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_STOPS), stopsFault);
            order.TradeData.Volume = request.Volume;
            if (order.OrderType == ProtoOrderType.LIMIT)
                order.LimitPrice = price;
            else
                order.StopPrice = price;
            if (request.ExpirationTimestamp > 0)
                order.ExpirationTimestamp = request.ExpirationTimestamp;
            else
                order.ResetExpirationTimestamp();
            order.StopTriggerMethod = request.StopTriggerMethod;
            order.TrailingStopLoss = request.TrailingStopLoss;
            SetOrderProtections(order, request.ShouldSerializeStopLoss(), request.StopLoss, request.RelativeStopLoss,
                request.ShouldSerializeTakeProfit(), request.TakeProfit, request.RelativeTakeProfit);
            order.UtcLastUpdateTimestamp = Now;
            return Executed(session.Account, ProtoExecutionType.ORDER_REPLACED, order, null, null);
        }

        private IHasPayloadType Handle(Session session, ProtoCancelOrderReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var book = BookOf(session.Account);
            var order = book.Orders.FirstOrDefault(o => o.OrderId == request.OrderId);
            if (order == null)
                return Error(nameof(ProtoCSErrorCode.ORDER_NOT_FOUND), "No such pending order");
            book.Orders.Remove(order);
            order.OrderStatus = ProtoOrderStatus.ORDER_STATUS_CANCELLED;
            order.UtcLastUpdateTimestamp = Now;
            return Executed(session.Account, ProtoExecutionType.ORDER_CANCELLED, order, null, null);
        }

        private IHasPayloadType Handle(Session session, ProtoAmendPositionStopLossTakeProfitReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var position = BookOf(session.Account).Positions.FirstOrDefault(p => p.PositionId == request.PositionId);
            if (position == null)
                return Error(nameof(ProtoCSErrorCode.POSITION_NOT_FOUND), "No such open position");
            var buy = position.TradeData.TradeSide == ProtoTradeSide.BUY;
            var spot = Quote(position.TradeData.SymbolId);
            var stopLoss = request.ShouldSerializeStopLoss() && request.StopLoss > 0 ? request.StopLoss : (double?) null;
            var takeProfit = request.ShouldSerializeTakeProfit() && request.TakeProfit > 0 ? request.TakeProfit : (double?) null;
            if (StopsFault(buy, buy ? spot.Bid : spot.Ask, stopLoss, takeProfit) is string stopsFault)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_STOPS), stopsFault);
            SetPositionProtections(position, stopLoss, takeProfit, request.TrailingStopLoss, request.StopLossTriggerMethod);
            position.TradeData.GuaranteedStopLoss = request.GuaranteedStopLoss;
            position.UtcLastUpdateTimestamp = Now;
            return Executed(session.Account, ProtoExecutionType.ORDER_REPLACED, null, position, null);
        }

        private IHasPayloadType Handle(Session session, ProtoClosePositionReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var book = BookOf(session.Account);
            var position = book.Positions.FirstOrDefault(p => p.PositionId == request.PositionId);
            if (position == null)
                return Error(nameof(ProtoCSErrorCode.POSITION_NOT_FOUND), "No such open position");
            if (request.Volume <= 0 || request.Volume > position.TradeData.Volume)
                return Error(nameof(ProtoCSErrorCode.TRADING_BAD_VOLUME), "The volume to close must be above zero and at most the position's");
            var spot = Quote(position.TradeData.SymbolId);
            var buy = position.TradeData.TradeSide == ProtoTradeSide.BUY;
            return Close(session.Account, book, position, request.Volume, buy ? spot.Bid : spot.Ask, ProtoOrderType.MARKET, null, request);
        }

        private IHasPayloadType Handle(Session session, ProtoPositionListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            // Every list reply here holds all matching items at once, with HasMore always false,
            // so a client's paging loop ends after its first request; a real trading server sets
            // HasMore when it cuts a list short.
            var response = new ProtoPositionListRes { TraderId = session.Account.TraderId, HasMore = false };
            response.Position.AddRange(BookOf(session.Account).Positions.Select(Clone));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoPendingOrderListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoPendingOrderListRes { TraderId = session.Account.TraderId, HasMore = false };
            response.Order.AddRange(BookOf(session.Account).Orders.Select(Clone));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoDealListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoDealListRes { HasMore = false };
            response.Deal.AddRange(BookOf(session.Account).Deals
                .Where(d => d.ExecutionTimestamp >= request.FromTimestamp && d.ExecutionTimestamp <= request.ToTimestamp).Select(Clone));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoDealListByPositionIdReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoDealListByPositionIdRes { HasMore = false };
            response.Deal.AddRange(BookOf(session.Account).Deals.Where(d => d.PositionId == request.PositionId).Select(Clone));
            return response;
        }

        /// <summary>The closing deals of the range, in light form.</summary>
        private IHasPayloadType Handle(Session session, ProtoLightDealListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoLightDealListRes { HasMore = false };
            var book = BookOf(session.Account);
            response.Deal.AddRange(book.Deals
                .Where(d => d.ClosePositionDetail != null && d.ExecutionTimestamp >= request.FromTimestamp && d.ExecutionTimestamp <= request.ToTimestamp)
                .Select(d => LightDeal(book, d)));
            return response;
        }

        /// <summary>A closing deal in light form, with the opening deals of its position that it offsets.</summary>
        private static ProtoLightClosingDeal LightDeal(Book book, ProtoDeal d)
        {
            var light = new ProtoLightClosingDeal
            {
                DealId = d.DealId, OrderId = d.OrderId, PositionId = d.PositionId, Volume = d.Volume, FilledVolume = d.FilledVolume, SymbolId = d.SymbolId,
                CreateTimestamp = d.CreateTimestamp, ExecutionTimestamp = d.ExecutionTimestamp, ExecutionPrice = d.ExecutionPrice, TradeSide = d.TradeSide,
                DealStatus = d.DealStatus, DealType = d.DealType, Commission = d.Commission, Label = d.Label, Channel = d.Channel, Comment = d.Comment,
                MoneyDigits = d.MoneyDigits, MarginRate = d.MarginRate, BaseToUsdConversionRate = 1,
                ClosePositionDetail = new ProtoLightClosePositionDetail
                {
                    EntryPrice = d.ClosePositionDetail.EntryPrice, Profit = d.ClosePositionDetail.Profit, Swap = d.ClosePositionDetail.Swap,
                    Commission = d.ClosePositionDetail.Commission, Balance = d.ClosePositionDetail.Balance, ClosedVolume = d.ClosePositionDetail.ClosedVolume,
                    QuoteToDepositConversionRate = 1, MoneyDigits = d.MoneyDigits
                }
            };
            light.OffsetDeals.AddRange(book.Deals.Where(o => o.PositionId == d.PositionId && o.ClosePositionDetail == null && o.ExecutionTimestamp <= d.ExecutionTimestamp)
                .Select(o => new ProtoLightOffsetDeal { DealId = o.DealId, FilledVolume = o.FilledVolume, ExecutionTimestamp = o.ExecutionTimestamp }));
            return light;
        }

        /// <summary>Changes the account's balance (a deposit, withdrawal or bonus, in cents) and records it in its history.</summary>
        public void AddBalanceChange(TraderAccount account, long delta, ProtoChangeBalanceType type, string note)
        {
            lock (_lock)
            {
                var book = BookOf(account);
                account.Balance += delta;
                var change = new ProtoDepositWithdraw
                {
                    OperationType = type, BalanceHistoryId = NextTradingId(), TraderId = account.TraderId, Balance = account.Balance, Delta = delta,
                    Equity = account.Balance, ChangeBalanceTimestamp = Now, ExternalNote = note, MoneyDigits = (uint) account.MoneyDigits
                };
                book.BalanceHistory.Add(change);
                foreach (var session in Sessions.Where(s => s.Account == account).ToList())
                    session.Push(new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.DEPOSIT_WITHDRAW, DepositWithdraw = Clone(change) });
                AccountChanged(account);
            }
        }

        private IHasPayloadType Handle(Session session, ProtoBalanceHistoryListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoBalanceHistoryListRes { TraderId = session.Account.TraderId, HasMore = false };
            response.DepositWithdraw.AddRange(BookOf(session.Account).BalanceHistory
                .Where(h => h.ChangeBalanceTimestamp >= request.FromTimestamp && h.ChangeBalanceTimestamp <= request.ToTimestamp));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoBonusHistoryListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoBonusHistoryListRes { TraderId = session.Account.TraderId, HasMore = false };
            response.BonusDepositWithdraw.AddRange(BookOf(session.Account).BonusHistory
                .Where(h => h.ChangeBonusTimestamp >= request.FromTimestamp && h.ChangeBonusTimestamp <= request.ToTimestamp));
            return response;
        }

        /// <summary>The margin a buy and a sell of each volume would take at the current prices.</summary>
        private IHasPayloadType Handle(Session session, ProtoCalculateExpectedMarginReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            (double Bid, double Ask) spot;
            try { spot = Quote(request.SymbolId); }
            catch (KeyNotFoundException) { return Error(nameof(ProtoCSErrorCode.SYMBOL_NOT_FOUND), "No such symbol"); }
            var response = new ProtoCalculateExpectedMarginRes { MoneyDigits = (uint) session.Account.MoneyDigits };
            response.Margin.AddRange((request.Volume ?? Array.Empty<long>()).Select(volume => new ProtoExpectedMargin
                { Volume = volume, BuyMargin = Margin(session.Account, volume, spot.Ask), SellMargin = Margin(session.Account, volume, spot.Bid) }));
            return response;
        }

        /// <summary>
        /// The account's statistics on a symbol: its closing deals of the range, per closing day, each on the side of the position it closed
        /// (a sell closes a long): net results won and lost, trades won and lost, largest and extreme ones, gross profit and loss, commission,
        /// pips, average duration in seconds (from the position's first deal), volume in USD cents (the quote currency taken as USD, as profits are).
        /// </summary>
        private IHasPayloadType Handle(Session session, ProtoCalculateTradeStatisticsReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var symbol = _market.FirstOrDefault(m => m.Id == request.SymbolId);
            if (symbol == null)
                return Error(nameof(ProtoCSErrorCode.SYMBOL_NOT_FOUND), "No such symbol");
            var book = BookOf(session.Account);
            var response = new ProtoCalculateTradeStatisticsRes();
            var closing = book.Deals.Where(d => d.SymbolId == symbol.Id && d.ClosePositionDetail != null
                                                && d.ExecutionTimestamp >= request.FromTimestamp && d.ExecutionTimestamp <= request.ToTimestamp);
            foreach (var day in closing.GroupBy(d => DateTimeOffset.FromUnixTimeMilliseconds(d.ExecutionTimestamp).UtcDateTime.Date))
            {
                var figures = new ProtoCalculateTradeStatistics
                    { SymbolId = symbol.Id, Date = new DateTimeOffset(day.Key, TimeSpan.Zero).ToUnixTimeMilliseconds(), MoneyDigits = (uint) session.Account.MoneyDigits };
                foreach (var side in day.GroupBy(d => d.TradeSide == ProtoTradeSide.BUY))
                {
                    var profits = side.Select(d => d.ClosePositionDetail.NetProfit).ToList();
                    var gross = side.Select(d => d.ClosePositionDetail.Profit).ToList();
                    long wins = profits.Count(p => p > 0), losses = profits.Count(p => p <= 0), won = profits.Where(p => p > 0).Sum(), lost = profits.Where(p => p < 0).Sum();
                    var commission = side.Sum(d => (double) d.ClosePositionDetail.Commission);
                    var pips = side.Sum(d => (d.ExecutionPrice - d.ClosePositionDetail.EntryPrice) * (side.Key ? -1 : 1) * Math.Pow(10, Math.Max(symbol.Digits - 1, 0)));
                    var seconds = side.Average(d => (d.ExecutionTimestamp - book.Deals.Where(o => o.PositionId == d.PositionId).Min(o => o.ExecutionTimestamp)) / 1000.0);
                    var volume = side.Sum(d => d.ClosePositionDetail.ClosedVolume / 100.0 * d.ExecutionPrice * 100);
                    var (largestWin, largestLoss, max, min) = (Math.Max(0, profits.Max()), Math.Min(0, profits.Min()), profits.Max(), profits.Min());
                    (long GrossProfit, long GrossLoss) g = (gross.Where(p => p > 0).Sum(), gross.Where(p => p < 0).Sum());
                    if (side.Key)
                    {
                        (figures.PositiveNetProfitShort, figures.NegativeNetProfitShort, figures.WinningTradesShort, figures.LosingTradesShort) = (won, lost, wins, losses);
                        (figures.LargestWinningTradeShort, figures.LargestLosingTradeShort, figures.MaxNetProfitShort, figures.MinNetProfitShort) = (largestWin, largestLoss, max, min);
                        (figures.GrossProfitShort, figures.GrossLossShort, figures.CommissionShort) = (g.GrossProfit, g.GrossLoss, commission);
                        (figures.TotalPipsWonShort, figures.AverageTradeDurationShort, figures.UsdVolumeTradedShort) = (pips, seconds, volume);
                    }
                    else
                    {
                        (figures.PositiveNetProfitLong, figures.NegativeNetProfitLong, figures.WinningTradesLong, figures.LosingTradesLong) = (won, lost, wins, losses);
                        (figures.LargestWinningTradeLong, figures.LargestLosingTradeLong, figures.MaxNetProfitLong, figures.MinNetProfitLong) = (largestWin, largestLoss, max, min);
                        (figures.GrossProfitLong, figures.GrossLossLong, figures.CommissionLong) = (g.GrossProfit, g.GrossLoss, commission);
                        (figures.TotalPipsWonLong, figures.AverageTradeDurationLong, figures.UsdVolumeTradedLong) = (pips, seconds, volume);
                    }
                }
                response.TradeStatistics.Add(figures);
            }
            return response;
        }

        /// <summary>Fills a market order, or a pending order whose price was crossed: a new position, or a change of the given one.</summary>
        private IHasPayloadType Fill(TraderAccount account, Book book, ProtoOrder order, double price, ProtoPosition position, double? stopLoss, double? takeProfit)
        {
            var volume = order.TradeData.Volume;
            order.OrderStatus = ProtoOrderStatus.ORDER_STATUS_FILLED;
            order.ExecutionPrice = price;
            order.ExecutedVolume = volume;
            order.UtcLastUpdateTimestamp = Now;
            if (position != null && position.TradeData.TradeSide != order.TradeData.TradeSide)
            {
                var closed = Math.Min(volume, position.TradeData.Volume);
                var reply = Close(account, book, position, closed, price, order.OrderType, order);
                if (volume == closed)
                    return reply;
                // The rest opens the position again on the order's side.
                volume -= closed;
                position.TradeData.TradeSide = order.TradeData.TradeSide;
                position.TradeData.Volume = volume;
                position.TradeData.ResetCloseTimestamp();
                position.PositionStatus = ProtoPositionStatus.POSITION_STATUS_OPEN;
                position.ResetStopLoss();
                position.ResetTakeProfit();
                position.Price = price;
                book.Positions.Add(position);
            }
            else if (position != null)
            {
                position.Price = (position.Price * position.TradeData.Volume + price * volume) / (position.TradeData.Volume + volume);
                position.TradeData.Volume += volume;
            }
            else
            {
                position = new ProtoPosition
                {
                    PositionId = NextTradingId(), PositionStatus = ProtoPositionStatus.POSITION_STATUS_OPEN, Price = price, Swap = 0, Commission = 0,
                    MoneyDigits = (uint) account.MoneyDigits,
                    TradeData = new ProtoTradeData
                    {
                        SymbolId = order.TradeData.SymbolId, Volume = volume, TradeSide = order.TradeData.TradeSide, TraderId = account.TraderId, OpenTimestamp = Now,
                        Label = order.TradeData.Label, Comment = order.TradeData.Comment, Channel = order.TradeData.Channel,
                        GuaranteedStopLoss = order.TradeData.GuaranteedStopLoss
                    }
                };
                SetPositionProtections(position, stopLoss, takeProfit, order.TrailingStopLoss, order.StopLossTriggerMethod);
                book.Positions.Add(position);
            }
            position.UsedMargin = (ulong) Margin(account, position.TradeData.Volume, position.Price);
            position.UtcLastUpdateTimestamp = Now;
            order.PositionId = position.PositionId;
            return Executed(account, ProtoExecutionType.ORDER_FILLED, order, position, NewDeal(account, book, order, position, price, volume, null));
        }

        /// <summary>Closes the volume of the position at the price; the profit goes to the balance. A close request's channel and comment go to its order.</summary>
        private IHasPayloadType Close(TraderAccount account, Book book, ProtoPosition position, long volume, double price, ProtoOrderType orderType,
            ProtoOrder order = null, ProtoClosePositionReq request = null)
        {
            var buy = position.TradeData.TradeSide == ProtoTradeSide.BUY;
            // The profit is the price move times units, counted straight as deposit money with no
            // conversion from the quote currency (the conversion rates in the deal details are
            // fixed at 1), where a real server converts at market rates. Example: a long of 1000
            // units (volume 100000) closed 0.0012 above its entry, with two money digits, gives
            // 0.0012 × 1000 × 100 = 120 cents.
            var profit = (long) Math.Round((price - position.Price) * (buy ? 1 : -1) * volume / 100.0 * Math.Pow(10, account.MoneyDigits));
            account.Balance += profit;
            order ??= new ProtoOrder
            {
                OrderId = NextTradingId(), OrderType = orderType, OrderStatus = ProtoOrderStatus.ORDER_STATUS_FILLED, ExecutionPrice = price, ExecutedVolume = volume,
                TradeData = new ProtoTradeData
                {
                    SymbolId = position.TradeData.SymbolId, Volume = volume, TradeSide = buy ? ProtoTradeSide.SELL : ProtoTradeSide.BUY, TraderId = account.TraderId,
                    OpenTimestamp = Now, Channel = request?.Channel, Comment = request?.Comment
                },
                UtcLastUpdateTimestamp = Now, MoneyDigits = (uint) account.MoneyDigits
            };
            order.ClosingOrder = true;
            order.PositionId = position.PositionId;
            var detail = new ProtoClosePositionDetail
            {
                EntryPrice = position.Price, Profit = profit, NetProfit = profit, Swap = position.Swap, Commission = 0, Balance = account.Balance,
                ClosedVolume = volume, QuoteToDepositConversionRate = 1, MoneyDigits = (uint) account.MoneyDigits
            };
            if (position.ShouldSerializeStopLoss())
                detail.StopLoss = position.StopLoss;
            if (position.ShouldSerializeTakeProfit())
                detail.TakeProfit = position.TakeProfit;
            position.TradeData.Volume -= volume;
            position.UtcLastUpdateTimestamp = Now;
            if (position.TradeData.Volume == 0)
            {
                position.PositionStatus = ProtoPositionStatus.POSITION_STATUS_CLOSED;
                position.TradeData.CloseTimestamp = Now;
                book.Positions.Remove(position);
            }
            position.UsedMargin = (ulong) Margin(account, position.TradeData.Volume, position.Price);
            var deal = NewDeal(account, book, order, position, price, volume, detail);
            AccountChanged(account);
            return Executed(account, ProtoExecutionType.ORDER_FILLED, order, position, deal);
        }

        private ProtoDeal NewDeal(TraderAccount account, Book book, ProtoOrder order, ProtoPosition position, double price, long volume, ProtoClosePositionDetail detail)
        {
            var deal = new ProtoDeal
            {
                DealId = NextTradingId(), OrderId = order.OrderId, PositionId = position.PositionId, TraderId = account.TraderId, Volume = volume, FilledVolume = volume,
                SymbolId = position.TradeData.SymbolId, CreateTimestamp = Now, ExecutionTimestamp = Now, UtcLastUpdateTimestamp = Now, ExecutionPrice = price,
                TradeSide = order.TradeData.TradeSide, DealStatus = ProtoDealStatus.FILLED, DealType = ProtoDealType.MARKET_DEAL, MoneyDigits = (uint) account.MoneyDigits,
                Label = order.TradeData.Label, Comment = order.TradeData.Comment, Channel = order.TradeData.Channel, ClosePositionDetail = detail
            };
            book.Deals.Add(deal);
            return deal;
        }

        /// <summary>Sends the execution event to the account's trading connections; the same event is the request's reply.</summary>
        private ProtoExecutionEvent Executed(TraderAccount account, ProtoExecutionType type, ProtoOrder order, ProtoPosition position, ProtoDeal deal,
            string errorCode = null)
        {
            ProtoExecutionEvent Event() => new ProtoExecutionEvent
            {
                ExecutionType = type, Order = order == null ? null : Clone(order), Position = position == null ? null : Clone(position), Deal = deal == null ? null : Clone(deal),
                ErrorCode = errorCode
            };
            foreach (var session in Sessions.Where(s => s.Account == account).ToList())
                session.Push(Event());
            return Event();
        }

        private static T Clone<T>(T message) => ProtoBuf.Serializer.DeepClone(message);

        /// <summary>An absolute protection, or one given as a distance from the price (direction +1: above, -1: below); null for none.</summary>
        private static double? Protection(bool hasPrice, double price, long relative, double basePrice, int direction) =>
            hasPrice && price > 0 ? price : relative > 0 ? basePrice + direction * relative / RelativeUnits : (double?) null;

        /// <summary>Why a pending order's price is on the wrong side of the market, or null.</summary>
        private static string PendingPriceFault(ProtoOrderType type, bool buy, double price, (double Bid, double Ask) spot)
        {
            if (price <= 0)
                return "The order's price must be above zero";
            var below = type == ProtoOrderType.LIMIT ? buy : !buy;
            var market = buy ? spot.Ask : spot.Bid;
            if (below && price >= market)
                return $"The price must be below the market ({market})";
            if (!below && price <= market)
                return $"The price must be above the market ({market})";
            return null;
        }

        /// <summary>Why a stop loss or take profit is on the wrong side of the price, or null.</summary>
        private static string StopsFault(bool buy, double price, double? stopLoss, double? takeProfit)
        {
            if (stopLoss != null && (buy ? stopLoss >= price : stopLoss <= price))
                return $"The stop loss must be {(buy ? "below" : "above")} {price}";
            if (takeProfit != null && (buy ? takeProfit <= price : takeProfit >= price))
                return $"The take profit must be {(buy ? "above" : "below")} {price}";
            return null;
        }

        private static void SetOrderProtections(ProtoOrder order, bool hasStopLoss, double stopLoss, long relativeStopLoss, bool hasTakeProfit,
            double takeProfit, long relativeTakeProfit)
        {
            order.ResetStopLoss();
            order.ResetTakeProfit();
            order.ResetRelativeStopLoss();
            order.ResetRelativeTakeProfit();
            if (hasStopLoss && stopLoss > 0)
                order.StopLoss = stopLoss;
            else if (relativeStopLoss > 0)
                order.RelativeStopLoss = relativeStopLoss;
            if (hasTakeProfit && takeProfit > 0)
                order.TakeProfit = takeProfit;
            else if (relativeTakeProfit > 0)
                order.RelativeTakeProfit = relativeTakeProfit;
        }

        private static void SetPositionProtections(ProtoPosition position, double? stopLoss, double? takeProfit, bool trailing, ProtoOrderTriggerMethod trigger)
        {
            position.ResetStopLoss();
            position.ResetTakeProfit();
            if (stopLoss != null)
                position.StopLoss = stopLoss.Value;
            if (takeProfit != null)
                position.TakeProfit = takeProfit.Value;
            position.TrailingStopLoss = stopLoss != null && trailing;
            position.StopLossTriggerMethod = trigger;
        }

        /// <summary>The margin of a volume at a price, in cents: its value over the leverage.</summary>
        private static long Margin(TraderAccount account, long volume, double price) =>
            (long) Math.Round(volume / 100.0 * price / Math.Max(account.Leverage, 1) * Math.Pow(10, account.MoneyDigits));

        /// <summary>Equity (balance and open profit) less the margin the positions take, in cents.</summary>
        private long FreeMargin(TraderAccount account, Book book) =>
            account.Balance + book.Positions.Sum(p =>
            {
                var spot = Quote(p.TradeData.SymbolId);
                var buy = p.TradeData.TradeSide == ProtoTradeSide.BUY;
                return (long) Math.Round(((buy ? spot.Bid : spot.Ask) - p.Price) * (buy ? 1 : -1) * p.TradeData.Volume / 100.0 * Math.Pow(10, account.MoneyDigits))
                    - (long) p.UsedMargin;
            });

        /// <summary>Starts the check of pending orders, protections and price alerts against the moving prices (every 200 ms).</summary>
        private void StartMatcher() => _matcher ??= new Timer(_ =>
        {
            lock (_lock)
            {
                foreach (var (account, book) in _books.ToList())
                    Match(account, book);
                CheckPriceAlerts();
            }
        }, null, 200, 200);

        private void Match(TraderAccount account, Book book)
        {
            foreach (var order in book.Orders.ToList())
            {
                if (order.ExpirationTimestamp > 0 && order.ExpirationTimestamp <= Now)
                {
                    book.Orders.Remove(order);
                    order.OrderStatus = ProtoOrderStatus.ORDER_STATUS_EXPIRED;
                    Executed(account, ProtoExecutionType.ORDER_EXPIRED, order, null, null);
                    continue;
                }
                var spot = Quote(order.TradeData.SymbolId);
                var buy = order.TradeData.TradeSide == ProtoTradeSide.BUY;
                var market = buy ? spot.Ask : spot.Bid;
                var limit = order.OrderType == ProtoOrderType.LIMIT;
                var price = limit ? order.LimitPrice : order.StopPrice;
                if (!(limit == buy ? market <= price : market >= price))
                    continue;
                book.Orders.Remove(order);
                var fillPrice = limit ? price : market;
                Fill(account, book, order, fillPrice, null,
                    Protection(order.ShouldSerializeStopLoss(), order.StopLoss, order.RelativeStopLoss, fillPrice, buy ? -1 : 1),
                    Protection(order.ShouldSerializeTakeProfit(), order.TakeProfit, order.RelativeTakeProfit, fillPrice, buy ? 1 : -1));
            }
            foreach (var position in book.Positions.ToList())
            {
                var spot = Quote(position.TradeData.SymbolId);
                var buy = position.TradeData.TradeSide == ProtoTradeSide.BUY;
                var close = buy ? spot.Bid : spot.Ask;
                var stopHit = position.ShouldSerializeStopLoss() && (buy ? close <= position.StopLoss : close >= position.StopLoss);
                var takeHit = position.ShouldSerializeTakeProfit() && (buy ? close >= position.TakeProfit : close <= position.TakeProfit);
                if (stopHit || takeHit)
                    Close(account, book, position, position.TradeData.Volume, close, ProtoOrderType.STOP_LOSS_TAKE_PROFIT);
            }
        }
    }
}
