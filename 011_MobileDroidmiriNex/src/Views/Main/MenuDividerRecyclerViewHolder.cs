/*
 * Holds a menu separator row. It adds no bindings of its own and relies on the base recycler view
 * holder.
 */
using Android.Views;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuDividerRecyclerViewHolder : BaseRecyclerViewHolder<MenuSeparatorViewModel>
    {
        public MenuDividerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        { }
    }
}
