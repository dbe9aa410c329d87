/*
 * Binding context for Android views that inflates layouts through the inflater holder it is given.
 * The holder must be set before BindingInflate runs, since CommonInflate reads it directly. It
 * calls MemoryMonitorService.Add when constructed and MemoryMonitorService.Remove when finalized.
 */
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Common.Domain.MemoryProfiling;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            LayoutInflaterHolder = layoutInflaterHolder;
            
            MemoryMonitorService.Add(this);
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public virtual Android.Views.View BindingInflate(int resourceId, Android.Views.ViewGroup viewGroup, bool attachToRoot)
        {
            return CommonInflate(resourceId, viewGroup, attachToRoot);
        }

        private Android.Views.View CommonInflate(int resourceId, Android.Views.ViewGroup viewGroup, bool attachToRoot)
        {
            // The registration object exists only while Inflate runs and is disposed when the
            // using block ends, even if Inflate throws.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(this))
            {
                // A null viewGroup inflates a detached root; attachToRoot decides whether the
                // result is added to viewGroup.
                var view = LayoutInflaterHolder.LayoutInflater.Inflate(resourceId, viewGroup, attachToRoot);
                return view.NotNull();
            }
        }
        
        ~MvxAndroidBindingContext()
        {
            MemoryMonitorService.Remove();
        }
    }
}
