/*
 * Nine app kinds numbered from Trade as 0 to Bond as 8, with Unknown at 5.
 */
namespace Common.Domain.Services.App
{
    public enum AppKind
    {
        Trade,
        Copy,
        Chat,
        Blotter,
        FundsManagement,
        Unknown,
        Self,
        BrokerManagerArea,
        Bond,
    }
}
