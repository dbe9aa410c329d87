/*
 * List adapter for a flow layout that passes every data-set change on to DataSetChanged
 * subscribers and can build item views through a factory set by the caller. The context
 * constructor gives the adapter its own binding context with an inflater taken from that context.
 * The IntPtr and JniHandleOwnership constructor is the form the Xamarin runtime uses to recreate
 * the managed wrapper.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public sealed class BindableFlowLayoutAdapter : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _funcAsViewFactory;
        
        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public BindableFlowLayoutAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
        }

        public BindableFlowLayoutAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A parameterless notification is treated as a Reset, so subscribers always receive event
        /// args.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);

            // Raised only after the base adapter has handled the change.
            DataSetChanged.Raise(this, e);
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // Without a factory, the base creates the view from the template id. With one, the
            // factory receives the adapter's inflater holder plus the same data context, parent
            // and template id.
            return _funcAsViewFactory == null
                ? base.CreateBindableView(dataContext, parent, templateId)
                : _funcAsViewFactory.Invoke(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        /// <summary>
        /// Can be set or replaced at any time and affects only views created afterwards; setting
        /// null restores the base behavior.
        /// </summary>
        public void SetFuncAsViewFactory(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> func)
        {
            _funcAsViewFactory = func;
        }
    }
}
