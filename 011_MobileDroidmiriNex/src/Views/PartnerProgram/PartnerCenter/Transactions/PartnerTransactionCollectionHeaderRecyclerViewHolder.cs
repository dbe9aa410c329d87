/*
 * Header row of the partner transaction list: it binds nothing and only fills the column captions
 * with localized text, which the base holder sets through Localize.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerTransactionCollectionViewModel>
    {
        public PartnerTransactionCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The ID column may be missing from the layout, so its caption is set only when the
            // view is found; the other four captions are set without a check.
            var idTextView = view.FindViewById<TextView>(2131234042);
            if (idTextView != null)
            {
                idTextView.Text = MobileStrings.ID;
            }

            view.FindViewById<TextView>(2131234041).Text = MobileStrings.Date;
            view.FindViewById<TextView>(2131234044).Text = MobileStrings.Type;
            view.FindViewById<TextView>(2131234040).Text = MobileStrings.Amount;
            view.FindViewById<TextView>(2131234043).Text = MobileStrings.Note;
        }
    }
}
