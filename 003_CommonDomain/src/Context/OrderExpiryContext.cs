/*
 * Tracks whether an order expiry is enabled and when it expires, in user time. It sets a default
 * expiry from IUserTimeService when enabled. Enabling before the time service is ready leaves the
 * expiry unset. The IsReadyChanged handler then fills it in later. Dispose must be called to
 * detach that handler.
 */
using System;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Domain.Context
{
	[Export(InstanceKind.InstancePerContext, typeof(IOrderExpiryContext))]
	public class OrderExpiryContext : IOrderExpiryContext
	{
		private readonly IUserTimeService _userTimeService;
		private DateTime _expiryDateTime;
		private bool _isEnabled;

		public OrderExpiryContext(IUserTimeService userTimeService)
		{
			_userTimeService = userTimeService;
			_userTimeService.IsReadyChanged += OnUserTimeServiceIsReadyChanged;
		}
		
		public bool IsEnabled
		{
			get => _isEnabled;
			set
			{
				if (_isEnabled == value)
				{
					return;
				}

				_isEnabled = value;

				IsEnabledChanged.Raise();

				// Disabling keeps the old ExpiryDateTime, but enabling again always recomputes it
				// from the current user time.
				if (value)
				{
					UpdateExpirationDateTime();
				}
			}
		}

		public DateTime ExpiryDateTime
		{
			get => _expiryDateTime;
			set
			{
				if (_expiryDateTime == value)
				{
					return;
				}

				_expiryDateTime = value;
				ExpiryDateTimeChanged.Raise();
			}
		}
		
		/// <summary>
		/// Returns null while disabled, so callers can tell "no expiry" apart from a converted
		/// time.
		/// </summary>
		public DateTime? UtcExpiryDateTime => IsEnabled ? _userTimeService.UserTimeToUtc(ExpiryDateTime) : (DateTime?) null;
		
		public event Action IsEnabledChanged;
		public event Action ExpiryDateTimeChanged;

		private void UpdateExpirationDateTime()
		{
			if (_userTimeService.IsReady)
			{
				var userTime = _userTimeService.UserNow.NotNull();
				// Example: a UserNow of 10:03:40 becomes 10:15:40 before TruncateToMinutes is
				// applied.
				userTime = userTime.AddMinutes(12);
				ExpiryDateTime = userTime.TruncateToMinutes();
			}
		}

		void OnUserTimeServiceIsReadyChanged()
		{
			if(IsEnabled)
			{
				// Only fills a still-unset expiry, so a value the user already chose or computed
				// earlier is not overwritten when readiness changes.
				if (ExpiryDateTime == default)
				{
					UpdateExpirationDateTime();
				}
			}
		}
		
		public void Dispose()
		{
			_userTimeService.IsReadyChanged -= OnUserTimeServiceIsReadyChanged;
		}
	}
}
