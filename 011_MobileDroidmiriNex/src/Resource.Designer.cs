#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	
	
	/// <summary>Flat Resource declarations</summary>
	public partial class Resource {
		
		/// <summary>Attributes</summary>
		public partial class Attribute {
			
			// aapt resource value: 0x7f030000
			public const int AskLineColor = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int BidLineColor = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int ButtonStrokeColor = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int BuyButtonColor = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int OnSurfaceAttribute = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int SelectedLayoutId = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int SellButtonColor = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Text_Disabled = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int aColorError = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int aColorSecondary = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int arrowImageViewGravity = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int autoCompleteTextViewStyle = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int cTrader_Red = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int c_brushGlobalNegative = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int c_brushGlobalPrimary = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int cc_border_color = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int cc_border_width = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int cc_selection_padding = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int colorAccentDark = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int colorControlActivated = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int colorError = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int colorNegativeAccent = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int colorNegativeMain = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int colorNegativePrices = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int colorNeutralMain = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int colorOnBackground = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int colorOnPrimary = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int colorOnSecondary = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int colorOnSurface = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int colorOnSurfaceUnitVariant = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int colorOnSurfaceVariant = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int colorOnTertiary = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int colorOnWarningVariant = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int colorOutline = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int colorPositiveAccent = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int colorPositiveMain = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int colorPositivePrices = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int colorPrimary = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int colorPrimary80 = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int colorPrimaryAccent = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int colorPrimaryAccentDark = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int colorPrimaryInverse = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int colorSecondary = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int colorSurface = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int colorTertiary = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int colorText = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int colorTextInverse = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int colorUpDownIdle = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int color_white_8 = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int contentColorLight = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int coral = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int cs_box_corner_radius = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int cs_box_height = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int cs_box_inner_color = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int cs_box_outer_color = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int cs_box_stroke_width = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int ctrader_ace_line_color = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int ctrader_chart_body_text = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int ctrader_color_accent = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int ctrader_color_positive = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int dropDownHorizontalOffset = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int dropDownWidth = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int editTextComboBoxWithMultipleLayouts = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int exposedDropdownMenuStyle = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int footerTemplate = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int g_chart_tool_sheet_kind = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int g_chart_tool_sheet_kind_highlighted = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int gs_circle_inner_color = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int gs_circle_outer_color = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int gs_circle_radius = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int gs_circle_stroke_width = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int inflatePriority = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int isUnderlined = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int listPopUpWindowHorizontalOffset = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int listPopUpWindowWidth = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int listPopupWindowStyle = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int mainText = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int miriNex_Black_Color = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int mobileDroidMiriNexInflatePriority = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int negativeAccentColor = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int occupyAllWidthSpaceWithSpacer = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int popupMenuStyle = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int positiveAccentColor = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int primaryTint = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int selectedTemplate = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int symbolSelectorListPopupWindowStyle = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int textColorPrimary = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int textSize = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int tvmItemTemplate = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int useFullScreenDialog = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int viewStubLayout = 2130903130;
			
			// aapt resource value: 0x7f280101 (DateTimeLineView's line colour)
			public const int dateTimeLineViewForegroundColor = 2133328129;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute() {
			}
		}
		
		public class Boolean {
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_config_actionMenuItemAllCaps = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int mtrl_btn_textappearance_all_caps = 2130968578;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Boolean() {
			}
		}
		
		public partial class Animation {
			
			// aapt resource value: 0x7f01002a
			public const int logo_rotation_navigation = 2130772010;
			
			// aapt resource value: 0x7f010000
			public const int logo_rotation = 2130771968;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class DrawablesVector {
			
			// aapt resource value: 0x7f0e0000
			public const int GripHandleSide = 2131623936;
			
			static DrawablesVector() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private DrawablesVector() {
			}
		}
		
		public partial class Font {
			
			// aapt resource value: 0x7f0c0000
			public const int museo_sans_rounded_300 = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int museo_sans_rounded_500 = 2131492865;
			
			static Font() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Font() {
			}
		}
	}
}
#pragma warning restore 1591
