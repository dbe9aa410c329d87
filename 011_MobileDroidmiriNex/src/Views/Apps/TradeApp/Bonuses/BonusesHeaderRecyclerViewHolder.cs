/*
 * Header row of the bonuses list. It has no data bindings and only sets the Date, Type and Amount
 * column captions from localized strings during Localize.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using R = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public BonusesHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Base localization runs first, then the three captions are assigned directly.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            ColumnHeaderDate.Text = MobileStrings.Date;
            ColumnHeaderType.Text = MobileStrings.Type;
            ColumnHeaderAmount.Text = MobileStrings.Amount;
        }

        /// <summary>
        /// The lookup repeats on each property read because nothing is cached.
        /// </summary>
        private TextView ColumnHeaderDate => this.FindViewById<TextView>(R.Id.ColumnHeaderDate);

        private TextView ColumnHeaderType => this.FindViewById<TextView>(R.Id.ColumnHeaderType);

        private TextView ColumnHeaderAmount => this.FindViewById<TextView>(R.Id.ColumnHeaderAmount);
    }
}
