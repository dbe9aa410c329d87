/*
 * Carries the success flag and error of a server result, plus a document id that may be null.
 */
using Common.Domain.Connection.Promises;
namespace Common.Domain.ProfileManagement
{
	public class SubmitDocumentResult : ServerResult
	{
		public SubmitDocumentResult(bool succeed, Connection.Error error, long? documentId)
			: base(succeed, error)
		{
			DocumentId = documentId;
		}

		public long? DocumentId { get; }
	}
}
