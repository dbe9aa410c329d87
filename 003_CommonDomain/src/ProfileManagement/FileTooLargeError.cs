/*
 * Error subtype that always reports the fixed code COMMON_FILE_TOO_LARGE with a caller-supplied
 * description.
 */
using Common.Domain.Connection;

namespace Common.Domain.ProfileManagement
{
  public class FileTooLargeError : Error
  {
    public const string CommonFileTooLarge = "COMMON_FILE_TOO_LARGE";

    public FileTooLargeError(string errorDescription) : base(CommonFileTooLarge,
      errorDescription)
    {
    }
  }
}
