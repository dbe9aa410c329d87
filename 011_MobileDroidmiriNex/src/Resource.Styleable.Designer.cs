#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	
	
	/// <summary>
	///  Resource Designer Class
	///</summary>
	public partial class Resource {
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f030047 }
			public static int[] BindableView = new int[] {
					2130903111};
			
			// aapt resource value: 0
			public const int BindableView_inflatePriority = 0;
			
			// aapt resource value: { 0x7f03000f,0x7f030010,0x7f030011 }
			public static int[] ColorCircleView = new int[] {
					2130903055,
					2130903056,
					2130903057};
			
			// aapt resource value: 0
			public const int ColorCircleView_cc_border_color = 0;
			
			// aapt resource value: 1
			public const int ColorCircleView_cc_border_width = 1;
			
			// aapt resource value: 2
			public const int ColorCircleView_cc_selection_padding = 2;
			
			// aapt resource value: { 0x7f030033,0x7f030034,0x7f030035,0x7f030036,0x7f030037 }
			public static int[] ColorScaleView = new int[] {
					2130903091,
					2130903092,
					2130903093,
					2130903094,
					2130903095};
			
			// aapt resource value: 0
			public const int ColorScaleView_cs_box_corner_radius = 0;
			
			// aapt resource value: 1
			public const int ColorScaleView_cs_box_height = 1;
			
			// aapt resource value: 2
			public const int ColorScaleView_cs_box_inner_color = 2;
			
			// aapt resource value: 3
			public const int ColorScaleView_cs_box_outer_color = 3;
			
			// aapt resource value: 4
			public const int ColorScaleView_cs_box_stroke_width = 4;
			
			// aapt resource value: { 0x7f030043,0x7f030044,0x7f030045,0x7f030046 }
			public static int[] ColorSelectorView = new int[] {
					2130903107,
					2130903108,
					2130903109,
					2130903110};
			
			// aapt resource value: 0
			public const int ColorSelectorView_gs_circle_inner_color = 0;
			
			// aapt resource value: 1
			public const int ColorSelectorView_gs_circle_outer_color = 1;
			
			// aapt resource value: 2
			public const int ColorSelectorView_gs_circle_radius = 2;
			
			// aapt resource value: 3
			public const int ColorSelectorView_gs_circle_stroke_width = 3;
			
			// aapt resource value: { 0x7f030005,0x7f03000a,0x7f030048,0x7f030049,0x7f03004a,0x7f030050,0x7f030059 }
			public static int[] ComboBoxWithMultipleLayouts = new int[] {
					2130903045,
					2130903050,
					2130903112,
					2130903113,
					2130903114,
					2130903120,
					2130903129};
			
			// aapt resource value: 0
			public const int ComboBoxWithMultipleLayouts_SelectedLayoutId = 0;
			
			// aapt resource value: 1
			public const int ComboBoxWithMultipleLayouts_arrowImageViewGravity = 1;
			
			// aapt resource value: 2
			public const int ComboBoxWithMultipleLayouts_isUnderlined = 2;
			
			// aapt resource value: 3
			public const int ComboBoxWithMultipleLayouts_listPopUpWindowHorizontalOffset = 3;
			
			// aapt resource value: 4
			public const int ComboBoxWithMultipleLayouts_listPopUpWindowWidth = 4;
			
			// aapt resource value: 5
			public const int ComboBoxWithMultipleLayouts_occupyAllWidthSpaceWithSpacer = 5;
			
			// aapt resource value: 6
			public const int ComboBoxWithMultipleLayouts_useFullScreenDialog = 6;
			
			// aapt resource value: { 0x7f280101 }
			public static int[] DateTimeLineView = new int[] {
					2133328129};
			
			// aapt resource value: 0
			public const int DateTimeLineView_dateTimeLineViewForegroundColor = 0;
			
			// aapt resource value: { 0x7f03005a }
			public static int[] ExpandableContainer = new int[] {
					2130903130};
			
			// aapt resource value: 0
			public const int ExpandableContainer_viewStubLayout = 0;
			
			// aapt resource value: { 0x7f03004e }
			public static int[] Mobile_Droid_miriNex_Views_Controls_ConstraintViewBase = new int[] {
					2130903118};
			
			// aapt resource value: 0
			public const int Mobile_Droid_miriNex_Views_Controls_ConstraintViewBase_mobileDroidMiriNexInflatePriority = 0;
			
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
