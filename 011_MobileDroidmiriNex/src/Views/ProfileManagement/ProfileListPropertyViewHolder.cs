/*
 * Binds a selectable profile property row: a title whose text style follows the view model, and a
 * ComboBox of options with its selection. A warning message's text, color and visibility follow
 * the view model's warning state, and so does the row background. The holder binds to itself for
 * TitleStyle, so the style is applied through the property setter. When the row is attached to a
 * window, its warning image is hidden.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileListPropertyViewHolder : BaseRecyclerViewHolder<IKycProfileListPropertyViewModel>
    {
        /// <summary>
        /// The warning text color, red as in the list row with an info icon.
        /// </summary>
        private const int WarningTextColorResourceId = Resource.Color.color_red;

        public ProfileListPropertyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {

        }

        /// <summary>
        /// These properties run a view lookup on every access rather than caching the result.
        /// </summary>
        private ConstraintLayout ViewHolder => this.FindViewById<ConstraintLayout>(Resource.Id.listPropertyViewHolder);

        private ComboBox OptionsSelector => this.FindViewById<ComboBox>(Resource.Id.OptionsSelector);

        private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.TitleTextView);

        private TextView WarningMessage => this.FindViewById<TextView>(Resource.Id.WarningMessage);

        private TitleStyle _titleStyle;
        [UsedImplicitly]
        public TitleStyle TitleStyle
        {
            get => _titleStyle;
            // Setting the style applies it to the title at once, converted to a text appearance
            // id. The TitleStyle binding below calls this setter.
            set
            {
                _titleStyle = value;
                TitleTextView.SetTextAppearanceCompat(ItemView.Context, TitleStyleToSpinnerTitleStyleIdConverter.Convert(_titleStyle));
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileListPropertyViewModel>, IKycProfileListPropertyViewModel> bindingSet)
        {
            // Option rows show each item's Title and use IsDisabled to color the text. This is set
            // up before the options are bound below.
            OptionsSelector.Adapter.SetColoredTextItemView<Mobile.ViewModels.Controls.ListOption.IListOptionViewModel>(item => item.Title, item => item.IsDisabled);

            bindingSet
                .BindText(TitleTextView, model => model.Title)
                .BindProperty(this, model => model.TitleStyle, model => model.TitleStyle)
                .BindText(WarningMessage, vm => vm.ErrorOrWarning)
                .BindOneWay(WarningMessage, (TextView v, bool hasWarnings) => v.SetTextColor(ConvertHasWarningsToColor(hasWarnings, v)), vm => vm.HasWarnings)
                .BindVisibility(WarningMessage, vm => vm.ErrorOrWarning, StringEmptyToInvisibleConverter.Instance)
                .BindBackgroundResourceId(ViewHolder, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.warning, Android.Resource.Color.Transparent))
                .BindComboBox(OptionsSelector, vm => vm.Options, vm => vm.Selected)
                .BindEnability(OptionsSelector, vm => vm.IsEnabled);

            base.CreateBindings(view, bindingSet);
        }

        private static Color ConvertHasWarningsToColor(bool hasWarnings, View view)
        {
            // Warnings use the fixed red resource. Otherwise the theme's colorOnPrimary is
            // resolved for the view.
            return hasWarnings
                ? view.GetColorById(WarningTextColorResourceId)
                : view.GetMaterialColor(Resource.Attribute.colorOnPrimary);
        }

        public override void OnAttachedToWindow()
        {
            // The constant is a view id. The warning image is set to Gone every time the row
            // attaches, before the base handling runs.
            const int imageWarningVisibility = Resource.Id.warningImage;
            var imageWarning = this.FindViewById<ImageView>(imageWarningVisibility);
            imageWarning.Visibility = ViewStates.Gone;
            base.OnAttachedToWindow();
        }
    }
}
