// Stand-in for the identity hub server, identity area: the password reset and the confirmation e-mail (what the hub
// would mail is written to its log, standard output), and social sign-in, which it refuses: it cannot check a Google,
// Facebook or Apple token with the provider from this machine.
using System;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class User
        {
            /// <summary>Set for a user who signed up here and has not yet followed the confirmation link.</summary>
            public bool EmailUnconfirmed;
        }

        /// <summary>What the hub would mail (the log's lines starting "mail to"); tests read it.</summary>
        public event Action<string, string> Mailed;

        private void Mail(string to, string text)
        {
            Console.WriteLine($"mail to {to}: {text}");
            Mailed?.Invoke(to, text);
        }

        /// <summary>A user who signed up here: unconfirmed until the link is followed, which the hub mails.</summary>
        private User SignedUp(User user)
        {
            user.EmailUnconfirmed = true;
            Mail(user.Email, $"welcome, confirm your e-mail address: https://id.example/confirm/{NewToken()}");
            return user;
        }

        private User FindByEmail(string email) =>
            _users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

        private IHasPayloadType Handle(Session session, ProtoCIDResetCtidPasswordReq request)
        {
            if (string.IsNullOrWhiteSpace(request.Email))
                return Error("CH_EMAIL_INVALID", "The e-mail address is not valid");
            var user = FindByEmail(request.Email);
            if (user == null)
                return Error("CH_CTID_NOT_FOUND", "No account with this e-mail");
            Mail(user.Email, $"reset your password ({request.BrokerName}): https://id.example/reset/{NewToken()}");
            return new ProtoCIDResetCtidPasswordRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCIDSendConfirmationEmailReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (!session.User.EmailUnconfirmed)
                return Error("CH_EMAIL_ALREADY_CONFIRMED", "The e-mail address is already confirmed");
            Mail(session.User.Email, $"confirm your e-mail address: https://id.example/confirm/{NewToken()}");
            return new ProtoCIDSendConfirmationEmailRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCHSocialAuthCtidReq request) =>
            Error("CH_ACCESS_TOKEN_INVALID", $"The {request.Provider} sign-in could not be verified");
    }
}
