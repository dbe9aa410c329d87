/*
 * A dropdown adapter that can build its rows through caller-supplied creator delegates, one for
 * dropdown rows and one for the selected-item view. The selected-item view gets extra end padding
 * equal to the drop-arrow width so its text stays clear of the arrow. GetItemText turns a raw item
 * into display text through an optional converter. IsRawValue finds which raw item a piece of text
 * came from by matching the item's plain ToString. Every view it returns copies Enabled from
 * Owner, so Owner must be set before any view is requested.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class MaterialBindableSpinnerAdapter : MvxFilteringAdapter
    {
        public MaterialBindableSpinnerAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
            // Read once at construction; the cast truncates the dimension to whole pixels.
            _arrowWidthPixels = (int)context.Resources.GetDimension(Resource.Dimension.arrow_drop_image_view_width);
        }

        public View Owner { get; set; }

        /// <summary>
        /// Display text for the item at position, after the optional converter.
        /// </summary>
        public string GetItemText(int position)
        {
            var rawItem = GetRawItem(position);
            var itemText = GetStringValue(rawItem);

            return itemText;
        }

        private string GetStringValue(object item)
        {
            // The converter is called with a null parameter. If there is no converter, or it
            // returns null, the raw item's own ToString is used.
            return (_selectedItemValueConverter?.Convert(item, null) ?? item).ToString();
        }

        /// <summary>
        /// Matches against each item's unconverted ToString and returns the first hit. For example,
        /// items "EUR" and "USD" with text "USD" give index 1. A null source or null text gives -1
        /// and false.
        /// </summary>
        public bool IsRawValue(string text, out int index)
        {
            if (ItemsSource == null || text == null)
            {
                index = -1;

                return false;
            }

            index = ItemsSource
                .OfType<object>()
                .Select(i => i.ToString())
                .IndexOf(text);
            return index >= 0;
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // The selected-item path is used only when the template is the item template and a
            // selected-item creator has been set.
            if (templateId == ItemTemplateId && _selectedItemCreator != null)
            {
                var selectedItemView = _selectedItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);

                // Keeps the view's own padding and widens only the end side by the arrow width, so
                // RTL layouts pad the correct side.
                selectedItemView.Content.SetPaddingRelative(selectedItemView.Content.PaddingStart, selectedItemView.Content.PaddingTop,
                    selectedItemView.Content.PaddingEnd + _arrowWidthPixels, selectedItemView.Content.PaddingBottom);

                return selectedItemView;
            }

            // Anything without a matching creator falls back to the base binding view.
            return templateId == DropDownItemTemplateId && _dropDownItemCreator != null
                ? _dropDownItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId)
                : base.CreateBindableView(dataContext, parent, templateId);
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);

            // Owner must be non-null by the time rows are built, so that rows follow the owner's
            // enabled state.
            view.Enabled = Owner.Enabled;

            return view;
        }

        private readonly int _arrowWidthPixels;

        // ReSharper disable once InconsistentNaming
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropDownItemCreator;
        // ReSharper disable once InconsistentNaming
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemCreator;
        private IValueConverter _selectedItemValueConverter;

        public void SetItemViewCreator(
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> dropDownCreator,
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator = null,
            IValueConverter selectedItemValueConverter = null)
        {
            _dropDownItemCreator = dropDownCreator;
            // If no selected-item creator is given, the dropdown creator also builds the selected
            // view, which still gets the arrow padding.
            _selectedItemCreator = selectedItemCreator ?? dropDownCreator;
            _selectedItemValueConverter = selectedItemValueConverter;
        }
    }
}
