/*
 * A recycler view that, when built from a context and attributes, creates its own decorated
 * adapter from the base's header, footer and list item template ids. The JNI handle constructor
 * sets up no adapter.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    [Register("ctrader.DecoratedRecyclerView")]
    public sealed class DecoratedRecyclerView : DecoratedRecyclerViewBase
    {
        public DecoratedRecyclerView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DecoratedRecyclerView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            // The view itself is passed as the adapter's fourth argument, where the expandable
            // variant uses an empty events listener.
            var decoratedRecyclerViewAdapter = new DecoratedRecyclerViewAdapter(context, HeaderId, FooterId, this);
            decoratedRecyclerViewAdapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(ListItemTemplateId);

            Adapter = decoratedRecyclerViewAdapter;
        }
    }
}
