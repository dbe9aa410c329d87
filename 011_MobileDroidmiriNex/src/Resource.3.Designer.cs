#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
    public partial class Resource {
        
        public partial class Dimension {
            
            // aapt resource value: 0x7f060073
            public const int sizeSmaller = 2131099763;
            
            // aapt resource value: 0x7f060074
            public const int sizeTiny = 2131099764;
            
            static Dimension() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Dimension() {
            }
        }
    }
}
#pragma warning restore 1591
