/*
 * Declares creation of new GUIDs as values or as strings, with or without hyphens.
 */
namespace Core.Framework.Extension.Guid
{
    public interface IGuidService
    {
        string CreateNewGuidString();
        string CreateNewGuidStringWithoutHyphens();
        global::System.Guid CreateNewGuid();
    }
}
