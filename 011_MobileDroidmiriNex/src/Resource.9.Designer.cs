#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	
	
	/// <summary>
	///  Resource Designer Class
	///</summary>
	public partial class Resource {
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			public const int file_paths = 2131886080;
			public const int image_share_filepaths = 2131886081;
			public const int xamarin_essentials_fileprovider_file_paths = 2131886082;
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
