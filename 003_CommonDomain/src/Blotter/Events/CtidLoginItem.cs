/*
 * Records a login as a read-only blotter entry with the application, device, city, IP address and
 * coordinates, all stored as given.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CtidLoginItem : BlotterItemBase, ICtidLoginItem
    {
        /// <summary>
        /// A static field named like the enum type; C# resolves BlotterItemType.CtidLogin on the
        /// right to the enum, and in the base call below the bare name resolves to this field.
        /// Static readonly fields are set before any instance constructor runs, so the base
        /// receives CtidLogin.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.CtidLogin;
            
        public CtidLoginItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, string application,
            string device, string city, string ipAddress, double latitude, double longitude)
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            Application = application;
            Device = device;
            City = city;
            IpAddress = ipAddress;
            // Latitude and longitude are doubles that are stored without range checks.
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
        public string Application { get; }
        public string Device { get; }
        public string City { get; }
        public string IpAddress { get; }
    }
}
