/*
 * Maps string keys to GUI settings storage objects in one mutable Dictionary.
 */
using System.Collections.Generic;
using Core.GuiSettings;

namespace Common.Domain.Application.Configuration
{
	public interface IGUISettingsBuildConfiguration
	{
		Dictionary<string, GUISettingsStorage> GUISettingsStorage { get; }
	}
}
