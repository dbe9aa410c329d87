/*
 * Sets an ImageView's drawable from a resource id in one-way mode, resolving the drawable against
 * the view context's theme.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class MvxImageViewDrawableTargetBinding : MvxAndroidTargetBinding<ImageView, int>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MvxImageViewDrawableTargetBinding");
        public MvxImageViewDrawableTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override BindingMode DefaultMode => BindingMode.OneWay;

        protected override void SetValueImpl(ImageView imageView, int value)
        {
            int id = value;
            // 0 is the no-resource id, so it clears the image instead of looking anything up.
            if (id == 0)
            {
                imageView.SetImageDrawable(null);
                return;
            }

            SetImage(imageView, id);
        }

        private static void SetImage(ImageView imageView, int id)
        {
            var context = imageView.Context;
            var drawable = context?.Resources?.GetDrawable(id, context.Theme);

            // If the context or resources are missing, the lookup yields null and the current
            // image is kept, unlike the zero case, which clears it.
            if (drawable != null)
            {
                imageView.SetImageDrawable(drawable);
            }
        }
    }
}
