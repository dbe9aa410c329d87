/*
 * Converts a value of any type to a JSON string and back again.
 */
namespace Common.Domain.JsonSerialization
{
    public interface IJsonSerializationService
    {
        string Serialize<T>(T content);
        T Deserialize<T>(string serializedContent);
    }
}
