/*
 * Binds one holiday row in a recycler list: the holiday's name and its start and end dates, in the
 * user's time zone, fill three text views. Whether the holiday is happening now recolors those
 * three views and the two dash separators between them. CreateBindings builds all of this on the
 * base holder's binding set, and Localize fills the dashes. Each view property calls FindViewById
 * again every time it is read.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    public sealed class SymbolInfoHolidayViewHolderCreator : BaseRecyclerViewHolder<ISymbolHolidayViewModel>
    {
        public SymbolInfoHolidayViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolHolidayViewModel>, ISymbolHolidayViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(Title, vm => vm.Name)
                .BindText(StartDate, vm => vm.StartDateInUserTimeZone)
                .BindText(EndDate, vm => vm.EndDateInUserTimeZone)
                .BindOneWay(Title, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(StartDate, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(EndDate, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(Dash1, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(Dash2, SetIsSelectedLabelColor, vm => vm.IsHappeningNow);
        }

        /// <summary>
        /// True picks the theme's colorText and false picks colorTextInverse, both resolved through
        /// GetMaterialColor on that same view. The null-conditional skips the call when the lookup
        /// found no view. Despite the name, the flag comes from IsHappeningNow.
        /// </summary>
        private static void SetIsSelectedLabelColor(TextView textView, bool textShouldBeColored)
        {
            textView?.SetTextColor(textShouldBeColored ? textView.GetMaterialColor(Resource.Attribute.colorText) : textView.GetMaterialColor(Resource.Attribute.colorTextInverse));
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The dashes are fixed text, not localized strings, but they are set in this hook
            // after the base class has run.
            Dash1.Text = "-";
            Dash2.Text = "-";
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.Title);
        private TextView Dash1 => FindViewById<TextView>(Resource.Id.Dash1);
        private TextView StartDate => FindViewById<TextView>(Resource.Id.StartDate);
        private TextView Dash2 => FindViewById<TextView>(Resource.Id.Dash2);
        private TextView EndDate => FindViewById<TextView>(Resource.Id.EndDate);
    }
}
