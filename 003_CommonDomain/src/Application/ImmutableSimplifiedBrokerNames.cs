/*
 * Exposes lowercase broker names taken from BrokerConfigurationProvider member names. The Pelravex
 * UAT name is the lowercased Pelravex name with "uat" appended.
 */
using Core.BrokerConfiguration;

namespace Common.Domain.Application
{
	public class ImmutableSimplifiedBrokerNames
	{
		public static string Pelravex = nameof(BrokerConfigurationProvider.Pelravex).ToLower();
		public static string PelravexUat = $"{nameof(BrokerConfigurationProvider.Pelravex).ToLower()}uat";
		public static string Solsato = nameof(BrokerConfigurationProvider.Solsato).ToLower();
		public static string SolsatoUat = nameof(BrokerConfigurationProvider.SolsatoUat).ToLower();
	}
}
