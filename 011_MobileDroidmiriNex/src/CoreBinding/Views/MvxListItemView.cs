/*
 * Inflates a list row from a layout template through a binding context made for the row's data
 * context, so bindings declared in the layout follow that data context. The row keeps the template
 * id and the inflated content, passes DataContext straight through to the binding context, and
 * disposes that binding context when it is disposed explicitly.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// List item built from a layout template and bound to its data context through its own
    /// binding context.
    /// </summary>
    public class MvxListItemView : Java.Lang.Object, IMvxListItemView, IMvxBindingContextOwner
    {
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            _bindingContext = new MvxAndroidBindingContext(layoutInflaterHolder, dataContext);
            TemplateId = templateId;
            // With attachToRoot false the template's own root view is returned and is not added to
            // parent; parent only supplies the layout parameters.
            Content = _bindingContext.BindingInflate(templateId, parent, false);
        }

        public IMvxBindingContext BindingContext => _bindingContext;

        public int TemplateId { get; }

        public View Content { get; set; }

        public virtual object DataContext
        {
            get => _bindingContext.DataContext;
            set => _bindingContext.DataContext = value;
        }

        public virtual void WillUseItemView(object dataContext)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on explicit disposal; a finalizer pass (disposing false) leaves the managed
                // binding context alone.
                _bindingContext.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
