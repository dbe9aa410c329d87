/*
 * Income sources; 0 is not specified, and the numbers 1 to 8 follow no ranking, with OTHER at 5 in
 * the middle.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidSourceOfIncome
    {
        INCOME_NOT_SPECIFIED = 0,
        INCOME_PARTNER_PARENT_FAMILY = 1,
        INCOME_BENEFITS_BORROWING = 2,
        INCOME_PRIVATE_PENSION = 3,
        INCOME_STATE_PENSION = 4,
        INCOME_OTHER = 5,
        INCOME_SAVINGS_INVESTMENTS = 6,
        INCOME_EMPLOYMENT = 7,
        INCOME_INHERITANCE = 8
    }
}
