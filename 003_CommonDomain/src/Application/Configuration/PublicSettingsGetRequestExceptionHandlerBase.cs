using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Application.Configuration
{
	/// <summary>
	/// Decides what a failed request for the public settings is reported as.
	/// </summary>
	public interface IPublicSettingsGetRequestExceptionHandler
	{
		void Handle(Exception exception);
	}

	/// <summary>
	/// Failures the platform can skip (network trouble) are reported as info, any other as an error.
	/// </summary>
	public abstract class PublicSettingsGetRequestExceptionHandlerBase : IPublicSettingsGetRequestExceptionHandler
	{
		private readonly IErrorReporter _errorReporter;

		protected PublicSettingsGetRequestExceptionHandlerBase(IErrorReporter errorReporter)
		{
			_errorReporter = errorReporter;
		}

		public void Handle(Exception exception)
		{
			var message = "Public settings request failed: " + exception;
			if (CanBeSkipped(exception))
				_errorReporter.Info(message);
			else
				_errorReporter.Error(message);
		}

		protected abstract bool CanBeSkipped(Exception exception);
	}
}
