/*
 * Exposes the device's Android ID from secure settings as the user machine id. It is read once in
 * the constructor and stays fixed for the instance's lifetime.
 */
using Android.Content;
using Android.Provider;
using Core.Framework.Extension.Application.Instrumentation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

public class DroidUserMachineIdProvider : IUserMachineIdProvider
{
    public DroidUserMachineIdProvider(IDroidApplication droidApplication)
    {
        Id = Settings.Secure.GetString(droidApplication.ContentResolver, Settings.Secure.AndroidId);
    }

    #region IUserMachineIdProvider Members

    public string Id { get; }

    #endregion
}
