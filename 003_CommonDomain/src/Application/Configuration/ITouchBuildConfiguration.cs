/*
 * Extends IBuildConfiguration with an app-store app id and one further URL.
 */
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Application.Configuration
{
	public interface ITouchBuildConfiguration : IBuildConfiguration
	{
		string AppStoreAppId { get; }

		string CTraderIosUrl { get; }
	}
}
