/*
 * Optional timing of named code blocks. When test tools are off, Start and Measure get a shared
 * empty disposable and nothing is timed. Otherwise they get a time log whose label is built from
 * the owner's type and the member name.
 */
using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	using Core.Framework.Extension.Disposables;
	using Core.Framework.Extension.Instrumentation;

	public static class TimeLog
	{
		static IDisposable Create(string name, Type type)
		{
			if (!TestTools.AreEnabled)
				return EmptyDisposable.Instance;

			// An owner of type Loader with name Load gives "[Loader] Load"; with no owner the
			// label is "[] Load".
			return new EnabledTimeLog("[" + type?.Name + "] " + name);
		}

		public static IDisposable Start(object owner, [global::System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            // Throws on a null owner, unlike Measure, which accepts one. Without a name, the calling
            // member's name is used.
            return Create(name, owner.GetType());
        }

		[DebuggerStepThrough]
        public static void Measure(Action action, object owner = null, string name = null)
        {
            if (name == null)
                name = action.Method.Name;

            using (Create(name, owner?.GetType()))
            {
                action.Invoke();
            }
        }
	}
}
