/*
 * Builds the two list item views of the language combo box from one set of bindings: a one-way
 * binding sets the title to the language name looked up from the item's culture name, and a second
 * maps the same culture name to a flag image through a converter. The selected-item holder
 * inherits those bindings and differs only in the layout its factory inflates. Both types are made
 * only through CreateAndInitialize, which pairs construction with the call to Initialize.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Localization;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>A row of the language combo box's list: the language's flag and its own name.</summary>
    public class SelectLanguageDropdownItemHolder : BaseListItemView<SelectLanguageDropdownItemHolder, ILanguage>
    {
        protected SelectLanguageDropdownItemHolder(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(inflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Looked up in Content on every access, not cached; both views must exist in each layout
        /// used, or the binding gets null.
        /// </summary>
        private ImageView FlagImageView => Content.FindViewById<ImageView>(Resource.Id.recycler_view_item_language_image_view);
        private TextView TitleTextView => Content.FindViewById<TextView>(Resource.Id.title);

        public static SelectLanguageDropdownItemHolder CreateAndInitialize(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            // The layout is always the dropdown item layout; the derived holder's factory supplies
            // its own.
            var result = new SelectLanguageDropdownItemHolder(inflaterHolder, dataContext, parent, Resource.Layout.select_language_drop_down_item);
            result.Initialize();
            return result;
        }

        protected override void CreateBindings(BindingDescriptionSet<SelectLanguageDropdownItemHolder, ILanguage> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Both bindings read CultureName: the text goes through GetLanguageName, and the image
            // goes through the flag converter.
            bindingSet
                .BindOneWay(TitleTextView, (v, cultureName) => v.Text = SelectLanguageDialogViewModel.GetLanguageName(cultureName), vm => vm.CultureName)
                .BindImageResourceFromId(FlagImageView, vm => vm.CultureName, CultureInfoNameToFlagImageIdConverter.Instance);
        }
    }

    /// <summary>The chosen language as the closed combo box shows it: the same flag and name.</summary>
    public sealed class SelectLanguageSelectedItemHolder : SelectLanguageDropdownItemHolder
    {
        /// <summary>
        /// Private, so this holder is made only by its own factory.
        /// </summary>
        private SelectLanguageSelectedItemHolder(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(inflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// The new modifier hides the base factory, so calling it on this type builds this type
        /// with the selected-item layout.
        /// </summary>
        public static new SelectLanguageSelectedItemHolder CreateAndInitialize(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var result = new SelectLanguageSelectedItemHolder(inflaterHolder, dataContext, parent, Resource.Layout.select_language_selected_item);
            result.Initialize();
            return result;
        }
    }
}
