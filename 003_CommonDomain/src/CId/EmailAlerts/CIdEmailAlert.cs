/*
 * Email alert setting with flags for email and push delivery. Its notification type is fixed in
 * the constructor. Update overwrites the timestamp and both flags from another alert, then raises
 * Updated through the base class.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Trading;

namespace Common.Domain.CId.EmailAlerts
{
    public class CIdEmailAlert : CIdNotificationBase, ICIdEmailAlert
    {
        public CIdEmailAlert(DateTime utcLastUpdateTime, EmailAlertType notificationType, bool sendEmail, bool sendPush)
            : base(utcLastUpdateTime, notificationType)
        {
            SendEmail = sendEmail;
            SendPush = sendPush;
        }

        public bool SendEmail { get; private set; }
        public bool SendPush { get; private set; }

        /// <summary>
        /// Raises Updated even when the new values equal the old ones.
        /// </summary>
        public void Update(ICIdEmailAlert newEmailAlert)
        {
            UtcLastUpdateTime = newEmailAlert.UtcLastUpdateTime;
            SendEmail = newEmailAlert.SendEmail;
            SendPush = newEmailAlert.SendPush;

            RaiseUpdated();
        }
    }
}
