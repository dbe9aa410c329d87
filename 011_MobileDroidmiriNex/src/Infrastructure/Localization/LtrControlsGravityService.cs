/*
 * Maps logical start and end to absolute left or right gravity from the cached layout direction.
 * Left-to-right gives Start=Left and End=Right; right-to-left swaps them. The direction is read on
 * each access.
 */
using Android.Views;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Infrastructure.Localization;

public class LtrControlsGravityService : ILtrControlsGravityService
{
    private readonly IDroidCachedCultureUIThreadService _droidCachedCultureUIThreadService;

    public LtrControlsGravityService(IDroidCachedCultureUIThreadService droidCachedCultureUIThreadService)
    {
        _droidCachedCultureUIThreadService = droidCachedCultureUIThreadService;
    }

    public GravityFlags GravityStart => !_droidCachedCultureUIThreadService.IsRightToLeftLayout ? GravityFlags.Left : GravityFlags.Right;
    public GravityFlags GravityEnd => !_droidCachedCultureUIThreadService.IsRightToLeftLayout ? GravityFlags.Right : GravityFlags.Left;
}
