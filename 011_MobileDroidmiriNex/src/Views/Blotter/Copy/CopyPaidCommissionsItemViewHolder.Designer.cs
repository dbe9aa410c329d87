#pragma warning disable 1591

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "8.8.0.0")]
    public partial class CopyPaidCommissionsItemViewHolder
    {
        private global::Android.Widget.ImageView IconView => this.FindViewById<global::Android.Widget.ImageView>(2131231137);
        
        private global::Android.Widget.TextView TitleTextView => this.FindViewById<global::Android.Widget.TextView>(2131231139);
        
        private global::Android.Widget.TextView TimeTextView => this.FindViewById<global::Android.Widget.TextView>(2131231138);
        
        private global::Android.Widget.TextView AccountTextView => this.FindViewById<global::Android.Widget.TextView>(2131231136);
        
        private global::Android.Widget.TextView DescriptionTextView => this.FindViewById<global::Android.Widget.TextView>(2131231143);
        
        private global::Android.Widget.TextView CurrentBalanceTextView => this.FindViewById<global::Android.Widget.TextView>(2131231141);
        
        private global::Android.Widget.TextView CurrentBalanceValueTextView => this.FindViewById<global::Android.Widget.TextView>(2131231142);
        
        private global::Android.Widget.TextView ManagementFeeTextView => this.FindViewById<global::Android.Widget.TextView>(2131231144);
        
        private global::Android.Widget.TextView ManagementFeeValueTextView => this.FindViewById<global::Android.Widget.TextView>(2131231145);
        
        private global::Android.Widget.TextView PerformanceFeeTextView => this.FindViewById<global::Android.Widget.TextView>(2131231146);
        
        private global::Android.Widget.TextView PerformanceFeeValueTextView => this.FindViewById<global::Android.Widget.TextView>(2131231147);
        
        private global::Android.Widget.TextView TotalFeeTextView => this.FindViewById<global::Android.Widget.TextView>(2131231149);
        
        private global::Android.Widget.TextView TotalFeeValueTextView => this.FindViewById<global::Android.Widget.TextView>(2131231150);
        
        private global::Android.Widget.TextView TransactionIdsTextView => this.FindViewById<global::Android.Widget.TextView>(2131231151);
        
        private global::Android.Widget.TextView TransactionIdsValueTextView => this.FindViewById<global::Android.Widget.TextView>(2131231152);
        
        private global::Android.Widget.ImageView WalletImageView => this.FindViewById<global::Android.Widget.ImageView>(2131231153);
        
        private global::Android.Widget.Button ShowDetailsButton => this.FindViewById<global::Android.Widget.Button>(2131231148);
    }
}
#pragma warning restore 1591
