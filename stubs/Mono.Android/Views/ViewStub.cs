// Stand-in for Mono.Android's Android.Views.ViewStub: a placeholder that, inflated, replaces itself in its parent
// with the layout it names.
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/ViewStub", DoNotGenerateAcw = true)]
	public sealed class ViewStub : View
	{
		public ViewStub(Context context) : base(context) { Visibility = ViewStates.Gone; }
		public ViewStub(Context context, int layoutResource) : this(context) { LayoutResource = layoutResource; }
		public ViewStub(Context context, Android.Util.IAttributeSet attrs) : this(context) { LayoutResource = attrs?.GetAttributeResourceValue(Android.Util.Xml.AndroidNs, "layout", 0) ?? 0; InflatedId = attrs?.GetAttributeResourceValue(Android.Util.Xml.AndroidNs, "inflatedId", NoId) ?? NoId; }
		public int LayoutResource { get; set; }
		public int InflatedId { get; set; } = NoId;
		/// <summary>Inflates the layout into the stub's place in its parent and returns it.</summary>
		public View Inflate()
		{
			if (Parent is not ViewGroup parent) throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
			var view = LayoutInflater.From(Context).Inflate(LayoutResource, parent, false);
			if (InflatedId != NoId) view.Id = InflatedId;
			int index = parent.IndexOfChild(this);
			parent.RemoveView(this);
			parent.AddView(view, index, LayoutParameters ?? view.LayoutParameters);
			return view;
		}
	}
}
