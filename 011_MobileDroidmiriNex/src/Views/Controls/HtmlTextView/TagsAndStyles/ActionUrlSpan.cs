/*
 * A URL span whose click runs the given action instead of opening the URL; the url is kept only by
 * the base URLSpan.
 */
using Android.Text.Style; 
using System; 

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles
{
    public sealed class ActionUrlSpan : URLSpan
    {
        private readonly Action _action;

        public ActionUrlSpan(string url, Action action) : base(url)
        {
            _action = action;
        }

        public override void OnClick(Android.Views.View widget)
        {
            _action();
        }
    }
}
