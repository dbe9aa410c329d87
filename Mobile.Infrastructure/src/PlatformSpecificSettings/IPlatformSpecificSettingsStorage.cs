namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    /// <summary>
    /// Small settings kept in the platform's own store; a getter gives null for a key never set.
    /// </summary>
    public interface IPlatformSpecificSettingsStorage
    {
        string GetString(string key);

        void SetString(string key, string value);

        bool? GetBoolean(string key);

        void SetBoolean(string key, bool value);

        long? GetLong(string key);

        void SetLong(string key, long value);
    }
}
