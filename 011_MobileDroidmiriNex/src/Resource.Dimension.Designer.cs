#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
    public partial class Resource {
        
        public partial class Dimension {
			
			// aapt resource value: 0x7f060072 (market: the alpha BoolToTwoThirdsTransparentConverter reads; name chosen)
			public const int HighlyTransparent = 2131099762;
			
			// aapt resource value: 0x7f060075
			public const int LargeText = 2131099765;
			
			// aapt resource value: 0x7f060076
			public const int MediumMargin = 2131099766;
			
			// aapt resource value: 0x7f060077
			public const int MediumMarginDouble = 2131099767;
			
			// aapt resource value: 0x7f060078
			public const int NonTransparent = 2131099768;
			
			// aapt resource value: 0x7f060079
			public const int SmallMargin = 2131099769;
			
			// aapt resource value: 0x7f06007a
			public const int SmartDimension_0_5 = 2131099770;
			
			// aapt resource value: 0x7f06007b
			public const int SmartDimension_11 = 2131099771;
			
			// aapt resource value: 0x7f06007c
			public const int SmartDimension_15 = 2131099772;
			
			// aapt resource value: 0x7f06007d
			public const int SmartDimension_16 = 2131099773;
			
			// aapt resource value: 0x7f06007e
			public const int SmartDimension_17_5 = 2131099774;
			
			// aapt resource value: 0x7f06007f
			public const int SmartDimension_3 = 2131099775;
			
			// aapt resource value: 0x7f060080
			public const int SmartDimension_50 = 2131099776;
			
			// aapt resource value: 0x7f060081
			public const int TextSizeMicro = 2131099777;
			
			// aapt resource value: 0x7f060082
			public const int TwoThirdsTransparent = 2131099778;
			
			// aapt resource value: 0x7f060083
			public const int VerySmallMarginTripleAndHalf = 2131099779;
			
			// aapt resource value: 0x7f060084
			public const int alpha_disabled = 2131099780;
			
			// aapt resource value: 0x7f060085
			public const int arrow_drop_image_view_width = 2131099781;
			
			// aapt resource value: 0x7f060086
			public const int bigCurrencyIconWidth = 2131099782;
			
			// aapt resource value: 0x7f060087
			public const int chart_indicator_vertical_padding = 2131099783;
			
			// aapt resource value: 0x7f060088
			public const int chart_level_line_vertical_space = 2131099784;
			
			// aapt resource value: 0x7f060089
			public const int chart_order_line_top = 2131099785;
			
			// aapt resource value: 0x7f06008a
			public const int chart_panel_padding = 2131099786;
			
			// aapt resource value: 0x7f06008b
			public const int chart_position_entry_point_radius = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public const int chart_view_x_axis_height = 2131099788;
			
			// aapt resource value: 0x7f06008d
			public const int chart_view_y_axis_width = 2131099789;
			
			// aapt resource value: 0x7f06008e
			public const int chart_y_axis_zone_width = 2131099790;
			
			// aapt resource value: 0x7f060010 (the close button of a trade label (CloseButtonDrawer): the chart's trade labels read it by number; name chosen)
			public const int chart_trade_close_button_radius = 2131099664;
			
			// aapt resource value: 0x7f060018 (a trade label's big margin (MarginFactory.CreateBig): the chart's trade labels read it by number; name chosen)
			public const int chart_trade_big_margin = 2131099672;
			
			// aapt resource value: 0x7f060019 (a trade label's invalid-state mark: the chart's trade labels read it by number; name chosen)
			public const int chart_trade_crossed_circle_size = 2131099673;
			
			// aapt resource value: 0x7f06001a (a trade label's separator and grip padding: the chart's trade labels read it by number; name chosen)
			public const int chart_trade_separator_padding = 2131099674;
			
			// aapt resource value: 0x7f06001b (a protection label's separator: the chart's trade labels read it by number; name chosen)
			public const int chart_trade_protection_separator_padding = 2131099675;
			
			// aapt resource value: 0x7f06001c (a trade label's small margin (MarginFactory.CreateSmall): the chart's trade labels read it by number; name chosen)
			public const int chart_trade_small_margin = 2131099676;
			
			// aapt resource value: 0x7f06001d (a trade label's standard margin (MarginFactory.CreateStandard): the chart's trade labels read it by number; name chosen)
			public const int chart_trade_standard_margin = 2131099677;
			
			// aapt resource value: 0x7f060027 (the price axis that a trade label stays clear of: the chart's trade labels read it by number; name chosen)
			public const int chart_trade_y_axis_width = 2131099687;
			
			// aapt resource value: 0x7f06008f
			public const int content_big_margin = 2131099791;
			
			// aapt resource value: 0x7f060090
			public const int content_standard_margin = 2131099792;
			
			// aapt resource value: 0x7f060091
			public const int control_corner_radius = 2131099793;
			
			// aapt resource value: 0x7f060092
			public const int corner_radius_small = 2131099794;
			
			// aapt resource value: 0x7f060093
			public const int decoration_grip_vertical_padding = 2131099795;
			
			// aapt resource value: 0x7f060094
			public const int default_controls_line_weight = 2131099796;
			
			// aapt resource value: 0x7f060095
			public const int default_size = 2131099797;
			
			// aapt resource value: 0x7f060096
			public const int lineEntryPointItemMargin = 2131099798;
			
			// aapt resource value: 0x7f060097
			public const int line_length = 2131099799;
			
			// aapt resource value: 0x7f060098
			public const int mobile_24 = 2131099800;
			
			// aapt resource value: 0x7f060099
			public const int newChatMessageRoundedCors = 2131099801;
			
			// aapt resource value: 0x7f06009a
			public const int render_positions_vertical_line_left_offset = 2131099802;
			
			// aapt resource value: 0x7f06009b
			public const int small = 2131099803;
			
			// aapt resource value: 0x7f06009c
			public const int smallCurrencyIconWidth = 2131099804;
			
			// aapt resource value: 0x7f06009d
			public const int spacingMedium = 2131099805;
			
			// aapt resource value: 0x7f06009e
			public const int unit_grid_index_spacing = 2131099806;
			
			// aapt resource value: 0x7f06009f
			public const int xAxisPadding = 2131099807;
			
			// aapt resource value: 0x7f0600a0
			public const int xMinimumDistanceBetweenDateTimeLabelsInDp = 2131099808;
			
			// aapt resource value: 0x7f0600a1
			public const int x_axis_height_for_label = 2131099809;
			
			// aapt resource value: 0x7f0600a2
			public const int x_axis_label_horizontal_padding = 2131099810;
			
			// aapt resource value: 0x7f0600a3
			public const int x_axis_label_top_offset = 2131099811;
			
			// aapt resource value: 0x7f0600a4
			public const int x_axis_label_vertical_padding = 2131099812;
			
			// aapt resource value: 0x7f0600a5
			public const int x_axis_text_size = 2131099813;
			
			// aapt resource value: 0x7f0600a6
			public const int y_axis_label_left_offset = 2131099814;
			
			// aapt resource value: 0x7f0600a7
			public const int y_axis_width = 2131099815;
			
			// copy: the ROI chart's Y axis's least distance between labels (a numeric id the code holds)
			public const int roi_chart_y_axis_minimum_label_distance = 2131099733;
			
			// copy: the alpha of a dimmed investment row (BoolToTwoThirdsTransparentConverter's numeric id)
			public const int two_thirds_transparent_alpha = 2131099762;
            
            // aapt resource value: 0x7f060073
            public const int sizeSmaller = 2131099763;
            
            // aapt resource value: 0x7f060074
            public const int sizeTiny = 2131099764;
            
            // aapt resource value: 0x7f06005b
            public const int BindableSpinnerArrowWidth = 2131099739;
            // aapt resource value: 0x7f06003a (IsExpandedToOpacityConverter's alpha of a collapsed row)
            public const int half_transparent_alpha = 2131099706;
            
            // aapt resource value: 0x7f06000d (XAxis's label line height)
            public const int chart_x_axis_line_height = 2131099661;
            
            // aapt resource value: 0x7f06001f (a chart price label's vertical padding)
            public const int chart_label_vertical_padding = 2131099679;
            
            static Dimension() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Dimension() {
            }
        }
    }
}
#pragma warning restore 1591
