using System;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public sealed partial class MaterialIncrementableNumericControl
    {
        /// <summary>
        /// The protection controls bind the distance in pips under this name: it is the field's
        /// value, and it changes with it.
        /// </summary>
        [UsedImplicitly]
        public decimal PipsValue
        {
            get => Value;
            set => Value = value;
        }

        [UsedImplicitly]
        public event EventHandler PipsValueChanged
        {
            add => ValueChanged += value;
            remove => ValueChanged -= value;
        }
    }
}
