/*
 * Shows the currently selected language as a flag image and a title, and runs the dialog command
 * when its background area is tapped. The child views are looked up by id each time their
 * properties are read, so they resolve only once the layout named by LayoutId is in place.
 */
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Controls.SelectLanguageControl;

namespace Mobile.Droid.miriNex.Views.Controls;

[Register("mirinex.SelectLanguageControl")]
public class SelectLanguageControl : BindableConstraintView<SelectLanguageControl, ISelectLanguageControlViewModel>
{
	public SelectLanguageControl(Context context) : base(context, null) { }
	public SelectLanguageControl(Context context, IAttributeSet? attributeSet) : base(context, attributeSet) { }

	protected override int                                LayoutId => Resource.Layout.select_language_control_view;
	/// <summary>
	/// These lookups are not cached, so every read searches the view tree again.
	/// </summary>
	private            AppCompatImageView FlagImageView => FindViewById<AppCompatImageView>(Resource.Id.flag_image_view)!;
	private            TextView           TitleTextView => FindViewById<TextView>(Resource.Id.title_text_view)!;
	private            View               BackgroundView => FindViewById<View>(Resource.Id.background_cloud_view)!;

	protected override void CreateBindings(BindingDescriptionSet<SelectLanguageControl, ISelectLanguageControlViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The background view is the tap target for the whole control, bound for both click and
		// enabled state to the dialog command.
		bindingSet.BindClickAndEnability(BackgroundView, vm => vm.ShowSelectLanguageDialogCommand);
		bindingSet.BindText(TitleTextView, vm => vm.SelectedLanguage);
		// The culture name is not shown directly. The converter maps it to a drawable id, which is
		// then set as the flag image.
		bindingSet.BindImageResourceFromId(FlagImageView, vm => vm.SelectedCultureName, CultureInfoNameToFlagImageIdConverter.Instance);
	}
}
