// Stand-in for the hub's licence agreement confirmations, part of the hub stand-in (see HubServer.cs). Each user has the
// agreements they confirmed; a user starts with the end user licence agreement confirmed, except one named by
// --eula-pending <e-mail> (after the users), whom the app then asks to acknowledge the updated agreement.
using System.Collections.Generic;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class User
        {
            public readonly HashSet<ProtoCIDAgreementType> PendingAgreements = new HashSet<ProtoCIDAgreementType>();
        }

        /// <summary>The user has not yet acknowledged the updated end user licence agreement.</summary>
        public void SetEulaPending(string email)
        {
            lock (_lock)
                (FindUser(email) ?? throw new System.ArgumentException($"No user {email}")).PendingAgreements.Add(ProtoCIDAgreementType.CTRADER_EULA);
        }

        private IHasPayloadType Handle(Session session, ProtoCIDAgreementConfirmationListReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var response = new ProtoCIDAgreementConfirmationListRes();
            foreach (var type in (ProtoCIDAgreementType[])System.Enum.GetValues(typeof(ProtoCIDAgreementType)))
                if (!session.User.PendingAgreements.Contains(type))
                    response.AgreementType.Add(type);
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoCIDSetAgreementConfirmationReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            session.User.PendingAgreements.Remove(request.AgreementType);
            return new ProtoCIDSetAgreementConfirmationRes();
        }
    }
}
