/*
 * Places a constraint layout guideline at a distance from its parent's end equal to a currency
 * icon width: the small width when the bound icon name is null or empty, otherwise the big width.
 */
using Android.Runtime;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class GuidelineBinding : MvxAndroidTargetBinding<Guideline, string>
    {
        private readonly Guideline _guideline;

        public GuidelineBinding(Guideline guideline)
            : base(guideline)
        {
            _guideline = guideline;
        }

        protected override void SetValueImpl(Guideline target, string iconName)
        {
            var param = (ConstraintLayout.LayoutParams)_guideline.LayoutParameters;
            param.GuideEnd = _guideline.Resources.GetDimension(iconName.IsNullOrEmpty()
                ? Resource.Dimension.smallCurrencyIconWidth
                : Resource.Dimension.bigCurrencyIconWidth).ToInt();
            // Reassigning the layout parameters makes the view lay out again with the new end
            // offset.
            _guideline.LayoutParameters = param;
        }
    }
}
