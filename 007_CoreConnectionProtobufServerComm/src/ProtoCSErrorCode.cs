/*
 * Defines protobuf-serialized error codes, each named member carrying an explicit integer that is
 * what gets encoded in a message.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// ProtoContract marks the enum for protobuf-net, which encodes a member as its integer value,
    /// so these numbers must stay fixed for peers to decode the same code; renaming a member leaves
    /// the encoding unchanged.
    /// </summary>
    [ProtoContract]
    public enum ProtoCSErrorCode
    {
        /// <summary>
        /// Numbering starts at 1, so default(ProtoCSErrorCode), which is 0, matches no named
        /// member; a check for an unset value should compare against 0.
        /// </summary>
        NOT_ENOUGH_MONEY = 1,
        NOT_ENOUGH_RIGHTS = 2,
        AUTHENTICATION_FAILED = 3,
        POSITION_NOT_FOUND = 4,
        POSITION_LOCKED = 5,
        CHANGE_BALANCE_BAD_AMOUNT = 6,
        NO_QUOTES = 7,
        TRADING_DISABLED = 8,
        TRADING_NOT_ALLOWED = 9,
        TRADING_BAD_VOLUME = 10,
        TRADER_NOT_FOUND = 11,
        TRADER_GROUP_NOT_FOUND = 12,
        RECONCILIATION_IN_PROGRESS = 13,
        ALREADY_LOGGED_IN = 14,
        /// <summary>
        /// No member uses 15, so numbering jumps from 14 to 16 here and Enum.IsDefined returns
        /// false for 15.
        /// </summary>
        TOO_MANY_POSITIONS = 16,
        ORDER_NOT_FOUND = 17,
        TRADING_BAD_STOPS = 18,
        ALREADY_DELETED = 19,
        WRONG_LEVERAGE = 20,
        TRADING_BAD_EXPIRATION_DATE = 21,
        ALREADY_SUBSCRIBED = 22,
        REQUEST_FREQUENCY_EXCEEDED = 23,
        POSITION_NOT_OPEN = 24,
        WRONG_TIME_SEQUENCE = 25,
        FORBID_WITH_TRADING_ENABLED = 26,
        INCORRECT_POSITION_ID = 27,
        TRADER_HAS_POSITIONS = 28,
        UNKNOWN_LIQIDITY_FEED = 29,
        ASSET_CLASS_ALREADY_EXIST = 30,
        ASSET_CLASS_IS_NOT_EMPTY = 31,
        TRADING_BAD_PRICES = 32,
        UNABLE_TO_FORWARD_COMMAND = 33,
        UNKNOWN_SYMBOL = 34,
        INCORRECT_BOUNDARIES = 35,
        SYMBOL_NOT_FOUND = 36,
        DEAL_NOT_FOUND = 37,
        POSITION_CONCURRENT_CHANGE = 38,
        NOT_INTRODUCING_BROKER = 39,
        INTRODUCING_BROKER_CYCLE = 40,
        UNABLE_TO_CANCEL_ORDER = 41,
        UNABLE_TO_AMEND_ORDER = 42,
        UNKNOWN_DEPOSIT_CURRENCY = 43,
        DEPOSIT_CURRENCY_NOT_ALLOWED = 44,
        SHORT_SELLING_NOT_ALLOWED = 45,
        CHANGE_BONUS_BAD_AMOUNT = 46,
        SERVER_IS_UNDER_MAINTENANCE = 47,
        TRADING_BAD_STAKE = 48,
        GUI_SETTINGS_NOT_FOUND = 49,
        PROTECTION_IS_TOO_CLOSE_TO_MARKET = 50,
        ORDER_TYPE_NOT_ALLOWED = 51,
        INVALID_DATA = 52,
        NO_SUCH_LOGIN = 53,
        MAX_EXPOSURE_REACHED = 54,
        PENDING_EXECUTION = 55,
        FORBID_WITH_SUBSCRIPTION_ENABLED = 56,
        NOT_SUBSCRIBED_TO_SPOTS = 57,
        DAILY_EQUITY_NOT_FOUND = 58,
        STRATEGY_NOT_FOUND = 59,
        SYMBOL_NAME_ALREADY_EXIST = 60,
        HIDDEN_HISTORY = 61,
        OPERATION_NOT_ALLOWED = 62,
        CHANNEL_IS_BLOCKED = 63,
        NOT_SUBSCRIBED_TO_DEPTHS = 64,
        SQA_NOT_ACTIVATED = 65,
        SQA_ALREADY_ACTIVATED = 66,
        CONNECTIONS_LIMIT_EXCEEDED = 67,
        WORSE_GSL_NOT_ALLOWED = 68,
        SYMBOL_HAS_HOLIDAY = 69,
        /// <summary>
        /// RESERVED_3 through RESERVED_5 hold 70 to 72, the highest values, so a code appended
        /// after them would start at 73 to avoid reusing a number.
        /// </summary>
        RESERVED_3 = 70,
        RESERVED_4 = 71,
        RESERVED_5 = 72,
    }
}
