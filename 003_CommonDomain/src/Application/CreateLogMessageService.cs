/*
 * Builds a two-line diagnostic text for a failed deserialization. The first line gives the payload
 * length, the kind and the target type name. The second line gives at most the first 200 payload
 * bytes, joined with commas.
 */
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Application
{
	public static class CreateLogMessageService
	{
		public static string CreateDeserializeErrorMessage(byte[] data, object kind, System.Type targetType)
		{
			return "Deserialization failed: "
				       + "Length: " + data?.Length.ToStringOrNullValue("<NULL>")
				       + " Kind: " + kind.ToStringOrNullValue("<NULL>")
				       + " Target: " + targetType?.Name.ToStringOrNullValue("<NULL>")
				       + "\n"
				       + "Data: " + data?.Take(200).JoinToString(",").ToStringOrNullValue("<NULL>")
				       + "\n";
		}
	}
}
