// Stand-in for the hub's partner (introducing broker) program, part of the hub stand-in (see HubServer.cs). The partners come
// from a small file (--partners <file>: a line "<e-mail>" makes that user a partner, a line "<e-mail> <partner e-mail>" makes the
// user the partner's referral, a line "deal <e-mail> <symbol id> <volume> <commission>" a deal of that user's first account with the
// commission it paid, in whole units); a sign-up that names its inviter (the custom user parameter "partnerId" holding the partner's
// user id) becomes that partner's referral too. The referral list is answered for a partner only. On the trading connection a
// partner's account lists its introduced traders (the referrals' accounts at the same broker) and sets their rebates; a trader
// who is not a partner asks to become one (the request is kept for the broker).
using System;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>The sign-up's custom user parameter that names the inviting partner (chosen here and in the app alike).</summary>
        public const string PartnerIdParameter = "partnerId";

        public sealed partial class User
        {
            public bool IsPartner, PartnerRequested;
            public User Inviter;
            public DateTime Referred;
        }

        /// <summary>Reads the partners file (see the top of this file); the users must exist already.</summary>
        public void LoadPartners(string path)
        {
            lock (_lock)
                foreach (var words in System.IO.File.ReadAllLines(path).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0))
                {
                    if (words[0] == "deal" && words.Length == 5)
                    {
                        var account = FindUser(words[1])?.Accounts.FirstOrDefault() ?? throw new ArgumentException($"No account of {words[1]}");
                        account.Deals.Add(new PartnerDealRecord(_partnerDeals++, long.Parse(words[2]), decimal.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture),
                            decimal.Parse(words[4], System.Globalization.CultureInfo.InvariantCulture), DateTime.UtcNow));
                        continue;
                    }

                    var user = FindUser(words[0]) ?? throw new ArgumentException($"No user {words[0]}");
                    if (words.Length == 1)
                        user.IsPartner = true;
                    else
                        Refer(user, FindUser(words[1]) ?? throw new ArgumentException($"No user {words[1]}"));
                }
        }

        private User FindUser(string email) => _users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));

        private static void Refer(User user, User partner)
        {
            partner.IsPartner = true;
            user.Inviter = partner;
            user.Referred = DateTime.UtcNow;
        }

        /// <summary>A sign-up that names a partner by its user id becomes the partner's referral.</summary>
        private User Referred(User user, ProtoCHCreateCtidReq signUp)
        {
            var partnerId = signUp.CustomUserParams.FirstOrDefault(p => p.Key == PartnerIdParameter)?.Value;
            var partner = _users.FirstOrDefault(u => u.IsPartner && u.Id.ToString() == partnerId);
            if (partner != null)
            {
                Refer(user, partner);
                Console.WriteLine($"referral: {user.Email} signed up invited by {partner.Email}");
            }
            return user;
        }

        private IHasPayloadType Handle(Session session, ProtoCHGetIbCtidReferralListReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (!session.User.IsPartner)
                return Error("CH_ACCESS_DENIED", "The user is not a partner");
            var response = new ProtoCHGetIbCtidReferralListRes();
            var from = DateTimeOffset.FromUnixTimeMilliseconds(request.FromTimestamp).UtcDateTime;
            var to = DateTimeOffset.FromUnixTimeMilliseconds(request.ToTimestamp).UtcDateTime;
            response.Referral.AddRange(_users.Where(u => u.Inviter == session.User && u.Referred >= from && u.Referred <= to).Select(u => new ProtoCHIbCtidReferral
            {
                UserId = u.Id,
                Nickname = u.Email.Split('@')[0],
                UtcReferralTimestamp = new DateTimeOffset(u.Referred).ToUnixTimeMilliseconds(),
                UtcLastActivityTimestamp = new DateTimeOffset(u.Referred).ToUnixTimeMilliseconds()
            }));
            return response;
        }

        public sealed partial class TraderAccount
        {
            public int RebateRate;
            public readonly System.Collections.Generic.List<PartnerDealRecord> Deals = new System.Collections.Generic.List<PartnerDealRecord>();
        }

        /// <summary>A referral's deal: the volume and the commission it paid, in whole units.</summary>
        public sealed record PartnerDealRecord(long Id, long SymbolId, decimal Volume, decimal Commission, DateTime Time);

        private long _partnerDeals = 1;

        private System.Collections.Generic.IEnumerable<TraderAccount> Introduced(TraderAccount partner) =>
            _accounts.Where(a => a.Owner.Inviter == partner.Owner && a.BrokerName == partner.BrokerName);

        private IHasPayloadType Handle(Session session, ProtoIntroducedTraderListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var response = new ProtoIntroducedTraderListRes { HasMore = false };
            var from = DateTimeOffset.FromUnixTimeMilliseconds(request.FromTime).UtcDateTime;
            var to = DateTimeOffset.FromUnixTimeMilliseconds(request.ToTime).UtcDateTime;
            response.Traders.AddRange(Introduced(session.Account).Where(a => a.Registered >= from && a.Registered <= to).Select(a => new ProtoIntroducedTrader
            {
                Login = a.Login, TraderId = a.TraderId, CreationDate = new DateTimeOffset(a.Registered).ToUnixTimeMilliseconds(), Balance = a.Balance,
                DepositCurrency = a.Currency, MoneyDigits = (uint) a.MoneyDigits, RebateRate = a.RebateRate, IntroducingBroker = a.Owner.IsPartner
            }));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoUpdateRebateRateReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var trader = Introduced(session.Account).FirstOrDefault(a => a.TraderId == request.TraderId);
            if (trader == null)
                return Error(nameof(ProtoCSErrorCode.TRADER_NOT_FOUND), "Not a trader that this account introduced");
            if (request.RebateRate < 0 || request.RebateRate > 100)
                return Error(nameof(ProtoCSErrorCode.NOT_ENOUGH_RIGHTS), "The rebate is a percentage");
            trader.RebateRate = request.RebateRate;
            return new ProtoUpdateRebateRateRes();
        }

        private IHasPayloadType Handle(Session session, ProtoTraderRequestIbBecomingReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var user = session.Account.Owner;
            if (user.IsPartner || user.PartnerRequested)
                return Error(nameof(ProtoCSErrorCode.NOT_ENOUGH_RIGHTS), user.IsPartner ? "The trader is a partner already" : "The request was sent already");
            user.PartnerRequested = true;
            return new ProtoTraderRequestIbBecomingRes();
        }

        /// <summary>The deals of the account's referrals in the range; the partner earns the commission, less the trader's rebate (its percentage).</summary>
        private IHasPayloadType Handle(Session session, ProtoIntroducingBrokerDealListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var from = DateTimeOffset.FromUnixTimeMilliseconds(request.FromTimestamp).UtcDateTime;
            var to = DateTimeOffset.FromUnixTimeMilliseconds(request.ToTimestamp).UtcDateTime;
            var response = new ProtoIntroducingBrokerDealListRes { HasMore = false };
            foreach (var trader in Introduced(session.Account))
                response.Deal.AddRange(trader.Deals.Where(d => d.Time >= from && d.Time <= to).Select(d => new ProtoIntroducingBrokerDeal
                {
                    DealId = d.Id, Login = trader.Login, SymbolId = d.SymbolId, FilledVolume = (long) (d.Volume * 100), MoneyDigits = 2,
                    ExecutionTimestamp = new DateTimeOffset(d.Time).ToUnixTimeMilliseconds(), IntroducingBrokerCommission = (long) (d.Commission * 100),
                    Rebate = -(long) (d.Commission * trader.RebateRate)
                }));
            return response;
        }
    }
}
