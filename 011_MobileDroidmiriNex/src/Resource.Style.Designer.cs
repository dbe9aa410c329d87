#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
    
    
    public partial class Resource {
        
        public partial class Style {
			
			// aapt resource value: 0x7f110000
			public const int AppTheme = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int DecoratedInputErrorDefault = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int ErrorErrorText = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int RobotoMediumPercentButton = 2131820547;
			
			// aapt resource value: 0x7f110004
			public const int RobotoMediumPercentButtonInactive = 2131820548;
			
			// aapt resource value: 0x7f110005
			public const int TextAppearance_Main_FontSizeSmall = 2131820549;
			
			// aapt resource value: 0x7f110006
			public const int TextAppearance_Material_Caption_Error = 2131820550;
			
			// aapt resource value: 0x7f110007
			public const int TextAppearance_Regular_Medium_TextPrimary = 2131820551;
			
			// aapt resource value: 0x7f110008
			public const int TextAppearance_Regular_Small_Blue = 2131820552;
			
			// aapt resource value: 0x7f110009
			public const int ThemeOverlay_AppCompat_Dialog_Alert = 2131820553;
			
			// aapt resource value: 0x7f11000a
			public const int WarningErrorText = 2131820554;
			
			// aapt resource value: 0x7f11000b
			public const int controls_account_selector_broker_logo_view_styles = 2131820555;
			
			// aapt resource value: 0x7f11000c
			public const int ctId_Medium_WithIconLetterSpacing = 2131820556;
			
			// aapt resource value: 0x7f11000d
			public const int ctrader_edit_text_layout_validation_error_style = 2131820557;
			
			// aapt resource value: 0x7f11000e
			public const int kyc_textview_spinner_default = 2131820558;
			
			// aapt resource value: 0x7f11000f
			public const int kyc_textview_spinner_labelstyle = 2131820559;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
