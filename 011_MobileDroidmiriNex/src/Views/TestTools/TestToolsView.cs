/*
 * Shows the test tools menu as a full-screen fragment: a recycler list bound to the view model's
 * Items. Each row shows a title and an icon and runs its command when tapped. The fragment binds
 * the item source and, once the layout exists, installs a creator that builds one
 * TestToolsItemRecyclerViewHolder per row. Each holder then binds its own row view model.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Droid.miriNex.Converters;
using MenuIconType = Mobile.ViewModels.Services.Navigation.MenuIconType;

namespace Mobile.Droid.miriNex.Views.TestTools
{
    public class TestToolsView : BaseFullScreenFragment<ITestToolsViewModel>
    {
        #region fields

        protected override int LayoutId => 2131427995;

        #endregion

        #region views

        
        private DecoratedRecyclerView Items => FindViewById<DecoratedRecyclerView>(2131233964);

        #endregion

        #region methods

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseFragment<ITestToolsViewModel>,
                ITestToolsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Only the collection is bound here, and the per-row bindings live in the view holder.
            bindingSet.BindItemsSource(Items, model => model.Items);
         
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The creator is set after the base has built the layout, so Items resolves to the
            // list inside it. Each call returns a new holder for the given row view and binding
            // context.
            Items.SetViewHolderCreator((itemView, context)
                    => new TestToolsItemRecyclerViewHolder(itemView, context));
        }

        #endregion


    }

    public class TestToolsItemRecyclerViewHolder : BaseRecyclerViewHolder<ITestToolsItemViewModel>
    {
        #region constructors

        public TestToolsItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        #endregion

        #region views

        private TextView TitleView => FindViewById<TextView>(2131233963);
        private ImageView IconImageView => FindViewById<ImageView>(2131233962);

        #endregion



        #region methods

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<ITestToolsItemViewModel>,
                ITestToolsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The whole row view is the click target for Command. The icon type goes through
            // MenuIconTypeToResourceIdConverter to pick the image resource shown.
            bindingSet.BindClick(ItemView, vm => vm.Command)
                .BindText(TitleView, vm => vm.Title)
                .BindImageResourceFromId(IconImageView, vm => vm.IconType, MenuIconTypeToResourceIdConverter.Instance);
        }

        #endregion
    }
}
