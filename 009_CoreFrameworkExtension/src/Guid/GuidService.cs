/*
 * Exported as IGuidService; every call creates a new random Guid, returned as the hyphenated
 * 36-character string, the 32 digits of the "N" format, or the Guid value itself.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Guid
{
    [Export(InstanceKind.Default, typeof(IGuidService))]
    public class GuidService : IGuidService
    {
        public string CreateNewGuidString()
        {
            return global::System.Guid.NewGuid().ToString();
        }

        public string CreateNewGuidStringWithoutHyphens()
        {
            return global::System.Guid.NewGuid().ToString("N");
        }

        public global::System.Guid CreateNewGuid()
        {
            return global::System.Guid.NewGuid();
        }
    }
}
