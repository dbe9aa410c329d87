/*
 * Holds one value of type T and announces changes to it. Each instance gets a runtime id that tags
 * its log output, and writing the same value again does nothing. A real change is stored, logged,
 * passed to the OnValueChanged hook, and then raised as ValueChanged.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;

namespace Common.Domain.Context
{
	public class Context<T>: IContext<T>
	{
		private readonly ILogger _logger;
		private T _value;

		public Context(T value)
		{
			_value = value;

			RuntimeId = RuntimeIdProvider.GenerateId();
			_logger = LoggerFactory.GetClassLogger($"Context<{typeof(T).Name}>#{RuntimeId}");
			_logger.Info($"Create Context with value {value}");
		}
		
		public long RuntimeId { get; }
		
		public T Value
		{
			get => _value;
			set
			{
				// The static Equals handles null on either side, so going from null to null counts
				// as no change and raises nothing.
				if (Equals(_value, value))
				{
					return;
				}

				var oldValue = _value;
				_value = value;

				_logger.Info($"Set value {value}");
				
				// The hook runs before ValueChanged so that subclasses such as PositionContext can
				// move their subscriptions before listeners read the new Value.
				OnValueChanged(oldValue, value);
				
				ValueChanged.Raise();
			}
		}
		
		public event Action ValueChanged;

		protected virtual void OnValueChanged(T oldValue, T newValue)
		{
		}
	}
}
