/*
 * Gives short haptic feedback of 200 or 100 ms. It vibrates only when the device has a vibrator
 * and the ringer mode is normal or vibrate, while silent mode skips it. The audio manager and
 * vibrator are fetched lazily from the application context and kept once found. On Android O and
 * later a one-shot VibrationEffect is used, and earlier versions use the plain duration call.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Services.Vibration;
using System;
using System.Runtime.CompilerServices;

namespace Mobile.Droid.miriNex.Services.Vibration
{
    public class DroidVibrationService : IVibrationService
    {
        private const int ShortVibrationMilliseconds = 200;
        private const int ShortestVibrationMilliseconds = 100;

        private AudioManager _audioManager;
        private Android.OS.Vibrator _vibrator;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidVibrationService));

        private AudioManager AudioManager
        {
            // A null result is not stored, so the next access looks the service up again.
            get { return _audioManager ?? (_audioManager = AudioManager.FromContext(Android.App.Application.Context)); }
        }

        private Android.OS.Vibrator Vibrator
        {
            get { return _vibrator ?? (_vibrator = Android.OS.Vibrator.FromContext(Android.App.Application.Context)); }
        }

        public void ShortVibrate()
        {
            VibrateIfNeeded(ShortVibrationMilliseconds);
        }

        public void ShortestVibrate()
        {
            VibrateIfNeeded(ShortestVibrationMilliseconds);
        }

        private void VibrateIfNeeded(int milliseconds, [CallerMemberName] string caller = null)
        {
            // Without either system service nothing is logged and no vibration happens.
            if (AudioManager == null || Vibrator == null)
            {
                return;
            }
            // The caller name comes from CallerMemberName, for example "ShortVibrate", so the log
            // shows which public method asked.
            _logger.Info($"{caller} requested. Phone's ringer mode: {AudioManager.RingerMode}; Device has vibrator: {Vibrator.HasVibrator}");

            if (!Vibrator.HasVibrator)
                return;

            switch (AudioManager.RingerMode)
            {
                case RingerMode.Normal:
                case RingerMode.Vibrate:
                    Vibrate(milliseconds);
                    break;
                case RingerMode.Silent:
                    break;
                default:
                    // Any ringer mode other than the three listed throws instead of being ignored.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Vibrate(int milliseconds)
        {
            if (Vibrator == null)
            {
                return;
            }
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // An amplitude of -1 is VibrationEffect.DEFAULT_AMPLITUDE, the device's default
                // strength.
                Vibrator.Vibrate(VibrationEffect.CreateOneShot(milliseconds, -1));
            }
            else
            {
                // This duration-only overload is used before API 26 (O), where VibrationEffect
                // does not exist.
                Vibrator.Vibrate(milliseconds);
            }
        }
    }
}
