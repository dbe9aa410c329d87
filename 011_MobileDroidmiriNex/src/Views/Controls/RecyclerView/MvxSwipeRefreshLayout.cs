using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// Pull to refresh whose refresh runs a bound command; Refreshing is bound back to the view model's
    /// state so the spinner stops when the refresh is done.
    /// </summary>
    [Register("ctrader.MvxSwipeRefreshLayout")]
    public class MvxSwipeRefreshLayout : AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(Context context) : base(context)
        {
            Refresh += OnRefresh;
        }

        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Refresh += OnRefresh;
        }

        protected MvxSwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMobileCommand RefreshCommand { get; set; }

        private void OnRefresh(object sender, EventArgs e)
        {
            if (RefreshCommand?.CanExecute() == true)
                RefreshCommand.Execute();
            else
                Refreshing = false;
        }
    }
}
