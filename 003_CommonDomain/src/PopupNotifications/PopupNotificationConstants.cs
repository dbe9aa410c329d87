/*
 * Shared popup dismiss intervals: 4 seconds by default and 7 seconds for the longer variant.
 */
using Core.Framework.Extension.Extensions;
using System;

namespace Common.Domain.PopupNotifications
{
    public static class PopupNotificationConstants
    {
        public static readonly TimeSpan DefaultDismissInterval = 4.Seconds();
        public static readonly TimeSpan LongDismissalInterval = 7.Seconds();
    }
}
