/*
 * A view holder for agreement items. It finds the ProfileAgreementPropertyView in the item layout
 * and gives it the whole item view model as its data context, so that view's own bindings do all
 * the work.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using AndroidId = Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	public class ProfileAgreementPropertyViewHolder : BaseRecyclerViewHolder<IKycProfileAgreementPropertyViewModel>
	{
		public ProfileAgreementPropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{ }

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileAgreementPropertyViewModel>, IKycProfileAgreementPropertyViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The id is looked up in the item layout that the template selector pairs with this
			// holder.
			var agreementPropertyView = view.FindViewById<ProfileAgreementPropertyView>(AndroidId.template_boolean_property_view);

			// model => model passes the item view model itself on, not one of its properties.
			bindingSet.BindDataContext(agreementPropertyView, model => model);
		}
	}
}
