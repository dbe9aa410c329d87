/*
 * Fills one bonus row in a list by binding a bonus view model's date, type, note and amount to
 * four text views in the row layout. The base class adds its own bindings first, and this holder
 * then adds bindings to the same binding set.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesRecyclerViewHolder : BaseRecyclerViewHolder<BonusViewModel>
    {
        public BonusesRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<BonusViewModel>, BonusViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The date shows as 24-hour time followed by day.month.year, formatted by the shared
            // string-format converter.
            bindingSet
                .BindText(DateTextView, vm => vm.Date.Value, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
            
            bindingSet
                .BindText(TypeTextView, vm => vm.Type, BonusTypeToStringConverter.Instance);

            // The note view collapses (gone) when the note is null or empty, so the row leaves no
            // gap. Otherwise it shows the note's text.
            bindingSet
                .BindVisibility(ExternalNoteTextView, vm => vm.ExternalNote, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .BindText(ExternalNoteTextView, vm => vm.ExternalNote);

            // The amount needs no converter because the view model already supplies it as text.
            bindingSet
                .BindText(AmountTextView, vm => vm.AmountText);
        }

        /// <summary>
        /// Each of these getters looks its view up by resource id on every access, with no caching.
        /// </summary>
        private TextView DateTextView { get { return FindViewById<TextView>(Resource.Id.date); } }
        private TextView TypeTextView { get { return FindViewById<TextView>(Resource.Id.type); } }
        private TextView AmountTextView { get { return FindViewById<TextView>(Resource.Id.amount); } }
        private TextView ExternalNoteTextView { get { return FindViewById<TextView>(Resource.Id.external_note); } }
    }
}
