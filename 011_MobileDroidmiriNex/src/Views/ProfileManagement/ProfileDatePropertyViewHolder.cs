/*
 * Binds one date row of a profile list to its view model. A NullableDateEditText shows and edits
 * the value, takes both its hint and its picker dialog title from the property title, and changes
 * its error styling and background when the view model reports warnings.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.DateAndTime;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileDatePropertyViewHolder : BaseRecyclerViewHolder<KycProfileDatePropertyViewModel>
    {
        public ProfileDatePropertyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
            context)
        {
        }

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<KycProfileDatePropertyViewModel>, KycProfileDatePropertyViewModel> bindingSet)
        {
            // Every binding below targets this one control, found by its id in the row layout.
            var dateInput = view.FindViewById<NullableDateEditText>(Resource.Id.nullableDateEditText);
            bindingSet.BindProperty(dateInput, x => x.Error, x => x.ErrorOrWarning)
                .BindProperty(dateInput, x => x.ErrorTextAppearance, x => x.HasWarnings, BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Style.TextAppearance_Main_FontSizeSmall, Resource.Style.TextAppearance_Material_Caption_Error))
                .BindProperty(dateInput, x => x.BackgroundColorResourceId, x => x.HasWarnings, BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Color.warning, Android.Resource.Color.Transparent))
                .BindProperty(dateInput, x => x.Date, x => x.Value)
                .BindProperty(dateInput, x => x.DefaultDateTimeForPicker, x => x.DefaultValue)
                .BindProperty(dateInput, x => x.Text, x => x.TextValue, StringFormatConverter.Instance, "{0:dd/MM/yyyy}", BindingMode.OneWay)
                .BindProperty(dateInput, x => x.Hint, x => x.Title)
                .BindProperty(dateInput, x => x.DialogTitle, x => x.Title, BindingMode.OneWay)
                .BindEnability(dateInput, model => model.IsEnabled);

            // Passes the binding set to the base implementation once the date control's bindings
            // are added.
            base.CreateBindings(view, bindingSet);
        }
    }
}
