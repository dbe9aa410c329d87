/*
 * Shows Material date and time pickers as awaitable dialogs and turns each picker's callbacks into
 * a single DialogResult. Each Show method builds a picker, attaches one subscription object as
 * every listener, resolves the main activity's support fragment manager, shows the picker, then
 * awaits the TaskCompletionSource that the subscription completes. The subscription completes the
 * task on the first callback that arrives and then drops its reference, so later callbacks, such
 * as the dismiss that follows a button click, do nothing. When no fragment manager is available,
 * the method returns a failed result without showing anything.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Time;
using Google.Android.Material.DatePicker;
using Google.Android.Material.TimePicker;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.DateAndTime;

public static class DateTimePickers
{
    public static async Task<DialogResult<DateTime>> ShowDateAsync(string title, DateTime date)
    {
        var taskCompletionSource = new TaskCompletionSource<DialogResult<DateTime>>();

        // The initial selection is the date as milliseconds since 1970, the unit the Material date
        // picker uses for its selection. It is read back in the same unit in
        // DatePickerSubscription.OnPositiveButtonClick.
        var datePicker = MaterialDatePicker.Builder.DatePicker()
            .SetTitleText(title)
            .SetPositiveButtonText(MobileStrings.OK)
            .SetNegativeButtonText(MobileStrings.Cancel)
            .SetSelection(UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(date))
            .Build();

        var subscription = new DatePickerSubscription(taskCompletionSource);

        // Listeners are attached before Show so no callback can be missed. One subscription serves
        // all four, and the negative button reaches it through View.IOnClickListener.OnClick.
        datePicker.AddOnPositiveButtonClickListener(subscription);
        datePicker.AddOnNegativeButtonClickListener(subscription);
        datePicker.AddOnCancelListener(subscription);
        datePicker.AddOnDismissListener(subscription);

        var fragment = await ResolveFragmentManager();

        // Called in show(). Perhaps the fragment is not attached to an Activity yet.

        if (fragment == null)
        {
            return DialogResult.Fail<DateTime>();
        }

        datePicker.Show(fragment, "tag-for-date-picker");

        // Completes only when the subscription sets a result, which happens on a button click, a
        // cancel or a dismiss.
        return await taskCompletionSource.Task;
    }

    private static async Task<FragmentManager?> ResolveFragmentManager()
    {
        // Waits until the root resolver is initialized before resolving services. The result is
        // null when no main activity is currently provided.
        await RootResolver.InitializedTask;

        return RootResolver.Instance.Resolve<IUIThreadMainActivityProvider>().MainActivity?.SupportFragmentManager;
    }

    public static async Task<DialogResult<TimeSpan>> ShowTimeAsync(string title, TimeSpan timeSpan)
    {
        var taskCompletionSource = new TaskCompletionSource<DialogResult<TimeSpan>>();

        var positiveButtonText = MobileStrings.OK;

        var materialTimePicker = new MaterialTimePicker.Builder()
            .SetTitleText(title)
            .SetHour(timeSpan.Hours)
            .SetMinute(timeSpan.Minutes)
            .SetPositiveButtonText(positiveButtonText)
            .SetNegativeButtonText(MobileStrings.Cancel)
            .Build();

        // The positive button text is passed along because TimePickerSubscription tells the OK
        // button from Cancel by comparing the clicked button's text.
        var subscription = new TimePickerSubscription(taskCompletionSource, materialTimePicker, positiveButtonText);

        materialTimePicker.AddOnPositiveButtonClickListener(subscription);
        materialTimePicker.AddOnNegativeButtonClickListener(subscription);
        materialTimePicker.AddOnCancelListener(subscription);
        materialTimePicker.AddOnDismissListener(subscription);

        var fragment = await ResolveFragmentManager();

        // Called in show(). Perhaps the fragment is not attached to an Activity yet.

        if (fragment == null)
        {
            return DialogResult.Fail<TimeSpan>();
        }

        materialTimePicker.Show(fragment, "tag-for-time-picker");

        return await taskCompletionSource.Task;
    }
}

/// <summary>
/// Receives every callback of a date picker. Any path other than a positive click that carries a
/// value yields a failed result.
/// </summary>
public sealed class DatePickerSubscription :
    Object,
    IMaterialPickerOnPositiveButtonClickListener,
    View.IOnClickListener,
    IDialogInterfaceOnCancelListener,
    IDialogInterfaceOnDismissListener
{
    private TaskCompletionSource<DialogResult<DateTime>>? _taskCompletionSource;

    public DatePickerSubscription(TaskCompletionSource<DialogResult<DateTime>>? taskCompletionSource)
    {
        _taskCompletionSource = taskCompletionSource;
    }

    public void OnCancel(IDialogInterface dialog)
    {
        CompleteAndNullifyTask(DialogResult.Fail<DateTime>());
    }

    public void OnDismiss(IDialogInterface dialog)
    {
        CompleteAndNullifyTask(DialogResult.Fail<DateTime>());
    }

    public void OnPositiveButtonClick(Object? value)
    {
        if (value == null)
        {
            CompleteAndNullifyTask(DialogResult.Fail<DateTime>());
            return;
        }

        // The selection is read as milliseconds since 1970 and the returned DateTime is marked
        // Utc, so callers get a UTC-kind value whatever kind they passed in.
        var dateTime =
            DateTime.SpecifyKind(UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long)value), DateTimeKind.Utc);
        CompleteAndNullifyTask(DialogResult.Success(dateTime));
    }

    /// <summary>
    /// Registered as the negative button listener, so a click here means Cancel.
    /// </summary>
    public void OnClick(View? view)
    {
        CompleteAndNullifyTask(DialogResult.Fail<DateTime>());
    }

    private void CompleteAndNullifyTask(DialogResult<DateTime> dialogResult)
    {
        // Setting the field to null after the first completion turns every later callback into a
        // no-op. For example, a positive click is followed by a dismiss, which must not replace
        // the success with a failure.
        _taskCompletionSource?.TrySetResult(dialogResult);

        _taskCompletionSource = null;
    }
}

/// <summary>
/// Unlike the date version, positive and negative clicks both arrive at OnClick, because both are
/// registered as View click listeners.
/// </summary>
public sealed class TimePickerSubscription :
    Object,
    View.IOnClickListener,
    IDialogInterfaceOnCancelListener,
    IDialogInterfaceOnDismissListener
{
    private readonly MaterialTimePicker _materialTimePicker;
    private readonly string _positiveButtonText;
    private TaskCompletionSource<DialogResult<TimeSpan>>? _taskCompletionSource;

    public TimePickerSubscription(TaskCompletionSource<DialogResult<TimeSpan>>? taskCompletionSource,
        MaterialTimePicker materialTimePicker, string positiveButtonText)
    {
        _taskCompletionSource = taskCompletionSource;
        _materialTimePicker = materialTimePicker;
        _positiveButtonText = positiveButtonText;
    }

    public void OnCancel(IDialogInterface dialog)
    {
        CompleteAndNullifyTask(DialogResult.Fail<TimeSpan>());
    }

    public void OnDismiss(IDialogInterface dialog)
    {
        CompleteAndNullifyTask(DialogResult.Fail<TimeSpan>());
    }

    public void OnClick(View? view)
    {
        // The positive button is recognised by comparing its text with the OK text, ignoring case.
        if (view is Button button &&
            string.Equals(button.Text, _positiveButtonText, StringComparison.CurrentCultureIgnoreCase))
        {
            // Rebuilds the time from the picker's current hour and minute: hour 14 and minute 30
            // give 870 minutes, which is 14:30:00.
            var timeSpan = TimeSpan.FromMinutes(_materialTimePicker.Hour * 60 + _materialTimePicker.Minute);
            CompleteAndNullifyTask(DialogResult.Success(timeSpan));
        }
        else
        {
            CompleteAndNullifyTask(DialogResult.Fail<TimeSpan>());
        }
    }

    private void CompleteAndNullifyTask(DialogResult<TimeSpan> dialogResult)
    {
        _taskCompletionSource?.TrySetResult(dialogResult);

        _taskCompletionSource = null;
    }
}
