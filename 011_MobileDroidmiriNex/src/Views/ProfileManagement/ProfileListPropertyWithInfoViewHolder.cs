/*
 * Row for a KYC property chosen from a list, with a title, a combo box, a warning line and an info
 * icon. CreateBindings first sets up the combo box adapter so each option shows its Title,
 * coloured by IsDisabled. It then binds the title text and style, the warning text, colour and
 * visibility, and a red-tinted background while HasWarnings is set. It also binds the info icon's
 * command and the combo box's options, selection and enabled state. The TitleStyle setter restyles
 * the title at once, and the icon is made visible whenever the row attaches.
 */
using System.Linq.Expressions;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileListPropertyWithInfoViewHolder : BaseRecyclerViewHolder<IKycProfileListWithInfoPropertyViewModel>
    {
        /// <summary>
        /// Each of these views is found again through FindViewById on every access.
        /// </summary>
        private ConstraintLayout ViewHolder => FindViewById<ConstraintLayout>(Resource.Id.ViewHolder);
        private ComboBox OptionsSelector => FindViewById<ComboBox>(Resource.Id.OptionsSelector);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView WarningMessage => FindViewById<TextView>(Resource.Id.WarningTextView);
        private ImageView AdditionalInfoIcon => FindViewById<ImageView>(Resource.Id.AdditionalInfoIconImageView);

        private TitleStyle _titleStyle;

        public ProfileListPropertyWithInfoViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
        
        /// <summary>
        /// This is the target of the BindProperty call in CreateBindings, which pushes the view
        /// model's TitleStyle here; the attribute marks it as used even though no code calls it
        /// directly.
        /// </summary>
        [UsedImplicitly]
        public TitleStyle TitleStyle
        {
            get => _titleStyle;
            set
            {
                _titleStyle = value;
                // Each assignment, even of an unchanged value, converts the style to a text
                // appearance resource and applies it to the title.
                TitleTextView.SetTextAppearanceCompat(ItemView.Context, TitleStyleToSpinnerTitleStyleIdConverter.Convert(_titleStyle));
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileListWithInfoPropertyViewModel>, IKycProfileListWithInfoPropertyViewModel> bindingSet)
        {
            // The adapter's item rendering is set up before the options are bound below.
            OptionsSelector.Adapter.SetColoredTextItemView<IListOptionViewModel>(item => item.Title,
                item => item.IsDisabled);
            
            bindingSet
                .BindText(TitleTextView, model => model.Title)
                .BindProperty(this, model => model.TitleStyle, model => model.TitleStyle)
                .BindText(WarningMessage, vm => vm.ErrorOrWarning)
                .BindOneWay(WarningMessage, (v, hasWarnings) =>
                {
                    // When HasWarnings is true the text uses color_red; otherwise it uses the
                    // theme's OnSurface colour.
                    v.SetTextColor(ConvertHasWarningsToColor(hasWarnings, v));
                }, vm => vm.HasWarnings)
                .BindVisibility(WarningMessage, vm => vm.ErrorOrWarning, StringEmptyToInvisibleConverter.Instance)
                .BindBackgroundResourceId(ViewHolder, vm => vm.HasWarnings, BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Color.color_red_transparent, Android.Resource.Color.Transparent))
                .BindClickAndEnability(AdditionalInfoIcon, vm => vm.ShowAdditionalInfoCommand);

            bindingSet
                .BindComboBox(OptionsSelector, vm => vm.Options, vm => vm.Selected)
                .BindEnability(OptionsSelector, vm => vm.IsEnabled);
            
            base.CreateBindings(view, bindingSet);
        }

        private static Color ConvertHasWarningsToColor(bool hasWarnings, View view)
        {
            return hasWarnings
                ? view.GetColorById(Resource.Color.color_red)
                : view.GetMaterialColor(Resource.Attribute.OnSurfaceAttribute);
        }

        /// <summary>
        /// Forces the icon visible on every attach, whatever visibility it had before, and then
        /// calls the base method.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            AdditionalInfoIcon.SetVisible();
            base.OnAttachedToWindow();
        }
    }
}
