/*
 * Sets size constraints on SizeValuesViewModel and reads its predefined values, checking which
 * presets are offered and which are disabled.
 */
using System.Linq;
using Common.Domain.Symbols;
using Mobile.ViewModels.Controls.SizeControl;
using Xunit;

namespace App.Tests.Binding
{
    // The size drop-down's presets: multiples of the minimum, those above the maximum disabled.
    public class SizePresetsTests
    {
        private sealed class Constraints : ISizeConstraints
        {
            public decimal Min { get; set; }
            public decimal Max { get; set; }
            public decimal Step { get; set; }
        }

        [Fact]
        public void Presets_above_the_maximum_are_disabled()
        {
            var size = new SizeValuesViewModel();
            // With minimum 0.01 and maximum 0.05, the presets are 0.01, 0.02, 0.05 and 0.1. Only
            // 0.1, which is above the maximum, is disabled; 0.05 equals the maximum and stays
            // enabled. The value starts at the minimum.
            size.SetConstraints(new Constraints { Min = 0.01m, Max = 0.05m, Step = 0.01m });

            var presets = size.PredefinedValues.Value;
            Assert.Equal(new[] { 0.01m, 0.02m, 0.05m, 0.1m }, presets.Select(p => p.DisplayValue));
            Assert.Equal(new[] { false, false, false, true }, presets.Select(p => p.IsDisabled));
            Assert.Equal(0.01m, size.Value);
        }
    }
}
