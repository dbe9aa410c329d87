/*
 * Mutable rank settings whose setters raise Updated only when the assigned value differs from the
 * stored one.
 */
namespace Common.Domain.Partner
{
	using System;

	using JetBrains.Annotations;

	using Core.Framework.Extension.Extensions;

	public class TraderRank : ITraderRank
	{
		public TraderRank(int id)
		{
			Id = id;
		}

		[NotNull]
		public string Name
		{
			get => _name;
			set
			{
				if (_name == value) return;
				_name = value;
				RaiseUpdated();
			}
		}

		public int ParentPartnerPercentage
		{
			get => _parentPartnerPercentage;
			set
			{
				if (_parentPartnerPercentage == value) return;
				_parentPartnerPercentage = value;
				RaiseUpdated();
			}
		}

		public int Id { get; }

		public int BrokerPercentage
		{
			get => _brokerPercentage;
			set
			{
				if (_brokerPercentage == value) return;
				_brokerPercentage = value;
				RaiseUpdated();
			}
		}

		/// <summary>
		/// The remainder of 100 after the broker and parent shares: broker 30 and parent 20 give
		/// 50. It is not clamped, so shares over 100 make it negative. It has no event of its own
		/// and changes only through the two setters that feed it, which raise Updated.
		/// </summary>
		public int IBPercentage => 100 - (BrokerPercentage + ParentPartnerPercentage);

		public decimal Volume
		{
			get => _volume;
			set
			{
				if (_volume == value) return;
				_volume = value;
				RaiseUpdated();
			}
		}

		public event Action Updated;

		private int _brokerPercentage;

		private string _name;

		private int _parentPartnerPercentage;

		private decimal _volume;

		private void RaiseUpdated()
		{
			Updated.Raise();
		}
	}
}
