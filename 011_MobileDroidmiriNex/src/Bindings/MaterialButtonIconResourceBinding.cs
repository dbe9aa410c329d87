/*
 * Sets a MaterialButton's icon from a drawable resource id, passing the bound value straight to
 * SetIconResource with no check for zero.
 */
using Google.Android.Material.Button;

namespace Mobile.Droid.miriNex.Bindings
{
    public class MaterialButtonIconResourceBinding : MvxAndroidTargetBinding<MaterialButton, int>
    {
        public MaterialButtonIconResourceBinding(MaterialButton view)
            : base(view)
        {
        }

        protected override void SetValueImpl(MaterialButton target, int value)
        {
            target.SetIconResource(value);
        }
    }
}
