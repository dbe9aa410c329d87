/*
 * Defines the protobuf-net message contracts for an order status request, an order error event, a
 * trailing stop change event, manager authentication, and trader and manager password change and
 * check exchanges. Every class puts its payload type in field 1 as a nullable backing field whose
 * getter falls back to the class's own enum constant. Optional members follow the
 * ShouldSerialize/Reset convention, so a never-set value can be told apart from one set to zero or
 * empty. Members marked IsRequired are plain auto-properties. Each class exposes its payload type
 * as a uint through IHasPayloadType and writes a chosen subset of fields to an IProtoLogBuilder;
 * password hashes are never among them.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    #region Manager
    /// <summary>
    /// Request carrying one optional client order identifier in field 2 besides the payload type.
    /// </summary>
    [ProtoContract]
    public class ProtoOrderStatusReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds unknown fields kept by protobuf-net during deserialization;
        /// Extensible.GetExtensionObject creates it lazily only when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means the payload type was never set or was reset, which is what
        /// ShouldSerializePayloadType reports.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        private string __pbn__ClientOrderId;

        
        /// <summary>
        /// Explicit IExtensible implementation that lets protobuf-net reach the extension storage
        /// without exposing it on the public surface.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// If the value is never assigned, the getter still returns PROTO_ORDER_STATUS_REQ but
        /// field 1 is not written; assigning that same constant makes the backing non-null, so it
        /// is then written.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ORDER_STATUS_REQ)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_STATUS_REQ; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }

        /// <summary>
        /// protobuf-net calls ShouldSerialize&lt;Member&gt; by naming convention to decide whether
        /// to emit the member.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }

        /// <summary>
        /// Assigning an empty nullable returns the member to the unset state, so the getter falls
        /// back to the default again.
        /// </summary>
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        /// <summary>
        /// The getter turns an unset value into "", so callers never see null; assigning null
        /// through the setter has the same effect as ResetClientOrderId.
        /// </summary>
        [ProtoMember(2, Name = "clientOrderId")]
        [DefaultValue("")]
        public string ClientOrderId { get => this.__pbn__ClientOrderId ?? ""; set => this.__pbn__ClientOrderId = value; }

        public bool ShouldSerializeClientOrderId()
        {
            return this.__pbn__ClientOrderId != null;
        }

        public void ResetClientOrderId() => this.__pbn__ClientOrderId = (string)null;

        /// <summary>
        /// The flag passed with the value lets the builder tell an unset identifier from an
        /// explicitly empty one, since both read back as "".
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(ClientOrderId, ShouldSerializeClientOrderId(), nameof(ClientOrderId));
        }

        /// <summary>
        /// Casts the enum to its underlying numeric code so code that only knows IHasPayloadType
        /// can dispatch on the message kind.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Error event that also implements IErrorResponse; only ErrorCode is required, and the
    /// identifiers and description are optional.
    /// </summary>
    [ProtoContract]
    public class ProtoOrderErrorEvent : IExtensible, ILoggableProtoObject, IHasPayloadType, IErrorResponse
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Nullable backings for the three identifiers let an explicit 0 be sent and logged,
        /// whereas an unset one reads as 0 but is skipped.
        /// </summary>
        private long? __pbn__OrderId;
        private long? __pbn__TraderId;
        private long? __pbn__PositionId;
        private string __pbn__Description;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ORDER_ERROR_EVENT)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_ERROR_EVENT; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        /// <summary>
        /// Required string with no fallback; the auto-property starts as null until the sender
        /// assigns it.
        /// </summary>
        [ProtoMember(2, Name = "errorCode", IsRequired = true)]
        public string ErrorCode { get; set; }
        
        /// <summary>
        /// Field numbers in this class run 1, 2, 3, 5, 6, 7; no member uses 4.
        /// </summary>
        [ProtoMember(3, Name = "orderId")]
        public long OrderId {
            get
            {
                // Unset reads as 0L, so checking OrderId == 0 cannot tell a missing id from a real
                // zero; use ShouldSerializeOrderId for that.
                return this.__pbn__OrderId ?? 0L;
            }
            set
            {
                // Example: OrderId = 0 stores 0 in the backing, so ShouldSerializeOrderId returns
                // true and a 0 is written on the wire.
                this.__pbn__OrderId = new long?(value);
            }
        }

        public bool ShouldSerializeOrderId()
        {
            return this.__pbn__OrderId != null;
        }
        
        /// <summary>
        /// After this, the getter returns 0 again and field 3 is omitted on serialization.
        /// </summary>
        public void ResetOrderId()
        {
            this.__pbn__OrderId = new long?();
        }
        
        [ProtoMember(5, Name = "traderId")]
        public long TraderId {
            get
            {
                return this.__pbn__TraderId ?? 0L;
            }
            set
            {
                this.__pbn__TraderId = new long?(value);
            }
        }

        public bool ShouldSerializeTraderId()
        {
            return this.__pbn__TraderId != null;
        }
        
        public void ResetTraderId()
        {
            this.__pbn__TraderId = new long?();
        }
        
        [ProtoMember(6, Name = "positionId")]
        public long PositionId {
            get
            {
                return this.__pbn__PositionId ?? 0L;
            }
            set
            {
                this.__pbn__PositionId = new long?(value);
            }
        }

        public bool ShouldSerializePositionId()
        {
            return this.__pbn__PositionId != null;
        }
        
        public void ResetPositionId()
        {
            this.__pbn__PositionId = new long?();
        }
        
        /// <summary>
        /// Same pattern as ClientOrderId in the status request: unset reads as "", and null
        /// assigned through the setter clears it.
        /// </summary>
        [ProtoMember(7, Name = "description")]
        [DefaultValue("")]
        public string Description { get => this.__pbn__Description ?? ""; set => this.__pbn__Description = value; }

        public bool ShouldSerializeDescription()
        {
            return this.__pbn__Description != null;
        }

        public void ResetDescription() => this.__pbn__Description = (string)null;

        /// <summary>
        /// ErrorCode goes through the overload without a presence flag because it is required;
        /// every optional member passes its ShouldSerialize result.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(ErrorCode, nameof(ErrorCode))
                .Property(OrderId, ShouldSerializeOrderId(), nameof(OrderId))
                .Property(PositionId, ShouldSerializePositionId(), nameof(PositionId))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
        }

        /// <summary>
        /// Reports PROTO_ORDER_ERROR_EVENT as a uint unless PayloadType was set to another value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Event for a trailing stop price change, also typed as IProtoPositionChangedEvent; all four
    /// data fields are required, so none has a presence flag.
    /// </summary>
    [ProtoContract]
    public class ProtoTrailingSLChangedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoPositionChangedEvent
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRAILING_SL_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRAILING_SL_CHANGED_EVENT; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        /// <summary>
        /// PositionId and OrderId default to 0 until assigned, because required auto-properties
        /// have no nullable backing.
        /// </summary>
        [ProtoMember(2, Name = "positionId", IsRequired = true)]
        public long PositionId { get; set; }
        
        [ProtoMember(3, Name = "orderId", IsRequired = true)]
        public long OrderId { get; set; }
        
        /// <summary>
        /// The stop price is a double, so the value carries the usual binary floating-point
        /// rounding.
        /// </summary>
        [ProtoMember(4, Name = "stopPrice", IsRequired = true)]
        public double StopPrice { get; set; }
        
        /// <summary>
        /// Kept as a raw long; no conversion to a date type happens in this class.
        /// </summary>
        [ProtoMember(5, Name = "utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }
        
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs all four data fields but not the payload type.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(OrderId, nameof(OrderId))
                .Property(PositionId, nameof(PositionId))
                .Property(StopPrice, nameof(StopPrice))
                .Property(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp));
        }
    }
    /// <summary>
    /// Authentication request of a manager; all four data fields are required.
    /// </summary>
    [ProtoContract]
    public class ProtoManagerAuthReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_AUTH_REQ)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_AUTH_REQ; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }
        
        [ProtoMember(3, Name = "environmentName", IsRequired = true)]
        public string EnvironmentName { get; set; }
        
        [ProtoMember(4, Name = "login", IsRequired = true)]
        public long Login { get; set; }
        
        /// <summary>
        /// Sent to the server but left out of Log below, so it never reaches the log output.
        /// </summary>
        [ProtoMember(5, Name = "passwordHash", IsRequired = true)]
        public string PasswordHash { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Only Login, EnvironmentName and PlantId are logged; PasswordHash is left out on purpose
        /// of the field list.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Login, nameof(Login))
                .Property(EnvironmentName, nameof(EnvironmentName))
                .Property(PlantId, nameof(PlantId));
        }
    }
    /// <summary>
    /// Authentication reply holding two repeated fields and the payload type.
    /// </summary>
    [ProtoContract]
    public class ProtoManagerAuthRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Same lazy extension storage as the other contracts, written as an expression body.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_AUTH_RES)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_AUTH_RES; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }

        /// <summary>
        /// Expression-bodied versions of the same presence check and reset used by the other
        /// classes.
        /// </summary>
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

        public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();
        
        /// <summary>
        /// Get-only and created empty, so callers fill it with Add rather than replacing it;
        /// protobuf-net adds deserialized items to this existing list.
        /// </summary>
        [ProtoMember(2, Name = "permission")]
        public List<ProtoManagerPermission> Permission { get; } = new List<ProtoManagerPermission>();
        
        /// <summary>
        /// An empty list writes no entries, since a repeated field with zero items has nothing to
        /// emit.
        /// </summary>
        [ProtoMember(3, Name = "disabledBrokerName")]
        public List<string> DisabledBrokerName { get; } = new List<string>();
        
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Permission items go through ListProperty with the option named
        /// InsertPropertyCountBefore, while the broker names use the plain Property overload for a
        /// list.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(Permission, nameof(Permission), ListPropertyOptions.InsertPropertyCountBefore)
                .Property(DisabledBrokerName, nameof(DisabledBrokerName));
        }
    }
    /// <summary>
    /// Request to change a trader's password; TraderId and PasswordHash are both required.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeTraderPasswordReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_TRADER_PASSWORD_REQ)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_TRADER_PASSWORD_REQ; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }
        
        [ProtoMember(3, Name = "passwordHash", IsRequired = true)]
        public string PasswordHash { get; set; }

        /// <summary>
        /// Logs TraderId only, leaving out PasswordHash.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(TraderId, nameof(TraderId));
        }
        
        /// <summary>
        /// Reports PROTO_CHANGE_TRADER_PASSWORD_REQ as a uint unless PayloadType was set to another
        /// value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Reply to the trader password change, echoing the required TraderId.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeTraderPasswordRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_TRADER_PASSWORD_RES)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_TRADER_PASSWORD_RES; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        /// <summary>
        /// Only TraderId is logged; the payload type is not.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderId, nameof(TraderId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Check of a trader's password in which TraderId and Login are both optional and only
    /// PasswordHash is required.
    /// </summary>
    [ProtoContract]
    public class ProtoCheckTraderPasswordReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Separate nullable backings let a sender fill either identifier, both, or neither, and
        /// each presence is reported on its own.
        /// </summary>
        private long? __pbn__TraderId;
        private long? __pbn__Login;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHECK_TRADER_PASSWORD_REQ)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHECK_TRADER_PASSWORD_REQ; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "traderId")]
        public long TraderId {
            get
            {
                return this.__pbn__TraderId ?? 0L;
            }
            set
            {
                this.__pbn__TraderId = new long?(value);
            }
        }

        public bool ShouldSerializeTraderId()
        {
            return this.__pbn__TraderId != null;
        }
        
        public void ResetTraderId()
        {
            this.__pbn__TraderId = new long?();
        }
        
        /// <summary>
        /// Required field 3 sits between the optional fields 2 and 4, so field numbers do not
        /// follow optionality.
        /// </summary>
        [ProtoMember(3, Name = "passwordHash", IsRequired = true)]
        public string PasswordHash { get; set; }
        
        /// <summary>
        /// Unset reads as 0L; use ShouldSerializeLogin to learn whether a login was actually
        /// supplied.
        /// </summary>
        [ProtoMember(4, Name = "login")]
        public long Login {
            get
            {
                return this.__pbn__Login ?? 0L;
            }
            set
            {
                this.__pbn__Login = new long?(value);
            }
        }

        public bool ShouldSerializeLogin()
        {
            return this.__pbn__Login != null;
        }
        
        public void ResetLogin()
        {
            this.__pbn__Login = new long?();
        }

        /// <summary>
        /// Both identifiers are logged with their presence flags; PasswordHash is never logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Login, ShouldSerializeLogin(), nameof(Login))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Reply to the trader password check, carrying the required TraderId.
    /// </summary>
    [ProtoContract]
    public class ProtoCheckTraderPasswordRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHECK_TRADER_PASSWORD_RES)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHECK_TRADER_PASSWORD_RES; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        /// <summary>
        /// Logs the identifier only; nothing else in the reply is logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(TraderId, nameof(TraderId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Request to change a manager's password; ManagerId and PasswordHash are both required.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeManagerPasswordReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_MANAGER_PASSWORD_REQ)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_MANAGER_PASSWORD_REQ; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "managerId", IsRequired = true)]
        public long ManagerId { get; set; }
        
        [ProtoMember(3, Name = "passwordHash", IsRequired = true)]
        public string PasswordHash { get; set; }

        /// <summary>
        /// Logs ManagerId only; PasswordHash is left out.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ManagerId, nameof(ManagerId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Reply to the manager password change, echoing the required ManagerId.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeManagerPasswordRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_MANAGER_PASSWORD_RES)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_MANAGER_PASSWORD_RES; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "managerId", IsRequired = true)]
        public long ManagerId { get; set; }

        /// <summary>
        /// Only ManagerId is written to the log builder.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ManagerId, nameof(ManagerId));
        }
        
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    /// <summary>
    /// Check of a manager's password where, unlike the other password requests, both ManagerId and
    /// PasswordHash are optional.
    /// </summary>
    [ProtoContract]
    public class ProtoCheckManagerPasswordReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Nullable so an unset ManagerId is left out on the wire while an explicit 0 is still
        /// sent.
        /// </summary>
        private long? __pbn__ManagerId;
        /// <summary>
        /// Null means no hash was supplied; the getter then returns "", and
        /// ShouldSerializePasswordHash returns false.
        /// </summary>
        private string __pbn__PasswordHash;

        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHECK_MANAGER_PASSWORD_REQ)]
        public ProtoCSPayloadType PayloadType { get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHECK_MANAGER_PASSWORD_REQ; set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }
        
        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = new ProtoCSPayloadType?();
        }
        
        [ProtoMember(2, Name = "managerId")]
        public long ManagerId {
            get
            {
                return this.__pbn__ManagerId ?? 0L;
            }
            set
            {
                this.__pbn__ManagerId = new long?(value);
            }
        }

        public bool ShouldSerializeManagerId()
        {
            return this.__pbn__ManagerId != null;
        }
        
        public void ResetManagerId()
        {
            this.__pbn__ManagerId = new long?();
        }
        
        /// <summary>
        /// Example: PasswordHash = "" stores a non-null empty string, so field 3 is written as an
        /// empty string; ResetPasswordHash makes it unset again.
        /// </summary>
        [ProtoMember(3, Name = "passwordHash")]
        [DefaultValue("")]
        public string PasswordHash { get => this.__pbn__PasswordHash ?? ""; set => this.__pbn__PasswordHash = value; }

        public bool ShouldSerializePasswordHash()
        {
            return this.__pbn__PasswordHash != null;
        }

        public void ResetPasswordHash() => this.__pbn__PasswordHash = (string)null;

        /// <summary>
        /// Logs ManagerId with its presence flag; the optional PasswordHash is left out even when
        /// set.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(ManagerId, ShouldSerializeManagerId(), nameof(ManagerId));
        }

        /// <summary>
        /// Reports PROTO_CHECK_MANAGER_PASSWORD_REQ as a uint unless PayloadType was set to another
        /// value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    #endregion

}
