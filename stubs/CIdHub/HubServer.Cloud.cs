// Stand-in for the hub's cloud storage (part of the hub stand-in, see HubServer.cs): each signed-in user's objects
// (watchlists and their order), kept in memory by type and key with a version that each change raises. The data bytes
// are stored as sent. A change is pushed as a cloud event to the user's other hub connections.
using System.Collections.Generic;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class User
        {
            /// <summary>The user's cloud objects by type and key: version and data.</summary>
            public readonly Dictionary<(ProtoHubCloudObjectType Type, string Key), (long Version, byte[] Data)> Cloud =
                new Dictionary<(ProtoHubCloudObjectType, string), (long, byte[])>();
        }

        private const ProtoHubCloudOperationStatus CloudOk = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_OK;

        private IHasPayloadType Handle(Session session, ProtoHubCloudGetAllReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var reply = new ProtoHubCloudGetAllRes { Status = CloudOk };
            reply.Item.AddRange(session.User.Cloud.Where(o => o.Key.Type == request.Type)
                .Select(o => new ProtoHubCloudObject { Type = o.Key.Type, Key = o.Key.Key, Version = o.Value.Version, Data = o.Value.Data }));
            return reply;
        }

        private IHasPayloadType Handle(Session session, ProtoHubCloudGetReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (!session.User.Cloud.TryGetValue((request.Type, request.Key), out var stored))
                return new ProtoHubCloudGetRes { Status = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_NOT_FOUND, Type = request.Type, Key = request.Key };
            return new ProtoHubCloudGetRes { Status = CloudOk, Type = request.Type, Key = request.Key, Version = stored.Version, Data = stored.Data };
        }

        private IHasPayloadType Handle(Session session, ProtoHubCloudCreateReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (session.User.Cloud.ContainsKey((request.Type, request.Key)))
                return new ProtoHubCloudCreateRes { Status = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_VERSION_MISMATCH, Message = "The key exists" };
            session.User.Cloud[(request.Type, request.Key)] = (1, request.Data);
            PushToOthers(session, new ProtoHubCloudCreateEvent { Type = request.Type, Key = request.Key, Version = 1, Data = request.Data, UserId = session.User.Id });
            return new ProtoHubCloudCreateRes { Status = CloudOk, NewVersion = 1 };
        }

        /// <summary>Saves the data over the version the client had; an older version is refused.</summary>
        private IHasPayloadType Handle(Session session, ProtoHubCloudUpdateReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (!session.User.Cloud.TryGetValue((request.Type, request.Key), out var stored))
                return new ProtoHubCloudUpdateRes { Status = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_NOT_FOUND };
            if (stored.Version != request.Version)
                return new ProtoHubCloudUpdateRes { Status = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_VERSION_MISMATCH, NewVersion = stored.Version };
            var version = stored.Version + 1;
            session.User.Cloud[(request.Type, request.Key)] = (version, request.Data);
            PushToOthers(session, new ProtoHubCloudUpdateEvent { Type = request.Type, Key = request.Key, Version = version, Data = request.Data, UserId = session.User.Id });
            return new ProtoHubCloudUpdateRes { Status = CloudOk, NewVersion = version };
        }

        private IHasPayloadType Handle(Session session, ProtoHubCloudRemoveReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (!session.User.Cloud.Remove((request.Type, request.Key), out var stored))
                return new ProtoHubCloudRemoveRes { Status = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_NOT_FOUND };
            PushToOthers(session, new ProtoHubCloudRemoveEvent { Type = request.Type, Key = request.Key, LastVersion = stored.Version, UserId = session.User.Id });
            return new ProtoHubCloudRemoveRes { Status = CloudOk, NewVersion = stored.Version };
        }

        private void PushToOthers(Session session, IHasPayloadType message)
        {
            foreach (var other in Sessions.Where(s => s != session && s.User == session.User))
                other.Push(message);
        }
    }
}
