/*
 * Reads the installed package's version name once, at construction, from the package manager
 * through the application context, and exposes it as a fixed string.
 */
using Mobile.Infrastructure.Application;
using System;
using static Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class ApplicationVersionProvider : IApplicationVersionProvider
    {
        public ApplicationVersionProvider()
        {
            var context = Context;
            var packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            
            Version = packageInfo.VersionName;
        }

        public string Version { get; }
    }
}
