/*
 * List item view that shows one currency, with a plain currency name string as its data context.
 * Its private constructor forces creation through CreateAndInitialize. Its bindings turn that one
 * string into the label text, an icon resource and the icon's visibility.
 */
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Core.Binding.BindingContext;
using Google.Android.Material.Chip;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CurrencySelectedItemView : BaseListItemView<CurrencySelectedItemView, string>
    {
        /// <summary>
        /// The constructor is private, so instances come only from CreateAndInitialize, which calls
        /// Initialize before returning them.
        /// </summary>
        private CurrencySelectedItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId) 
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static CurrencySelectedItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
        {
            var result = new CurrencySelectedItemView(layoutInflaterHolder, dataContext, parent, templateId);
            result.Initialize();
            return result;
        }

        protected override void CreateBindings(BindingDescriptionSet<CurrencySelectedItemView, string> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The data context is the string itself, so the identity lambda binds the whole name
            // to the label.
            bindingSet.BindText(CurrencyNameTextView, currencyName => currencyName);

            // Both bindings read the same name. The converters decide which image resource to show
            // and whether the image view is visible at all.
            bindingSet
                .BindImageResourceFromId(
                    CurrencyImageView,
                    currencyName => currencyName, 
                    CurrencyNameToImageIdConverter.Instance)
                .BindVisibility(
                    CurrencyImageView,
                    currencyName => currencyName,
                    CurrencyNameToIconVisibilityConverter.Instance);
        }

        private Android.Widget.TextView CurrencyNameTextView => Content.FindViewById<Android.Widget.TextView>(Resource.Id.currency_name_text_view);

        private Android.Widget.ImageView CurrencyImageView => Content.FindViewById<Android.Widget.ImageView>(Resource.Id.currency_image_image_view);
    }
}
