#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	public partial class Resource {
		public partial class Color {

			static Color()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color() {}
		}
	}
}
#pragma warning restore 1591
