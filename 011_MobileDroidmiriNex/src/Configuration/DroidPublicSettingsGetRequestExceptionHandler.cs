/*
 * Tells the shared public-settings request error handler which failures it may skip: Java
 * unknown-host, socket and I/O exceptions.
 */
namespace Mobile.Droid.miriNex.Configuration
{
    using System;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Common.Domain.Application.Configuration;
    using Java.Net;

    public sealed class DroidPublicSettingsGetRequestExceptionHandler : PublicSettingsGetRequestExceptionHandlerBase
    {
        public DroidPublicSettingsGetRequestExceptionHandler(IErrorReporter errorReporter)
            : base(errorReporter)
        {
        }

        protected override bool CanBeSkipped(Exception exception)
        {
            // SocketException resolves to the Java.Net type through the using directives. In Java
            // both UnknownHostException and SocketException are subclasses of IOException.
            return exception is UnknownHostException or SocketException or Java.IO.IOException;
        }
    }
}
