/*
 * Trader account link actions; value 4 is marked obsolete, so using it warns at compile time, yet
 * it still serializes as 4.
 */
using System;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTraderAccountUpdateAction
    {
        LINK_TRADER_ACCOUNT = 1,
        UNLINK_TRADER_ACCOUNT = 2,
        UPDATE_TRADER_ACCOUNT = 3,
        [System.Obsolete]
        ACCESS_RIGHTS_CHANGED = 4
    }
}
