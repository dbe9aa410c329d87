using System;

namespace Core.Framework.Extension.Exceptions
{
	/// <summary>
	/// Rethrows a handled failure in builds with test tools on, so it is seen there; other builds only
	/// log it.
	/// </summary>
	public class FailOnlyIfTestToolsEnabledException : Exception
	{
		public FailOnlyIfTestToolsEnabledException(Exception innerException)
			: base(innerException.Message, innerException)
		{
		}
	}
}
