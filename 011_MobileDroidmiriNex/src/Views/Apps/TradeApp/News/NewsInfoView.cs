/*
 * Compound view that inflates the news_info_view layout and shows one news entry from an
 * INewsInfoViewModel: time, currency, country flag, name, volatility icon, actual, consensus and
 * previous results, and an HTML description. Six boolean options control which parts are visible
 * and whether the name and description are line-capped. Each setter stores its value and reapplies
 * every option, but applying is skipped until the layout is inflated, and OnLayoutReady applies
 * them once it is. Data reaches the child views through bindings, while the fixed title labels are
 * set in Localize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>
    /// The "mirinex." prefix forms the Java class name that layout XML uses for this view.
    /// Renaming the view or the prefix breaks any layout that references the old name.
    /// </summary>
    [Register("mirinex." + nameof(NewsInfoView))]
    public class NewsInfoView : BindableConstraintView<NewsInfoView, INewsInfoViewModel>
    {
        /// <summary>
        /// Line cap for the description when ShowFullDescription is false; int.MaxValue replaces it
        /// when true.
        /// </summary>
        private const int DescriptionMaxLinesCount = 6;
        /// <summary>
        /// The name is cut to one line only when ShowFullName is false, which is not the default.
        /// </summary>
        private const int NameMaxLinesCount = 1;
        
        /// <summary>
        /// _showFullDescription is the only option that starts false, so a view left at its
        /// defaults shows every part, with the description capped at six lines and the name
        /// uncapped.
        /// </summary>
        private bool _showFullDescription;
        private bool _showDescription = true;
        private bool _showFlagAndCurrency = true;
        private bool _showFullName = true;
        private bool _showName = true;
        private bool _showTime = true;

        /// <summary>
        /// The (Context, IAttributeSet) constructor is the one Android calls when inflating the
        /// view from layout XML.
        /// </summary>
        public NewsInfoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.news_info_view;
        
        /// <summary>
        /// Each child-view property calls FindViewById on every access rather than caching the
        /// result, so none of them can find a view before inflation; TryToUpdateViewingOptions
        /// guards against this with IsLayoutInflated.
        /// </summary>
        private Android.Widget.TextView TimeTextView => FindViewById<Android.Widget.TextView>(Resource.Id.time_text_view);
        
        private Android.Widget.ImageView TimeImageView => FindViewById<Android.Widget.ImageView>(Resource.Id.time_image_view);

        private Android.Widget.TextView CurrencyTextView => FindViewById<Android.Widget.TextView>(Resource.Id.currency_text_view);
        
        private Android.Widget.ImageView CountryImageView => FindViewById<Android.Widget.ImageView>(Resource.Id.country_image_view);
        
        private Android.Widget.TextView NameTextView => FindViewById<Android.Widget.TextView>(Resource.Id.name_text_view);
        
        private Android.Widget.ImageView VolatilityImageView => FindViewById<Android.Widget.ImageView>(Resource.Id.volatility_image_view);
        
        private Android.Widget.TextView VolatilityTextView => FindViewById<Android.Widget.TextView>(Resource.Id.volatility_text_view);
        
        private Android.Widget.TextView ActualResultTextView => FindViewById<Android.Widget.TextView>(Resource.Id.actual_result_text_view);
        
        private Android.Widget.TextView ActualResultTitleTextView => FindViewById<Android.Widget.TextView>(Resource.Id.actual_result_title_text_view);
        
        private Android.Widget.TextView ConsensusResultTextView => FindViewById<Android.Widget.TextView>(Resource.Id.consensus_result_text_view);
        
        private Android.Widget.TextView ConsensusResultTitleTextView => FindViewById<Android.Widget.TextView>(Resource.Id.consensus_result_title_text_view);
        
        private Android.Widget.TextView PreviousResultTextView => FindViewById<Android.Widget.TextView>(Resource.Id.previous_result_text_view);
        
        private Android.Widget.TextView PreviousResultTitleTextView => FindViewById<Android.Widget.TextView>(Resource.Id.previous_result_title_text_view);
        
        private Android.Widget.TextView DescriptionTextView => FindViewById<Android.Widget.TextView>(Resource.Id.description_text_view);

        /// <summary>
        /// Each option setter stores its value first and then reapplies all options together, so
        /// setting several options in a row reapplies the full state each time.
        /// </summary>
        public bool ShowDescription
        {
            get => _showDescription;
            set
            {
                _showDescription = value;

                TryToUpdateViewingOptions();
            }
        }
        
        public bool ShowFullDescription
        {
            get => _showFullDescription;
            set
            {
                _showFullDescription = value;

                TryToUpdateViewingOptions();
            }
        }
        
        public bool ShowTime
        {
            get => _showTime;
            set
            {
                _showTime = value;

                TryToUpdateViewingOptions();
            }
        }
        
        public bool ShowName
        {
            get => _showName;
            set
            {
                _showName = value;

                TryToUpdateViewingOptions();
            }
        }
        
        public bool ShowFlagAndCurrency
        {
            get => _showFlagAndCurrency;
            set
            {
                _showFlagAndCurrency = value;

                TryToUpdateViewingOptions();
            }
        }
        
        public bool ShowFullName
        {
            get => _showFullName;
            set
            {
                _showFullName = value;

                TryToUpdateViewingOptions();
            }
        }

        /// <summary>
        /// Applies all six options together from the fields, so the order in which they were set
        /// does not matter. It returns early before inflation, when the child views cannot be
        /// found; the stored values are kept and OnLayoutReady applies them later.
        /// </summary>
        private void TryToUpdateViewingOptions()
        {
            if (!IsLayoutInflated)
            {
                return;
            }

            // Example: with ShowFullDescription false, the description shows at most 6 lines;
            // setting it true raises the limit to int.MaxValue, which in practice removes the cap.
            DescriptionTextView.SetMaxLines(ShowFullDescription ? int.MaxValue : DescriptionMaxLinesCount);
            NameTextView.SetMaxLines(ShowFullName ? int.MaxValue : NameMaxLinesCount);

            DescriptionTextView.Visibility = ShowDescription.ToViewState();
            TimeTextView.Visibility = ShowTime.ToViewState();
            TimeImageView.Visibility = ShowTime.ToViewState();
            // The flag and the currency text share one option, so they always hide or show
            // together; the time text and its icon likewise share ShowTime.
            CountryImageView.Visibility = ShowFlagAndCurrency.ToViewState();
            CurrencyTextView.Visibility = ShowFlagAndCurrency.ToViewState();
            NameTextView.Visibility = ShowName.ToViewState();
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            
            // Applies any options that a host set while the layout was not yet inflated.
            TryToUpdateViewingOptions();
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<NewsInfoView, INewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The description passes through HtmlStringFormatConverter. The flag and volatility
            // images get resource ids that converters produce from CountryCode and Volatility, not
            // the raw values.
            bindingSet.BindText(TimeTextView, vm => vm.UserDateTimeString)
                      .BindText(CurrencyTextView,vm => vm.Currency)
                      .BindText(NameTextView, vm => vm.Name)
                      .BindText(ActualResultTextView, vm => vm.ActualResultString)
                      .BindText(ConsensusResultTextView, vm => vm.ConsensusResultString)
                      .BindText(PreviousResultTextView, vm => vm.PreviousResultString)
                      .BindText(DescriptionTextView, vm => vm.HtmlDescription, HtmlStringFormatConverter.Instance)
                      .BindImageResourceFromId(CountryImageView, vm => vm.CountryCode, CountryCodeToFlagImageIdConverter.Instance)
                      .BindImageResourceFromId(VolatilityImageView, vm => vm.Volatility, VolatilityToImageIdConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();
            
            // These title labels have no view-model binding; their text comes from the localized
            // strings when Localize runs.
            VolatilityTextView.Text = MobileStrings.Volatility;
            ActualResultTitleTextView.Text = MobileStrings.Actual;
            ConsensusResultTitleTextView.Text = MobileStrings.Consensus;
            PreviousResultTitleTextView.Text = MobileStrings.Previous;
        }
    }
}
