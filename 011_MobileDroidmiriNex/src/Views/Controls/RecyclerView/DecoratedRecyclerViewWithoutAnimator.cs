/*
 * A recycler view registered under a Java name so layout XML can use it, with item animations
 * turned off. Its context constructor builds the adapter from the header, footer and item-template
 * ids that the base constructor read. It passes itself as the adapter's event listener and sets a
 * default single-layout template selector. The JNI constructor does none of this.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    [Register("mirinex.DecoratedRecyclerViewWithoutAnimator")]
    public sealed class DecoratedRecyclerViewWithoutAnimator : DecoratedRecyclerViewBase
    {
        public DecoratedRecyclerViewWithoutAnimator(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public DecoratedRecyclerViewWithoutAnimator(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            SetItemAnimator(null);
            var adapter = new DecoratedRecyclerViewAdapter(context, HeaderId, FooterId, this);

            adapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(ListItemTemplateId);

            Adapter = adapter;
        }
    }
}
