/*
 * Component resolver fed a component context through Initialize; callers can await
 * InitializedTask, check IsInitialized or handle InitializedEvent, and LockInitialization returns
 * a disposable.
 */
using System.Threading.Tasks;
using Core.Container;

namespace Core.Framework.Extension.Application
{
	using global::System;

	public interface IResolver
	{
		Task InitializedTask { get; }
		bool IsInitialized { get; }
		event Action InitializedEvent;

		IDisposable LockInitialization();
		void Initialize(IComponentContext componentContext);

		TService Resolve<TService>();
		object Resolve(Type serviceType);
		TService Create<TService>();
	}
}
