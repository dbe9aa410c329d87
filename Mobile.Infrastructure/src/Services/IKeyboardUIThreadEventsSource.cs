using System;

namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// The soft keyboard opening (with its height in pixels) and closing, raised on the UI thread.
    /// </summary>
    public interface IKeyboardUIThreadEventsSource
    {
        event Action<float> KeyboardWillShowWithHeight;

        event Action KeyboardWillHide;
    }
}
