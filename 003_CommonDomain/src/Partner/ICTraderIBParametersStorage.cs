/*
 * Stores the nickname and partner id parameters. Only the partner id can be read back, and only
 * the partner id has a change event.
 */
using System;

namespace Common.Domain.Partner
{
    public interface ICTraderIBParametersStorage
    {
        void SetNicknameParameter(string nickname);

        void SetPartnerIdParameter(string partnerId);

        event Action PartnerIdChanged;

        string GetPartnerIdParameter();
    }
}
