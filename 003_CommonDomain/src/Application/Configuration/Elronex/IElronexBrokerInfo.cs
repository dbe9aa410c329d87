/*
 * Bundles the broker web settings: a base URL, a broker id, and sub-objects for the account page,
 * demo and live account opening, deposit and profile. It also carries analysis, activity-ping and
 * client-id values, and a flag for using frames on mobile.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	/// <summary>
	/// Broker-specific web integration settings used when IsElronexBroker is set.
	/// </summary>
	public interface IElronexBrokerInfo
	{
		bool UseFramesInMobile { get; }

		string ElronexUrl { get; }

		string BrokerId { get; }

		IMyElronexInfo MyElronexInfo { get; }

		IOpenAccountInfo OpenDemoAccountInfo { get; }

		IOpenAccountInfo OpenLiveAccountInfo { get; }

		IDepositInfo DepositInfo { get; }

		ProfileInfo ProfileInfo { get; }

		string AnalysisUrl { get; }

		string UserActivityPingUrl { get; }

		string RequestClientId { get; }
	}
}
