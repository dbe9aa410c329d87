namespace Mobile.ViewModels.Apps.Blotter.Items.CtidLogin
{
    /// <summary>
    /// A place shown on a map: its latitude and longitude in degrees and the city named at the marker.
    /// </summary>
    public sealed class MapCoordinate
    {
        public MapCoordinate(double latitude, double longitude, string city)
        {
            Latitude = latitude;
            Longitude = longitude;
            City = city;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public string City { get; }
    }
}
