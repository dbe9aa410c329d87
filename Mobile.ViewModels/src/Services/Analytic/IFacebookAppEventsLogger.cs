using System;
using System.Collections.Generic;
using Common.Domain.CId;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Sends app events (the registration among them) to Facebook's analytics.
    /// </summary>
    public interface IFacebookAppEventsLogger : IDisposable
    {
        void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod);

        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
