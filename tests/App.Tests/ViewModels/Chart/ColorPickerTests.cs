/*
 * Tests the Android colour selection service: the standard palette page, how the custom picker's
 * area maps to colours, and the recent colours list. The service opens pages through
 * RecordingNavigation, and each test picks pages from its log by index. An Owner records every
 * colour applied to it.
 */
using System.Collections.Generic;
using Core.Framework.Extension.System;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Xunit;
using Point = Core.Framework.Extension.Chart.Point;

namespace App.Tests.ViewModels.Chart
{
    public class ColorPickerTests
    {
        private sealed class Owner : IColorOwner
        {
            /// <summary>
            /// Each applied colour is appended, so the list shows how many were applied and in what
            /// order.
            /// </summary>
            public readonly List<Argb> Colors = new();
            public void SetColorThreadSafe(Argb argb) => Colors.Add(argb);
        }

        /// <summary>
        /// The colour the second swatch of the second row is expected to hold.
        /// </summary>
        private static readonly Argb Red = Argb.From(255, 0xF4, 0x43, 0x36);

        [Fact]
        public void A_swatch_picked_in_the_standard_picker_is_applied_to_the_owner_and_remembered()
        {
            var navigation = new RecordingNavigation();
            var service = new DroidColorSelectionService(navigation);
            var owner = new Owner();

            // Opened with another colour, so the swatch starts unselected.
            service.ShowColorPalette(owner, Argb.From(255, 1, 2, 3));
            var page = Assert.IsType<DroidStandardColorPickerPageViewModel>(navigation.Calls[0]);
            var swatch = page.StandardColorPickerViewModel.RowViewModel2.ColorViewModel2;
            Assert.False(swatch.IsSelected);
            swatch.SelectCommand.Execute();
            page.ApplyCommand.Execute();

            // Apply sends the swatch colour to the owner once, adds it to the recent colours and
            // closes the page.
            Assert.True(swatch.IsSelected);
            Assert.Equal(new[] { Red }, owner.Colors);
            Assert.Equal(new[] { Red }, service.RecentColors);
            Assert.Equal("back", navigation.Calls[1]);
        }

        [Fact]
        public void The_custom_picker_starts_at_the_current_colour_and_its_area_picks_saturation_and_brightness()
        {
            var navigation = new RecordingNavigation();
            var service = new DroidColorSelectionService(navigation);
            var owner = new Owner();
            service.ShowColorPalette(owner, Red);
            ((DroidStandardColorPickerPageViewModel)navigation.Calls[0]).SwitchToStandardColorPickerCommand.Execute();
            var custom = Assert.IsType<DroidCustomColorPickerPageViewModel>(navigation.Calls[2]);
            var area = custom.CustomColorPickerViewModel.ColorAreaViewModel;

            // The custom area starts at the colour the palette was opened with.
            Assert.Equal(Red, area.CurrentArgb);
            // Position (0,0) gives white and (1,1) black: x runs saturation from none to full, and
            // y runs brightness from full to none.
            area.ColorAreaPosition = new Point(0, 0);
            Assert.Equal(Argb.From(255, 255, 255, 255), area.CurrentArgb);
            area.ColorAreaPosition = new Point(1, 1);
            Assert.Equal(Argb.From(255, 0, 0, 0), area.CurrentArgb);
            // A third of the hue scale is 120 degrees, green. At (1,0), with full saturation and
            // brightness, both the main and current colour are 0,255,0.
            area.ColorScalePosition = 1d / 3;
            area.ColorAreaPosition = new Point(1, 0);
            Assert.Equal(Argb.From(255, 0, 255, 0), area.MainArgb);
            Assert.Equal(Argb.From(255, 0, 255, 0), area.CurrentArgb);

            // Cancel applies nothing to the owner.
            custom.CancelCommand.Execute();
            Assert.Empty(owner.Colors);
        }

        [Fact]
        public void Recent_colours_keep_the_five_newest_without_repeats()
        {
            var owner = new Owner();
            var navigation = new RecordingNavigation();
            var service = new DroidColorSelectionService(navigation);
            // Seven picks, with 3 repeated last, each applied on the newest page.
            foreach (var value in new byte[] { 1, 2, 3, 4, 5, 6, 3 })
            {
                service.ShowColorPalette(owner, Argb.From(255, value, value, value));
                ((DroidStandardColorPickerPageViewModel)navigation.Calls[^1]).ApplyCommand.Execute();
            }

            // Newest first, capped at five. After 1 to 6 the list is 6,5,4,3,2 with 1 dropped;
            // picking 3 again moves it to the front without a duplicate.
            Assert.Equal(new byte[] { 3, 6, 5, 4, 2 }, System.Linq.Enumerable.Select(service.RecentColors, c => c.R));
            // Given the recent colours, the custom picker's second colour is the second newest, 6.
            var custom = new CustomColorPickerViewModel(Red, service.RecentColors);
            custom.ColorViewModel2.SelectCommand.Execute();
            Assert.Equal(Argb.From(255, 6, 6, 6), custom.CurrentArgb);
        }
    }
}
