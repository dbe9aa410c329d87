/*
 * Displays one currency entry in a drop-down, with the currency name string itself as the data
 * context. The name is shown as text and is also turned into an image resource through a
 * converter.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CurrencyDropDownItemView : BaseListItemView<CurrencyDropDownItemView, string>
    {
        /// <summary>
        /// The constructor is private, so instances come only from CreateAndInitialize.
        /// </summary>
        CurrencyDropDownItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Constructs the view and calls Initialize before returning it, so a caller never receives
        /// an uninitialized item.
        /// </summary>
        public static CurrencyDropDownItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, ViewGroup parent, int templateId)
        {
            var itemView = new CurrencyDropDownItemView(layoutInflaterHolder, dataContext, parent, templateId);
            itemView.Initialize();
            return itemView;
        }

        protected override void CreateBindings(BindingDescriptionSet<CurrencyDropDownItemView, string> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Both bindings use the whole string as their source: once as the label, and once fed
            // to CurrencyNameToImageIdConverter to pick the image.
            bindingSet.BindText(CurrencyNameTextView, currencyName => currencyName).BindImageResourceFromId(CurrencyImageView, currencyName => currencyName, CurrencyNameToImageIdConverter.Instance);
        }

        /// <summary>
        /// Lookups go through Content rather than the item view itself.
        /// </summary>
        TextView CurrencyNameTextView => Content.FindViewById<TextView>(Resource.Id.currencyNameTextView);
        ImageView CurrencyImageView => Content.FindViewById<ImageView>(Resource.Id.currencyImageView);
    }
}
