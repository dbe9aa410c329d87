/*
 * Builds a list header whose single text view shows a follower view model's copying status
 * description. Its text colour comes from a combiner fed by the copying status and the collateral
 * flag. Creation goes through the static factory, which constructs the holder and then runs
 * Initialize, so the caller always receives it with bindings set up.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ActionMenuHeaderHolder : BaseListItemView<ActionMenuHeaderHolder, IFollowerViewModel>
    {
        /// <summary>
        /// Looked up again in the inflated Content on each access rather than cached; both bindings
        /// below target it.
        /// </summary>
        private TextView HeaderTextView => Content.FindViewById<TextView>(Resource.Id.accumulateTradingInfoTest);

        private ActionMenuHeaderHolder(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// The constructor is private, so within the shown code this factory is the only way to get
        /// an instance, and Initialize runs before it is returned.
        /// </summary>
        public static ActionMenuHeaderHolder CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var copyingItem = new ActionMenuHeaderHolder(layoutInflaterHolder, dataContext, parent, templateId);
            copyingItem.Initialize();
            return copyingItem;
        }

        protected override void CreateBindings(BindingDescriptionSet<ActionMenuHeaderHolder, IFollowerViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Base bindings are created first. The colour binding then reads both CopyingStatus
            // and IsCollateralOver and hands them to the combiner, which also holds the text view.
            bindingSet.BindText(HeaderTextView, vm => vm.CopyingStatusDescription)
                .Bind(HeaderTextView)
                .ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
                .ByCombining(
                    new CopyingStatusToMenuTitleColorCombiner(HeaderTextView),
                    vm => vm.CopyingStatus,
                    vm => vm.IsCollateralOver);
        }
    }
}
