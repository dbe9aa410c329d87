/*
 * Tells the recycler list of indicators and their parameters how to display each item. The view
 * model's runtime type picks a view type id. That id then picks both a layout resource and a
 * factory for the matching view holder. All three methods must agree on the same id constants. The
 * moving-average and source parameters share a layout but get different holders. Any unrecognised
 * type or id throws ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Lines;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class IndicatorItemTemplateSelector : IExtendedTemplateSelector, IMvxTemplateSelector
    {
        /// <summary>
        /// These ids are the only link between GetItemViewType and the two id-based switches, so a
        /// new item kind needs a case in all three methods.
        /// </summary>
        private const int IndicatorTypeId = 0;
        private const int IntegerParameterTypeId = 1;
        private const int DoubleParameterTypeId = 2;
        private const int MovingAverageParameterTypeId = 3;
        private const int SourceParameterTypeId = 4;
        private const int ColorParameterTypeId = 5;

        /// <summary>
        /// Cases are tested in order and the first match wins. A view model that is an
        /// IExpandableGroup gets the indicator row even if it also matches a parameter type.
        /// NumberParameterViewModel&lt;int&gt; and NumberParameterViewModel&lt;double&gt; are
        /// distinct closed types and never overlap.
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            switch (viewModel)
            {
                case IExpandableGroup _:
                    return IndicatorTypeId;

                case NumberParameterViewModel<int> _:
                    return IntegerParameterTypeId;

                case NumberParameterViewModel<double> _:
                    return DoubleParameterTypeId;

                case MovingAverageParameterViewModel _:
                    return MovingAverageParameterTypeId;

                case SourceParameterViewModel _:
                    return SourceParameterTypeId;

                case ColorParameterViewModel _:
                    return ColorParameterTypeId;

                // Type patterns never match null, so a null item also ends here and throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Turns the view type id chosen above into the layout to inflate for that row.
        /// </summary>
        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case IndicatorTypeId:
                    return Resource.Layout.IndicatorItemView;

                case IntegerParameterTypeId:
                    return Resource.Layout.IntegerParameterItemView;

                case DoubleParameterTypeId:
                    return Resource.Layout.DoubleParameterItemView;

                // Both kinds inflate the same layout, which is why both of their holders look up
                // the same textInputLayoutDropDown id.
                case MovingAverageParameterTypeId:
                case SourceParameterTypeId:
                    return Resource.Layout.MovingAverageParameterItemView;

                // Colour parameters are drawn with the line-style layout.
                case ColorParameterTypeId:
                    return Resource.Layout.LineStyleParameterItemView;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a delegate that builds the holder from the inflated view and the binding
        /// context. The id-to-holder pairing must match the layout chosen in GetItemLayoutId.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case IndicatorTypeId:
                    return IndicatorRecyclerViewHolderFactory;

                case IntegerParameterTypeId:
                    return IntegerParameterViewHolderFactory;

                case DoubleParameterTypeId:
                    return DoubleParameterViewHolderFactory;

                case MovingAverageParameterTypeId:
                    return MovingAverageParameterViewHolderFactory;

                case SourceParameterTypeId:
                    return SourceParameterViewHolderFactory;

                case ColorParameterTypeId:
                    return LineStyleViewHolderFactory;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The factories are static and keep no state; each call creates a new holder.
        /// </summary>
        private static MvxRecyclerViewHolder IndicatorRecyclerViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new IndicatorRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder MovingAverageParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new MovingAverageParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder SourceParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new SourceParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder IntegerParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new IntegerParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder DoubleParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new DoubleParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder LineStyleViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new LineStyleViewHolder(view, bindingContext);
        }
    }
}
