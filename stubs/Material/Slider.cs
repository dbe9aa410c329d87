// Stand-in for Material's Google.Android.Material.Slider: a slider holding a float value in [ValueFrom, ValueTo];
// every change of the value tells the change listeners, with whether the user made it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Slider
{
	[Register("com/google/android/material/slider/BaseOnChangeListener", DoNotGenerateAcw = true)]
	public interface IBaseOnChangeListener : IJavaObject { void OnValueChange(Java.Lang.Object slider, float value, bool fromUser); }

	[Register("com/google/android/material/slider/Slider", DoNotGenerateAcw = true)]
	public class Slider : View
	{
		readonly List<IBaseOnChangeListener> listeners = new();
		float value;
		public Slider(Context context) : base(context) { }
		public Slider(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected Slider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public float ValueFrom { get; set; }
		public float ValueTo { get; set; } = 1f;
		public float StepSize { get; set; }
		public float Value { get => value; set => SetValue(value, false); }
		public void AddOnChangeListener(IBaseOnChangeListener listener) => listeners.Add(listener);
		public void RemoveOnChangeListener(IBaseOnChangeListener listener) => listeners.Remove(listener);
		/// <summary>A drag of the thumb by the user to that value.</summary>
		public void DragTo(float newValue) => SetValue(Math.Clamp(newValue, ValueFrom, ValueTo), true);
		void SetValue(float newValue, bool fromUser)
		{
			if (value == newValue) return;
			value = newValue;
			foreach (var l in listeners.ToArray()) l.OnValueChange(this, newValue, fromUser);
		}
	}
}
