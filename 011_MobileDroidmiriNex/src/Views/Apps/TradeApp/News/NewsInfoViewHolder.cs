/*
 * Provides the row types for the news list. NewsItemTemplateSelector maps each item to a kind by
 * the view-model interface it implements. It then maps that kind to a layout resource and to a
 * factory that builds the holder. NewsInfoViewHolder handles plain news rows: it passes its whole
 * view model to an embedded NewsInfoView, with the description and full name hidden.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsInfoViewHolder : BaseRecyclerViewHolder<INewsInfoViewModel>
    {
        /// <summary>
        /// The flags are set once for each holder, so every row this holder later shows keeps the
        /// compact form.
        /// </summary>
        public NewsInfoViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
            NewsInfoView.ShowDescription = false;
            NewsInfoView.ShowFullName = false;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<INewsInfoViewModel>, INewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The embedded view gets the row's view model itself as its data context.
            bindingSet.BindDataContext(NewsInfoView, vm => vm);
        }

        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.NewsInfoView);

        public bool DoNotMoveRegion => false;
    }

    public class NewsItemTemplateSelector : TemplateSelectorBase<NewsInfoTypeKind>
    {
        /// <summary>
        /// INewsInfoViewModel is tested first, so an item that implements both interfaces is
        /// treated as a plain news row. An item of any other type throws InvalidOperationException.
        /// </summary>
        protected override NewsInfoTypeKind GetItemKind(object item)
        {
            if (item is INewsInfoViewModel)
            {
                return NewsInfoTypeKind.NewsInfo;
            }
            else if (item is IHeaderNewsInfoViewModel)
            {
                return NewsInfoTypeKind.NewsInfoHeader;
            }
            throw new System.InvalidOperationException($"Can't determinate type kind for {item.GetType()}");
        }
        /// <summary>
        /// Each kind that GetItemKind returns has an entry both here and in the factory dictionary
        /// below.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<NewsInfoTypeKind, int> ViewKindToLayoutIdDictionary { get; } = new System.Collections.Generic.Dictionary<NewsInfoTypeKind, int>
        {
            {NewsInfoTypeKind.NewsInfo, Resource.Layout.NewsInfoView},
            {NewsInfoTypeKind.NewsInfoHeader, Resource.Layout.NewsInfoHeaderView}
        };

        protected override System.Collections.Generic.Dictionary<NewsInfoTypeKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new System.Collections.Generic.Dictionary<NewsInfoTypeKind, ViewHolderFactory>
        {
                {NewsInfoTypeKind.NewsInfo, (view, context) => new NewsInfoViewHolder (view, context)},
                {NewsInfoTypeKind.NewsInfoHeader, (view, context) => new HeaderNewsInfoViewHolder(view, context)}
            };
    }
}
