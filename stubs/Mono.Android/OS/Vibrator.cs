// Stand-in for Mono.Android's Android.OS.Vibrator/VibrationEffect and Android.Media.AudioManager (ringer mode):
// the host's device has a vibrator and a normal ringer; each vibration is kept in memory (Vibrations).
using System.Collections.Generic;
using Android.Content;

namespace Android.OS
{
	public class Vibrator : Java.Lang.Object
	{
		static readonly Vibrator device = new Vibrator();
		public static Vibrator FromContext(Context context) => device;
		public bool HasVibrator => true;
		/// <summary>The durations (ms) of the vibrations made, in order.</summary>
		public List<long> Vibrations { get; } = new List<long>();
		public void Vibrate(long milliseconds) => Vibrations.Add(milliseconds);
		public void Vibrate(VibrationEffect vibe) => Vibrations.Add(vibe.Milliseconds);
	}

	public class VibrationEffect : Java.Lang.Object
	{
		public const int DefaultAmplitude = -1;
		VibrationEffect(long milliseconds, int amplitude) { Milliseconds = milliseconds; Amplitude = amplitude; }
		public long Milliseconds { get; }
		public int Amplitude { get; }
		public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(milliseconds, amplitude);
	}
}

namespace Android.Media
{
	public enum RingerMode { Silent = 0, Vibrate = 1, Normal = 2 }

	public class AudioManager : Java.Lang.Object
	{
		static readonly AudioManager device = new AudioManager();
		public static AudioManager FromContext(Context context) => device;
		public RingerMode RingerMode { get; set; } = RingerMode.Normal;
	}
}
