/*
 * Drives a blotter row for an economic calendar event, and also supports a preview through
 * IViewHolderWithPreview. The constructor sets up the embedded NewsInfoView to show the
 * description and full name but hide time, name, flag and currency, because the row shows time,
 * currency and flag in its own views. The bindings give NewsInfoView its own data context,
 * NewsInfoViewModel, link the symbols button to ShowAffectedSymbolsCommand and link the whole row
 * view to ShowDetailsCommand. UpdatePreview writes only the title, straight from the view model.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar;
using Mobile.ViewModels.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class EconomicCalendarItemViewHolder : BaseRecyclerViewHolder<IEconomicCalendarItemViewModel>, IViewHolderWithPreview
    {
        #region Constructors
        public EconomicCalendarItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
            // These flags are set once, at construction, on the NewsInfoView found in this row's
            // layout.
            NewsInfoView.ShowDescription = true;
            NewsInfoView.ShowFullDescription = false;
            NewsInfoView.ShowFullName = true;

            // These parts are hidden because tvDate, tvCurrency and ivCountryFlag in this row
            // already show them.
            NewsInfoView.ShowTime = false;
            NewsInfoView.ShowName = false;
            NewsInfoView.ShowFlagAndCurrency = false;
        }
        #endregion

        #region Methods
        public void UpdatePreview(object viewModelObject)
        {
            // A direct cast: an object of another type throws InvalidCastException, and a null
            // passes the cast and then throws NullReferenceException on Title.
            IEconomicCalendarItemViewModel viewModel = (IEconomicCalendarItemViewModel)viewModelObject;
            // The title is bound nowhere in CreateBindings, so it is set only here.
            TitleTextView.Text = viewModel.Title;
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IEconomicCalendarItemViewModel>, IEconomicCalendarItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindDataContext(NewsInfoView, vm => vm.NewsInfoViewModel)
                .BindText(CurrencyTextView, vm => vm.Currency)
                .BindImageResourceFromId(CountryImageView, vm => vm.CountryCode, Mobile.Droid.miriNex.Converters.CountryCodeToFlagImageIdConverter.Instance)
                .BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand)
                .BindClickAndEnability(view, vm => vm.ShowDetailsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            ViewAffectedSymbolsButton.Text = Mobile.LocalizedStrings.MobileStrings.ViewAffectedSymbols;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Unlike the other blotter rows, the time is read from tvDate, not tvTime.
        /// </summary>
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.tvDate);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.tvTitle);

        private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.btnSymbols);

        private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.tvCurrency);

        private ImageView CountryImageView => FindViewById<ImageView>(Resource.Id.ivCountryFlag);

        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.newsInfo);
        #endregion
    }
}
