/*
 * Disposable registry of callback wrappers keyed by Type. Callbacks are added and removed per type
 * and are looked up by message type.
 */
using Core.Framework.Extension.Callbacks;
using System;
using System.Collections.Generic;

namespace Common.Domain.Dispatchers
{
	public interface ISubscriptionManager : IDisposable
	{
		void AddCallback(Type type, ICallbackWrapper callbackWrapper);

		void RemoveCallback(Type type, ICallbackWrapper callbackWrapper);

		IEnumerable<ICallbackWrapper> GetCallbacks(Type messageType);
	}
}
