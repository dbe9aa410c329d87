/*
 * Lets the user pick a location for a CSV file through the system create-document screen, writes
 * the given text there as UTF-8, then tries to open the new file in a viewer app. SaveAndOpen
 * keeps the text in a field and starts the picker with a one-time request code from the activity
 * results service. The chosen URI arrives later through OnActivityResult, which writes and opens
 * the file. The text is therefore instance state shared between the two calls.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure.Services;
namespace Mobile.Droid.miriNex.Services;
public class DroidSaveStringAsCsvFileService : ISaveStringAsCsvFile, IActivityResultsHandler
{
    private readonly IActivityResultsService _activityResultsService;
    private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
    private string? _data;

    public DroidSaveStringAsCsvFileService(IActivityResultsService activityResultsService, IUIThreadMainActivityProvider uiThreadMainActivityProvider)
    {
        // The service must be constructed on the UI thread, and ThreadAssert checks this.
        ThreadAssert.IsUI();
        _activityResultsService = activityResultsService;
        _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
    }

    /// <param name="data"> Raw string data </param>
    /// <param name="fileName"> File name should will have extension but not include path </param>
    public async Task SaveAndOpen(string data, string fileName)
    {
        var saveIntent = new Intent(Intent.ActionCreateDocument);
        saveIntent.AddCategory(Intent.CategoryOpenable);
        saveIntent.SetType("text/csv");
        saveIntent.PutExtra(Intent.ExtraTitle, fileName);

        // The text is stored before the activity check so the result callback can read it later.
        // If there is no main activity, the method returns without starting the picker, and no
        // result will arrive.
        _data = data;
        var mainActivity = _uiThreadMainActivityProvider.MainActivity;

        if (mainActivity is null) return;

        int requestCode = _activityResultsService.RegisterOneTimeHandler(this);

        mainActivity.StartActivityForResult(saveIntent, requestCode);
    }

    private void SaveDataToFileUriAndOpenFile(Uri fileUri)
    {
        var outputStream = Application.Context.ContentResolver?.OpenOutputStream(fileUri);
        // If no stream can be opened for the chosen URI, nothing is written and no viewer is
        // started.
        if (outputStream is null) return;

        outputStream.Write(Encoding.UTF8.GetBytes(_data ?? string.Empty));
        outputStream.Close();

        var openIntent = new Intent(Intent.ActionView);
        openIntent.SetDataAndType(fileUri, "text/csv");
        openIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);

        // If no installed app can view text/csv, the file stays saved but is not opened.
        if (Application.Context.PackageManager is null || openIntent.ResolveActivity(Application.Context.PackageManager) is null) return;

        Application.Context.StartActivity(openIntent);
    }

    public void OnActivityResult(int requestCode, Result resultCode, Intent? data)
    {
        Uri? uri = data?.Data;
        if (uri is null) return;

        SaveDataToFileUriAndOpenFile(uri);
    }
}
