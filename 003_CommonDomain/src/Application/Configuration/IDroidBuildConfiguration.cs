/*
 * Extends IBuildConfiguration with two TimeSpan periods, a silent-start switch and a theme name
 * for the custom auth screen.
 */
using System;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Application.Configuration
{
	public interface IDroidBuildConfiguration : IBuildConfiguration
	{
		TimeSpan BackgroundActivityTimeout { get; }

		TimeSpan DefaultKeepAlivePeriod { get; }

		bool IsSilentStartEnabled { get; }

		string CustomSolsatoAuthScreenThemeName { get; }
	}
}
