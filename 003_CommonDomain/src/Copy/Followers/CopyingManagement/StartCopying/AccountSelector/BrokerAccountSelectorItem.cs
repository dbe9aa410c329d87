/*
 * Defines small immutable holders. Two account-selector items each wrap a trader account given to
 * the constructor, and Plant pairs a plant id with its status. Nothing here checks its input, so a
 * null account or id is stored as given.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.PlantStatuses;


namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class BrokerAccountSelectorItem : IAccountSelectorItem
    {
        public BrokerAccountSelectorItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }

    public sealed class ParentAccountItem : IAccountSelectorItem
    {
        public ParentAccountItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }

    public sealed class Plant
    {
        public Plant(string plantId, PlantStatus plantStatus)
        {
            PlantId     = plantId;
            PlantStatus = plantStatus;
        }

        public PlantStatus PlantStatus { get; }
        public string PlantId { get; }
    }
}
