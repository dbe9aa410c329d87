using System;
using Core.Container.Attributes;

namespace Common.Domain.Partner
{
    /// <summary>
    /// The introducing broker's parameters of this app's referral links (the partner's nickname and
    /// id), kept for the app's run; a change of the partner id is announced.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICTraderIBParametersStorage))]
    public sealed class CTraderIBParametersStorage : ICTraderIBParametersStorage
    {
        private string _nickname;
        private string _partnerId;

        public event Action PartnerIdChanged;

        public void SetNicknameParameter(string nickname) => _nickname = nickname;

        public void SetPartnerIdParameter(string partnerId)
        {
            if (_partnerId == partnerId)
                return;
            _partnerId = partnerId;
            PartnerIdChanged?.Invoke();
        }

        public string GetPartnerIdParameter() => _partnerId;
    }
}
