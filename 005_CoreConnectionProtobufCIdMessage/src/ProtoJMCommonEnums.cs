/*
 * Declares the enums that connection messages use for identity signup and status, trader account
 * status, balance operation kinds, error codes, feedback, mirroring roles, manager permissions and
 * order types. Each enum carries [ProtoContract], so protobuf-net maps it by the integer given to
 * each member, and those integers are what goes on the wire. Renumbering a member, or reusing a
 * number for another meaning, changes how peers read the same value, while renaming a member keeps
 * its number. Most of these enums start at 1 and have no zero member, so default(T) for them is
 * not a named value.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Starts at 1 with no zero member, so an uninitialised field of this type holds 0, which
    /// matches no signup type.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHCtidSignupType
    {
        /// <summary>
        /// via username+password
        /// </summary>
        SIGNUP_REGULAR = 1,
        /// <summary>
        /// via https://developers.facebook.com
        /// </summary>
        SIGNUP_FACEBOOK = 2,
        /// <summary>
        /// via https://developers.google.com
        /// </summary>
        SIGNUP_GOOGLE = 3,
        /// <summary>
        /// via https://vk.com/dev
        /// </summary>
        SIGNUP_VKONTAKTE = 4,
        /// <summary>
        /// via http://www.odnoklassniki.ru/dk?st.cmd=staticHelpPage&st.p=developer%20+%20platform.en
        /// </summary>
        SIGNUP_ODNOKLASSNIKI = 5
    }
    
    /// <summary>
    /// Holds two states, numbered 1 and 2; a value of 0 is not one of them.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHCtidStatus
    {
        CTID_NEW = 1,
        CTID_ACTIVE = 2,
    }

    /// <summary>
    /// Numbers run from 1 to 3 with no gaps, so a new status would take 4 to keep existing values
    /// unchanged.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHCtidTraderAccountStatus
    {
        CTID_TRADER_ACCOUNT_STATUS_DELETED = 1,
        CTID_TRADER_ACCOUNT_STATUS_ACTIVE = 2,
        CTID_TRADER_ACCOUNT_STATUS_INACTIVE = 3
    }

    /// <summary>
    /// Balance operation kinds: the first eighteen carry no prefix and the later ones carry
    /// BALANCE_, but all share one number sequence from 1 to 41. Deposit and withdraw forms of one
    /// operation are not always adjacent or paired, so code cannot derive one from the other by
    /// adding or subtracting 1.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHDepositWithdrawType
    {
        DEPOSIT = 1,
        WITHDRAW = 2,
        DEPOSIT_STRATEGY_COMMISSION_INNER = 3,
        WITHDRAW_STRATEGY_COMMISSION_INNER = 4,
        DEPOSIT_IB_COMMISSIONS = 5,
        WITHDRAW_IB_SHARED_PERCENTAGE = 6,
        DEPOSIT_IB_SHARED_PERCENTAGE_FROM_SUB_IB = 7,
        DEPOSIT_IB_SHARED_PERCENTAGE_FROM_BROKER = 8,
        DEPOSIT_REBATE = 9,
        WITHDRAW_REBATE = 10,
        DEPOSIT_STRATEGY_COMMISSION_OUTER = 11,
        WITHDRAW_STRATEGY_COMMISSION_OUTER = 12,
        WITHDRAW_BONUS_COMPENSATION = 13,
        WITHDRAW_IB_SHARED_PERCENTAGE_TO_BROKER = 14,
        DEPOSIT_DIVIDENDS = 15,
        WITHDRAW_DIVIDENDS = 16,
        WITHDRAW_GSL_CHARGE = 17,
        WITHDRAW_ROLLOVER = 18,
        BALANCE_DEPOSIT_NONWITHDRAWABLE_BONUS = 19,
        BALANCE_WITHDRAW_NONWITHDRAWABLE_BONUS = 20,
        BALANCE_DEPOSIT_SWAP = 21,
        BALANCE_WITHDRAW_SWAP = 22,
        BALANCE_WITHDRAW_INVESTMENT_TO_STRATEGY = 23,
        BALANCE_DEPOSIT_FROM_INVESTOR = 24,
        BALANCE_DEPOSIT_RETURNED_INVESTMENT = 25,
        BALANCE_WITHDRAW_BY_INVESTOR = 26,
        BALANCE_DEPOSIT_MANAGEMENT_FEE = 27,
        BALANCE_WITHDRAW_MANAGEMENT_FEE = 28,
        BALANCE_DEPOSIT_PERFORMANCE_FEE = 29,
        BALANCE_WITHDRAW_FOR_SUBACCOUNT = 30,
        BALANCE_DEPOSIT_TO_SUBACCOUNT = 31,
        BALANCE_WITHDRAW_FROM_SUBACCOUNT = 32,
        BALANCE_DEPOSIT_FROM_SUBACCOUNT = 33,
        BALANCE_WITHDRAW_COPY_FEE = 34,
        BALANCE_WITHDRAW_INACTIVITY_FEE = 35,
        BALANCE_DEPOSIT_TRANSFER = 36,
        BALANCE_WITHDRAW_TRANSFER = 37,

        BALANCE_DEPOSIT_CONVERTED_BONUS = 38,
        BALANCE_DEPOSIT_NEGATIVE_BALANCE_PROTECTION = 39,
        /// <summary>
        /// Named members hold 40 and 41, so a new operation kind must take a number above 41 to
        /// avoid clashing with them.
        /// </summary>
        BALANCE_RESERVED_1 = 40,
        BALANCE_RESERVED_2 = 41,
    }

    /// <summary>
    /// Error numbers are grouped in ranges with gaps between them, for example 29 to 40, 69 to 80,
    /// 90 to 105, 128 to 135 and 203 to 500. A new code placed in a gap must not repeat a number
    /// already used here.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHErrorCode
    {
        /// <summary>
        /// Can't authenticate the client
        /// </summary>
        CH_CLIENT_AUTH_FAILURE = 1,
        /// <summary>
        /// Client must be authenticatated before sending this request
        /// </summary>
        CH_CLIENT_NOT_AUTHENTICATED = 2,
        /// <summary>
        /// Client already authenticated
        /// </summary>
        CH_CLIENT_ALREADY_AUTHENTICATED = 3,
        CH_PASSWORD_INVALID = 4,
        CH_PASSWORD_INCORRECT = 5,
        CH_CONFIRMATION_CODE_INVALID = 6,
        CH_CONFIRMATION_CODE_EXPIRED = 7,
        CH_INSUFFICIENT_PERMISSIONS = 8,
        CH_ACCESS_TOKEN_INVALID = 9,
        CH_CURSOR_INVALID = 10,
        CH_SYMBOL_NOT_FOUND = 11,
        CH_MISSING_CONTENT_TYPE = 12,
        CH_EXTERNAL_STORAGE_FAILURE = 13,
        CH_PLANT_INVALID = 14,
        CH_AUTH_TOKEN_EXPIRED = 15,
        CH_DEPOSIT_CURRENCY_INVALID = 16,
        CH_SYMBOL_NOT_SUPPORTED = 17,
        CH_DEAL_NOT_FOUND = 18,
        CH_EMAIL_BLACK_LISTED = 19,
        CH_EMAIL_INVALID = 20,
        CH_EMAIL_ALREADY_EXISTS = 21,
        CH_NICKNAME_INVALID = 22,
        CH_NICKNAME_ALREADY_EXISTS = 23,
        CH_CTID_AUTH_FAILURE = 24,
        CH_CTID_NOT_FOUND = 25,
        CH_CTID_NOT_CONFIRMED = 26,
        CH_CTID_ALREADY_CONFIRMED = 27,
        CH_MALFORMED_IP_ADDRESS = 28,
        CH_BROKER_NOT_FOUND = 29,
        CH_TRADER_ACCOUNT_AUTH_FAILURE = 40,
        CH_TRADER_ACCOUNT_NOT_FOUND = 41,
        CH_TRADER_ACCOUNT_ALREADY_LINKED = 42,
        CH_TRADER_ACCOUNT_CANNOT_BE_LINKED = 43,
        CH_TRADER_ACCOUNT_AUTH_UNKNOWN = 44,
        CH_TRADER_DEMO_ACCOUNT_NOT_ALLOWED = 45,
        CH_TRADER_NETTED_ACCOUNT_NOT_ALLOWED = 46,
        CH_TRADER_ACCOUNT_NOT_LINKED = 47,
        CH_CTID_TRADER_ACCOUNT_NOT_FOUND = 50,
        CH_CTID_TRADER_ACCOUNT_IS_STRATEGY_PROVIDER = 51,
        CH_CTID_TRADER_ACCOUNT_IS_FOLLOWING = 52,
        CH_CTID_TRADER_ACCOUNT_HAS_MIRRORED_TRADES = 53,
        CH_CTID_TRADER_ACCOUNT_ALREADY_EXISTS = 54,
        CH_CTID_TRADER_ACCOUNT_UPDATE_ERROR = 55,
        CH_STRATEGY_PROVIDER_ALREADY_EXISTS = 60,
        CH_STRATEGY_PROVIDER_NOT_FOUND = 61,
        CH_STRATEGY_PROVIDER_CANNOT_FOLLOW = 62,
        CH_COMMISSION_OUT_OF_BOUNDS = 64,
        CH_TRADING_STYLE_INVALID = 65,
        CH_STRATEGY_PROVIDER_CREATION_NOT_ALLOWED = 66,
        CH_STRATEGY_PROVIDER_HAS_MIRRORED_TRADES = 67,
        CH_STRATEGY_PROVIDER_DELETED = 68,
        CH_COMMISSION_NOT_ALLOWED = 69,
        /// <summary>
        /// JM_-prefixed codes share this one number sequence with the CH_ codes, so a number
        /// identifies a single error whichever prefix it carries.
        /// </summary>
        JM_STRATEGY_ALREADY_FAVORITE = 70,
        JM_STRATEGY_IS_NOT_FAVORITE = 71,
        CH_ALREADY_FOLLOWING = 80,
        CH_FOLLOWING_ALREADY_STOPPED = 81,
        CH_FOLLOWING_ALREADY_STARTED = 82,
        CH_FOLLOWER_CANNOT_BE_STRATEGY_PROVIDER = 83,
        CH_FOLLOWER_NOT_FOUND = 84,
        CH_VOLUME_FACTOR_INVALID = 85,
        CH_CANNOT_FOLLOW_DEMO_STRATEGY_PROVIDER = 86,
        CH_FOLLOWER_HAS_MIRRORED_TRADES = 87,
        CH_FOLLOWING_NOT_ALLOWED = 88,
        CH_MAX_FOLLOWERS_PER_STRATEGY_REACHED = 89,
        CH_MIRRORING_IS_DISABLED = 90,
        CH_RECIPIENT_ALREADY_SUBSCRIBED = 105,
        CH_RECIPIENT_SUBSCRIPTION_NOT_FOUND = 110,
        CH_PRICE_ALERT_INVALID = 111,
        CH_TRADE_SIGNAL_NOT_FOUND = 120,
        CH_TRADE_SIGNAL_EXPIRED = 121,
        CH_TRADE_SIGNAL_ALREADY_MIRRORED = 122,
        CH_MIRROR_TRADE_DECLINED = 123,
        CH_MIRROR_TRADE_BAD_VOLUME = 124,
        CH_TRADER_TRANSACTION_NOT_FOUND = 125,
        CH_TRADER_TRANSACTION_ILLEGAL_STATUS = 126,
        CH_MIRROR_TRADE_MAX_RETRY_COUNT_REACHED = 127,
        CH_RATE_NOT_FOUND = 128,
        JM_OPERATION_NOT_ALLOWED = 135,
        CH_SERVER_NOT_REACHABLE = 200,
        /// <summary>
        /// CopyErrorCodes.NotEnoughMoney takes this member's name through nameof, so renaming it
        /// also changes that string constant.
        /// </summary>
        JM_NOT_ENOUGH_MONEY = 201,
        JM_INVITE_LINK_NOT_FOUND = 202,
        JM_LOG_RECORD_NOT_FOUND = 203,
        CH_ACCOUNT_IS_ALREADY_SUBSCRIBED = 500,
        CH_ACCOUNT_IS_NOT_SUBSCRIBED = 501,
        CH_BAD_VOLUME = 502,
        CH_INCORRECT_PRICE = 503,
        CH_SUBSCRIPTION_LIMIT_PER_SESSION_EXCEEDED = 504,
        CH_INVALID_ORDER_TYPE = 520,
        CH_SUBSCRIPTION_NOT_FOUND = 521,
        CH_ALREADY_SUBSCRIBED_FOR_SPOT = 522,
        CH_OA_CLIENT_NOT_FOUND = 523,
        CH_OA_CLIENT_ALREADY_EXISTS = 524,
        CH_OA_TOO_MANY_REQUESTS = 525,
        CH_OA_KEY_CONSTRAINT_VIOLATION = 526
    }

    [ProtoContract]
    public enum ProtoCHFeedbackType
    {
        POSITIVE_FEEDBACK = 1,
        NEGATIVE_FEEDBACK = 2
    }

    /// <summary>
    /// Unlike the other enums here this one starts at 0, so FOLLOWER is the value an unset field of
    /// this type reads as.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHManagerMirroringAccountType
    {
        FOLLOWER = 0,
        PROVIDER = 1
    }

    [ProtoContract]
    public enum ProtoCHManagerPermission
    {
        /// <summary>
        /// Has a single member numbered 1; 0 is not a named permission.
        /// </summary>
        MIRRORING = 1
    }

    /// <summary>
    /// Six order kinds numbered 1 to 6 with no gaps.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHOrderType
    {
        MARKET = 1,
        LIMIT = 2,
        STOP = 3,
        STOP_LOSS_TAKE_PROFIT = 4,
        MARKET_RANGE = 5,
        STOP_LIMIT = 6
    }
}
