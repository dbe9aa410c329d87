/*
 * A clickable text span that runs its attached IMobileCommand when tapped; while Command is null,
 * a tap does nothing.
 */
using System;
using Android.Runtime;
using Android.Text.Style;
using Android.Views;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class CommandSpan : ClickableSpan
    {
        public CommandSpan(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public CommandSpan()
        {
        }

        public IMobileCommand Command { get; set; }
        
        public override void OnClick(View widget)
        {
            Command?.Execute();
        }
    }
}
