/*
 * Binds one loaded-feature row on a test screen. The feature key and the first requested type are
 * always bound. Customer type and customer feature key each have a title and value pair that is
 * hidden when the value is null. The title labels are fixed English text set in Localize.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.Features;

namespace Mobile.Droid.miriNex.TestInstrumentation.Features
{
	public sealed class FeatureRecyclerViewHolder : BaseRecyclerViewHolder<ILoadedFeatureViewModel>
	{
		public FeatureRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		private TextView FeatureNameTextView => FindViewById<TextView>(Resource.Id.featureNameTextView);
		private TextView FirstRequestedTypeTitleTextView => FindViewById<TextView>(Resource.Id.firstRequestedTypeTitleTextView);
		private TextView FirstRequestedTypeNameTextView => FindViewById<TextView>(Resource.Id.firstRequestedTypeNameTextView);
		private TextView CustomerTypeTitleTextView => FindViewById<TextView>(Resource.Id.customerTypeTitleTextView);
		private TextView CustomerTypeNameTextView => FindViewById<TextView>(Resource.Id.customerTypeNameTextView);
		private TextView CustomerFeatureTitleTextView => FindViewById<TextView>(Resource.Id.customerFeatureTitleTextView);
		private TextView CustomerFeatureNameTextView => FindViewById<TextView>(Resource.Id.customerFeatureNameTextView);

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ILoadedFeatureViewModel>, ILoadedFeatureViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each optional value drives both its value view and its title view through
			// NullToGoneNotNullToVisibleConverter. For example, a null CustomerType hides both the
			// Customer Type label and its value, and a non-null one shows both.
			bindingSet
				.BindText(FeatureNameTextView, vm => vm.FeatureKey)
				.BindText(FirstRequestedTypeNameTextView, vm => vm.FirstRequestedType)
				.BindText(CustomerTypeNameTextView, vm => vm.CustomerType)
				.BindVisibility(CustomerTypeNameTextView, vm => vm.CustomerType, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(CustomerTypeTitleTextView, vm => vm.CustomerType, NullToGoneNotNullToVisibleConverter.Instance)
				.BindText(CustomerFeatureNameTextView, vm => vm.CustomerFeatureKey)
				.BindVisibility(CustomerFeatureNameTextView, vm => vm.CustomerFeatureKey, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(CustomerFeatureTitleTextView, vm => vm.CustomerFeatureKey, NullToGoneNotNullToVisibleConverter.Instance);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			// Each title view is null-checked before its text is set, so a missing view is skipped
			// rather than throwing. FirstRequestedTypeTitleTextView has no visibility binding, so
			// it stays visible.
			if (FirstRequestedTypeTitleTextView != null) FirstRequestedTypeTitleTextView.Text = "First Requested Type: ";
			if (CustomerTypeTitleTextView != null) CustomerTypeTitleTextView.Text = "Customer Type: ";
			if (CustomerFeatureTitleTextView != null) CustomerFeatureTitleTextView.Text = "Customer Feature: ";
		}
	}
}
