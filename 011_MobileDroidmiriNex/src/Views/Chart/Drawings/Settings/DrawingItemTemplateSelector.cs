/*
 * Decides how each item of the drawing settings list is drawn. GetItemViewType turns an item's
 * runtime type into one of the integer codes below, and that same code selects a layout resource
 * in GetItemLayoutId and a holder constructor in GetViewHolderCreator. The three methods only work
 * together while they agree on the codes, so a new kind of row needs a constant, a type check, a
 * layout case and a creator case. For example, a DrawingColorParameterViewModel gives 3, which
 * maps to the DrawingColorParameterItemView layout and holder. Any code or type outside these
 * lists throws ArgumentOutOfRangeException.
 */
using System;
using Android.Content;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These view type codes are shared by all three methods and are used only as switch cases
        /// and return values, so each must be distinct.
        /// </summary>
        private const int Drawing = 1; //DrawingView
        private const int DrawingParameterIntegerItem = 2; //DrawingSettingIntegerItemView
        private const int DrawingParameterColorItem = 3; //DrawingColorParameterItemView
        private const int DrawingParameterSwitchItem = 4; //DrawingParameterSwitchItemView
        private const int DrawingParameterLevelItem = 5; //DrawingParameterLevelItemView
        private const int DrawingParameterHeaderItem = 6; //DrawingParameterHeaderItemView
        private const int DrawingParameterPriceItem = 8; //DrawingPriceParameterItemView
        private const int DrawingParameterPipsItem = 9; //DrawingSettingPipsItemView
        private const int DrawingParameterDateTimeItem = 10; //DrawingDateTimeParameterItemView
        private const int DrawingParameterColorRowItem = 11; //DrawingColorRowParameterItemView
        private const int DrawingParameterOpacitySliderItem = 12; //DrawingSettingSliderOpacityItemView
        private const int DrawingParameterLevelsItem = 13; //DrawingLevelsParameterView
        private const int DrawingParameterMagnetTypeThreeButtonsItem = 14; //DrawingSettingMagnetTypeThreeButtonsItemView
        private const int DrawingParameterMagnetTypeSelectorItem = 15; // DrawingSettingMagnetTypeSelectorItemView
        private const int DrawingParameterTextItem = 16; //DrawingSettingTextItemVew
        private const int DrawingParameterColorAndOpacityRowItem = 17; //DrawingSettingColorAndOpacityRowItemView

        /// <summary>
        /// Returns the layout resource to inflate for a view type code. The switch needs a case for
        /// every code GetItemViewType can return, because any other number falls to the default
        /// branch and throws.
        /// </summary>
        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Drawing:
                    return Resource.Layout.DrawingView;
                case DrawingParameterIntegerItem:
                    return Resource.Layout.DrawingSettingIntegerItemView;
                case DrawingParameterColorItem:
                    return Resource.Layout.DrawingColorParameterItemView;
                case DrawingParameterSwitchItem:
                    return Resource.Layout.DrawingParameterSwitchItemView;
                case DrawingParameterLevelItem:
                    return Resource.Layout.DrawingParameterLevelItemView;
                case DrawingParameterHeaderItem:
                    return Resource.Layout.DrawingParameterHeaderItemView;
                case DrawingParameterPriceItem:
                    return Resource.Layout.DrawingPriceParameterItemView;
                case DrawingParameterPipsItem:
                    return Resource.Layout.DrawingSettingPipsItemView;
                case DrawingParameterDateTimeItem:
                    return Resource.Layout.DrawingDateTimeParameterItemView;
                case DrawingParameterColorRowItem:
                    return Resource.Layout.DrawingColorRowParameterItemView;
                case DrawingParameterOpacitySliderItem:
                    return Resource.Layout.DrawingSettingSliderOpacityItemView;
                case DrawingParameterLevelsItem:
                    return Resource.Layout.DrawingLevelsParameterView;
                case DrawingParameterMagnetTypeThreeButtonsItem:
                    return Resource.Layout.DrawingSettingMagnetTypeThreeButtonsItemView;
                case DrawingParameterMagnetTypeSelectorItem:
                    return Resource.Layout.DrawingSettingMagnetTypeSelectorItemView;
                case DrawingParameterTextItem:
                    return Resource.Layout.DrawingSettingTextItemView;
                case DrawingParameterColorAndOpacityRowItem:
                    return Resource.Layout.DrawingSettingColorAndOpacityRowItemView;
                default:
                    // Reaching this branch means a code has no layout case, for example a constant
                    // that was added to GetItemViewType without a matching case here.
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        /// <summary>
        /// Returns a factory rather than a holder, so a new holder can be built for each inflated
        /// item view. Every lambda only passes the view and the binding context on to the matching
        /// holder's constructor.
        /// </summary>
        public Func<global::Android.Views.View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Drawing:
                    return (itemView, context) => new DrawingView(itemView, context);
                case DrawingParameterIntegerItem:
                    return (itemView, context) => new DrawingSettingIntegerItemView(itemView, context);
                case DrawingParameterColorItem:
                    return (itemView, context) => new DrawingColorParameterItemView(itemView, context);
                case DrawingParameterSwitchItem:
                    return (itemView, context) => new DrawingParameterSwitchItemView(itemView, context);
                case DrawingParameterLevelItem:
                    return (itemView, context) => new DrawingParameterLevelItemView(itemView, context);
                case DrawingParameterHeaderItem:
                    return (itemView, context) => new DrawingParameterHeaderItemView(itemView, context);
                case DrawingParameterPriceItem:
                    return (itemView, context) => new DrawingPriceParameterItemView(itemView, context);
                case DrawingParameterPipsItem:
                    return (itemView, context) => new DrawingSettingPipsItemView(itemView, context);
                case DrawingParameterDateTimeItem:
                    return (itemView, context) => new DrawingDateTimeParameterItemView(itemView, context);
                case DrawingParameterColorRowItem:
                    return (itemView, context) => new DrawingColorRowParameterItemView(itemView, context);
                case DrawingParameterOpacitySliderItem:
                    return (itemView, context) => new DrawingSettingSliderOpacityItemView(itemView, context);
                case DrawingParameterLevelsItem:
                    return (itemView, context) => new DrawingLevelsParameterView(itemView, context);
                case DrawingParameterMagnetTypeThreeButtonsItem:
                    return (itemView, context) => new DrawingSettingMagnetTypeThreeButtonsItemView(itemView, context);
                case DrawingParameterMagnetTypeSelectorItem:
                    return (itemView, context) => new DrawingSettingMagnetTypeSelectorItemView(itemView, context);
                case DrawingParameterTextItem:
                    return (itemView, context) => new DrawingSettingTextItemView(itemView, context);
                case DrawingParameterColorAndOpacityRowItem:
                    return (itemView, context) => new DrawingSettingColorAndOpacityRowItemView(itemView, context);
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        /// <summary>
        /// Maps an item to its view type code by testing its runtime type in order and returning on
        /// the first match, so the order of the checks is part of the behaviour. An object that
        /// passes more than one test, such as a group that is also a parameter view model, gets the
        /// earliest code. A type deriving from one listed here would match its base type's check
        /// unless its own check comes first.
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            // Any IExpandableGroup gets the drawing row code, whatever other types it also has.
            if (viewModel is IExpandableGroup)
                return Drawing;
            // This tests only the closed generic type. A DrawingNumberParameterViewModel with any
            // type argument other than int does not match here, so it must be caught by a later
            // check or it throws.
            if (viewModel is DrawingNumberParameterViewModel<int>)
                return DrawingParameterIntegerItem;
            if (viewModel is PipsParameterViewModel)
                return DrawingParameterPipsItem;
            if (viewModel is DrawingColorParameterViewModel)
                return DrawingParameterColorItem;
            if (viewModel is SwitchBooleanParameterViewModel)
                return DrawingParameterSwitchItem;
            if (viewModel is LevelDrawingParameterViewModel)
                return DrawingParameterLevelItem;
            // Header view models are matched by interface, so any class implementing
            // IHeaderDrawingParameterViewModel gets the header row unless an earlier check has
            // already matched it.
            if (viewModel is IHeaderDrawingParameterViewModel)
                return DrawingParameterHeaderItem;
            if (viewModel is PriceParameterViewModel)
                return DrawingParameterPriceItem;
            if (viewModel is DateTimeParameterViewModel)
                return DrawingParameterDateTimeItem;
            if (viewModel is ColorRowParameterViewModel)
                return DrawingParameterColorRowItem;
            if (viewModel is SliderOpacityDrawingParameterViewModel)
                return DrawingParameterOpacitySliderItem;
            if (viewModel is IDrawingLevelsParameterViewModel)
                return DrawingParameterLevelsItem;
            if (viewModel is MagnetTypeThreeButtonsParameterViewModel)
                return DrawingParameterMagnetTypeThreeButtonsItem;
            if (viewModel is MagnetTypeSelectorParameterViewModel)
                return DrawingParameterMagnetTypeSelectorItem;
            if (viewModel is TextParameterViewModel)
                return DrawingParameterTextItem;
            if (viewModel is ColorAndOpacityRowParameterViewModel)
                return DrawingParameterColorAndOpacityRowItem;

            // A null item also ends here, since every is test is false for null. The
            // null-conditional lets the message be built without a NullReferenceException in that
            // case.
            throw new ArgumentOutOfRangeException(nameof(viewModel), $"Unknown view model type: {viewModel?.GetType().Name}");
        }
    }
}
