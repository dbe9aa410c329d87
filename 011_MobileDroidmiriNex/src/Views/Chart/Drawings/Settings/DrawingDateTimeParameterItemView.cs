/*
 * Binds a drawing's date-and-time parameter to two date buttons, with the left button picking a
 * calendar date and the right one a time of day. Each button shows its value as formatted text,
 * writes user changes back to the view model, and is enabled only while the parameter is editable.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.DateAndTime;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingDateTimeParameterItemView : BaseRecyclerViewHolder<DateTimeParameterViewModel>
	{
		public DrawingDateTimeParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		private MaterialDateButton MaterialDateButtonLeft => FindViewById<MaterialDateButton>(Resource.Id.buttonDateLeft);

		private MaterialDateButton MaterialDateButtonRight => FindViewById<MaterialDateButton>(Resource.Id.buttonDateRight);

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<DateTimeParameterViewModel>, DateTimeParameterViewModel> set)
		{
			base.CreateBindings(view, set);
			MaterialDateButtonLeft.Mode = DateTimeSelectionKind.DateCalendar;
			MaterialDateButtonRight.Mode = DateTimeSelectionKind.Time;
			set.BindOneWay(MaterialDateButtonLeft, (v, value) =>
				{
					// Shows a two-digit day, a two-digit month and a four-digit year separated by
					// slashes, so the fifth of March shows as 05/03 followed by the year.
					v.SetDateText(StringExtensions.Format("{0:dd/MM/yyyy}", value));
				},
				vm => vm.Date)
				.BindOneWay(MaterialDateButtonRight, (v, value) =>
				{
					// The colon is escaped so it prints literally; hours and minutes are
					// zero-padded to two digits, so 9 hours 5 minutes shows as 09:05.
					v.SetDateText(StringExtensions.Format(@"{0:hh\:mm}", value));
				},
				vm => vm.TimeOfDay)
				.BindEnability(MaterialDateButtonLeft, vm => vm.Editable)
				.BindEnability(MaterialDateButtonRight, vm => vm.Editable)
				.BindProperty(MaterialDateButtonLeft,
					v => v.Date,
					vm => vm.Date,
					BindingMode.TwoWay)
				.BindProperty(MaterialDateButtonRight,
					v => v.TimeOfDay,
					vm => vm.TimeOfDay,
					BindingMode.TwoWay);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			MaterialDateButtonLeft.SetHint(MobileStrings.Date);
			MaterialDateButtonRight.SetHint(MobileStrings.Time);
		}
	}
}
