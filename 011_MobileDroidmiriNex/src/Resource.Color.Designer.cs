#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	public partial class Resource {
		public partial class Color {
			
			// aapt resource value: 0x7f050000
			public const int BoxSelector = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int CopyingStatus_Copying = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int CopyingStatus_CopyingWarning = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int CopyingStatus_Paused = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int Indicators_Default_Title_Normal = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int Material_Blue700 = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int Material_RedA400 = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int balanceColor = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int bottom_navigation_color = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int chart_alert_label_back = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int chart_pending_order_body = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int colorPrimary = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int color_combo_tab_sellbuy_active_selected_foreground = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int color_red = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int color_red_transparent = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int cross_hair = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int designerPink = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int errorColor = 2131034129;
			
			// aapt resource value: 0x7f050012
			public const int grayColor = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int md_theme_light_error = 2131034131;
			
			// aapt resource value: 0x7f050014
			public const int md_theme_light_errorContainer = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int md_theme_light_primary = 2131034133;
			
			// aapt resource value: 0x7f050016
			public const int md_theme_light_primaryContainer = 2131034134;
			
			// aapt resource value: 0x7f050017
			public const int mobile_background_tertiary = 2131034135;
			
			// aapt resource value: 0x7f050018
			public const int template_kyc_upload_document_view_background_error = 2131034136;
			
			// aapt resource value: 0x7f050019
			public const int warning = 2131034137;
			
			// aapt resource value: 0x7f0502dc
			public const int symbol_status_closed = 2131034844;
			
			// aapt resource value: 0x7f0502dd
			public const int symbol_status_closing_only = 2131034845;
			
			// aapt resource value: 0x7f0502de
			public const int symbol_status_long_only = 2131034846;
			
			// aapt resource value: 0x7f0502df
			public const int symbol_status_market_break = 2131034847;
			
			// aapt resource value: 0x7f0502e0
			public const int symbol_status_open = 2131034848;
			
			// aapt resource value: 0x7f0502e1
			public const int symbol_status_pending_orders_available = 2131034849;
			
			// aapt resource value: 0x7f0502e2
			public const int symbol_status_unknown = 2131034850;

			static Color()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color() {}
		}
	}
}
#pragma warning restore 1591
