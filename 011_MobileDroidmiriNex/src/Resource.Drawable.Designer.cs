#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	
	public partial class Resource {

		public partial class Drawable {
			
			// aapt resource value: 0x7f0703c6
			public const int BackgroundWhite = 2131166150;
			
			// aapt resource value: 0x7f0703c7
			public const int Controls_Sticky_Button_Rounded_Buy = 2131166151;
			
			// aapt resource value: 0x7f0703c8
			public const int Controls_Sticky_Button_Rounded_Sell = 2131166152;
			
			// aapt resource value: 0x7f0703c9
			public const int IncrementableNumericControlBorderDark = 2131166153;
			
			// aapt resource value: 0x7f0703ca
			public const int IncrementableNumericControlBorderLight = 2131166154;
			
			// aapt resource value: 0x7f0703cb
			public const int MaterialButtonAlertDarkAttachedToolsPanel = 2131166155;
			
			// aapt resource value: 0x7f0703cc
			public const int MaterialButtonAlertLightAttachedToolsPanel = 2131166156;
			
			// aapt resource value: 0x7f0703cd
			public const int ToolsPanelItemBackgroundDark = 2131166157;
			
			// aapt resource value: 0x7f0703ce
			public const int ToolsPanelItemBackgroundLight = 2131166158;
			
			// aapt resource value: 0x7f0703cf
			public const int account_icon_demo = 2131166159;
			
			// aapt resource value: 0x7f0703d0
			public const int account_icon_demo_selected = 2131166160;
			
			// aapt resource value: 0x7f0703d1
			public const int account_icon_live = 2131166161;
			
			// aapt resource value: 0x7f0703d2
			public const int account_icon_live_selected = 2131166162;
			
			// aapt resource value: 0x7f0703d3
			public const int alert_icon = 2131166163;
			
			// aapt resource value: 0x7f0703d4
			public const int bg_loss_fund_and_indicator = 2131166164;
			
			// aapt resource value: 0x7f0703d5
			public const int bg_sharpe_ratio_fund_and_indicator = 2131166165;
			
			// aapt resource value: 0x7f0703d6
			public const int chart_drawings_group_header_triangle_down = 2131166166;
			
			// aapt resource value: 0x7f0703d7
			public const int chart_drawings_group_header_triangle_up = 2131166167;
			
			// aapt resource value: 0x7f0703d8
			public const int check_box_intermediate_state = 2131166168;
			
			// aapt resource value: 0x7f0703d9
			public const int check_box_selected_state = 2131166169;
			
			// aapt resource value: 0x7f0703da
			public const int check_box_unselected_state = 2131166170;
			
			// aapt resource value: 0x7f0703db
			public const int checking_wallet_icon = 2131166171;
			
			// aapt resource value: 0x7f0703dc
			public const int cw_switch_to_demo = 2131166172;
			
			// aapt resource value: 0x7f0703dd
			public const int cw_switch_to_live = 2131166173;
			
			// aapt resource value: 0x7f0703de
			public const int divider_horizontal_dark = 2131166174;
			
			// aapt resource value: 0x7f0703df
			public const int divider_horizontal_light = 2131166175;
			
			// aapt resource value: 0x7f0703e0
			public const int doc_download = 2131166176;
			
			// aapt resource value: 0x7f0703e1
			public const int doc_loading = 2131166177;
			
			// aapt resource value: 0x7f0703e2
			public const int doc_open = 2131166178;
			
			// aapt resource value: 0x7f0703e3
			public const int doc_send = 2131166179;
			
			// aapt resource value: 0x7f0703e4
			public const int drag_bottom = 2131166180;
			
			// aapt resource value: 0x7f0703e5
			public const int favourites_ic_off = 2131166181;
			
			// aapt resource value: 0x7f0703e6
			public const int favourites_icon = 2131166182;
			
			// aapt resource value: 0x7f0703e7
			public const int fc_maximize_48_theme = 2131166183;
			
			// aapt resource value: 0x7f0703e8
			public const int fc_minimize_48_theme = 2131166184;
			
			// aapt resource value: 0x7f0703e9
			public const int ic_account_26px = 2131166185;
			
			// aapt resource value: 0x7f0703ea
			public const int ic_account_64px = 2131166186;
			
			// aapt resource value: 0x7f0703eb
			public const int ic_account_in_24px = 2131166187;
			
			// aapt resource value: 0x7f0703ec
			public const int ic_action_pause_copying_24dp = 2131166188;
			
			// aapt resource value: 0x7f0703ed
			public const int ic_action_play_copying_24dp = 2131166189;
			
			// aapt resource value: 0x7f0703ee
			public const int ic_alerts_64px = 2131166190;
			
			// aapt resource value: 0x7f0703ef
			public const int ic_app_auto_chartist = 2131166191;
			
			// aapt resource value: 0x7f0703f0
			public const int ic_app_auto_trade = 2131166192;
			
			// aapt resource value: 0x7f0703f1
			public const int ic_app_calendar = 2131166193;
			
			// aapt resource value: 0x7f0703f2
			public const int ic_app_copy_trader = 2131166194;
			
			// aapt resource value: 0x7f0703f3
			public const int ic_app_fx_volatility_chart = 2131166195;
			
			// aapt resource value: 0x7f0703f4
			public const int ic_app_heatmap = 2131166196;
			
			// aapt resource value: 0x7f0703f5
			public const int ic_app_wautotrade = 2131166197;
			
			// aapt resource value: 0x7f0703f6
			public const int ic_arrow_right_18dp = 2131166198;
			
			// aapt resource value: 0x7f0703f7
			public const int ic_back_dark = 2131166199;
			
			// aapt resource value: 0x7f0703f8
			public const int ic_back_light = 2131166200;
			
			// aapt resource value: 0x7f0703f9
			public const int ic_bars_26px = 2131166201;
			
			// aapt resource value: 0x7f0703fa
			public const int ic_baseline_new_position_24 = 2131166202;
			
			// aapt resource value: 0x7f0703fb
			public const int ic_book_24px = 2131166203;
			
			// aapt resource value: 0x7f0703fc
			public const int ic_booklet_26px = 2131166204;
			
			// aapt resource value: 0x7f0703fd
			public const int ic_branding_arrow_down_light = 2131166205;
			
			// aapt resource value: 0x7f0703fe
			public const int ic_branding_arrow_up_light = 2131166206;
			
			// aapt resource value: 0x7f0703ff
			public const int ic_broker = 2131166207;
			
			// aapt resource value: 0x7f070400
			public const int ic_chart_action_follow_end_white_24 = 2131166208;
			
			// aapt resource value: 0x7f070401
			public const int ic_chart_action_follow_start_white_24 = 2131166209;
			
			// aapt resource value: 0x7f070402
			public const int ic_chart_arrow_buy = 2131166210;
			
			// aapt resource value: 0x7f070403
			public const int ic_chart_arrow_sell = 2131166211;
			
			// aapt resource value: 0x7f070404
			public const int ic_chart_info_candle = 2131166212;
			
			// aapt resource value: 0x7f070405
			public const int ic_chart_info_clock = 2131166213;
			
			// aapt resource value: 0x7f070406
			public const int ic_chart_menu_alert = 2131166214;
			
			// aapt resource value: 0x7f070407
			public const int ic_chart_menu_app_auto_trade = 2131166215;
			
			// aapt resource value: 0x7f070408
			public const int ic_chart_menu_app_fx_volatility_chart = 2131166216;
			
			// aapt resource value: 0x7f070409
			public const int ic_chart_menu_data_panel = 2131166217;
			
			// aapt resource value: 0x7f07040a
			public const int ic_chart_menu_deals = 2131166218;
			
			// aapt resource value: 0x7f07040b
			public const int ic_chart_menu_depth_of_market = 2131166219;
			
			// aapt resource value: 0x7f07040c
			public const int ic_chart_menu_drawings = 2131166220;
			
			// aapt resource value: 0x7f07040d
			public const int ic_chart_menu_education = 2131166221;
			
			// aapt resource value: 0x7f07040e
			public const int ic_chart_menu_indicator = 2131166222;
			
			// aapt resource value: 0x7f07040f
			public const int ic_chart_menu_quick_trade = 2131166223;
			
			// aapt resource value: 0x7f070410
			public const int ic_chart_menu_target = 2131166224;
			
			// aapt resource value: 0x7f070411
			public const int ic_chartplottype_bar = 2131166225;
			
			// aapt resource value: 0x7f070412
			public const int ic_chartplottype_barclosedprice = 2131166226;
			
			// aapt resource value: 0x7f070413
			public const int ic_chartplottype_candlestick = 2131166227;
			
			// aapt resource value: 0x7f070414
			public const int ic_chartplottype_dot = 2131166228;
			
			// aapt resource value: 0x7f070415
			public const int ic_chartplottype_line = 2131166229;
			
			// aapt resource value: 0x7f070416
			public const int ic_clock = 2131166230;
			
			// aapt resource value: 0x7f070417
			public const int ic_computer = 2131166231;
			
			// aapt resource value: 0x7f070418
			public const int ic_date_picker = 2131166232;
			
			// aapt resource value: 0x7f070419
			public const int ic_dealbuy24_px = 2131166233;
			
			// aapt resource value: 0x7f07041a
			public const int ic_dealsell24_px = 2131166234;
			
			// aapt resource value: 0x7f07041b
			public const int ic_demo_2_small = 2131166235;
			
			// aapt resource value: 0x7f07041c
			public const int ic_drag_grip = 2131166236;
			
			// aapt resource value: 0x7f07041d
			public const int ic_editing_delete_20dp = 2131166237;
			
			// aapt resource value: 0x7f07041e
			public const int ic_eye_24px = 2131166238;
			
			// aapt resource value: 0x7f07041f
			public const int ic_favorites_empty = 2131166239;
			
			// aapt resource value: 0x7f070420
			public const int ic_funds_18dp = 2131166240;
			
			// aapt resource value: 0x7f070421
			public const int ic_gear_24px = 2131166241;
			
			// aapt resource value: 0x7f070422
			public const int ic_information_plus_24px = 2131166242;
			
			// aapt resource value: 0x7f070423
			public const int ic_limit_pendingorder = 2131166243;
			
			// aapt resource value: 0x7f070424
			public const int ic_limitbuy_pendingorder = 2131166244;
			
			// aapt resource value: 0x7f070425
			public const int ic_limitsell_pendingorder = 2131166245;
			
			// aapt resource value: 0x7f070426
			public const int ic_lock = 2131166246;
			
			// aapt resource value: 0x7f070427
			public const int ic_marketwatch_toolbar = 2131166247;
			
			// aapt resource value: 0x7f070428
			public const int ic_media_24px = 2131166248;
			
			// aapt resource value: 0x7f070429
			public const int ic_money_bag = 2131166249;
			
			// aapt resource value: 0x7f07042a
			public const int ic_new_chart_24_px = 2131166250;
			
			// aapt resource value: 0x7f07042b
			public const int ic_order_buytolimit = 2131166251;
			
			// aapt resource value: 0x7f07042c
			public const int ic_order_buytolimit_mirrored = 2131166252;
			
			// aapt resource value: 0x7f07042d
			public const int ic_order_buytomarket = 2131166253;
			
			// aapt resource value: 0x7f07042e
			public const int ic_order_buytostop_mirrored = 2131166254;
			
			// aapt resource value: 0x7f07042f
			public const int ic_order_buytostoplimit = 2131166255;
			
			// aapt resource value: 0x7f070430
			public const int ic_order_plus_24px = 2131166256;
			
			// aapt resource value: 0x7f070431
			public const int ic_order_selltomarket_mirrored = 2131166257;
			
			// aapt resource value: 0x7f070432
			public const int ic_order_selltostop_mirrored = 2131166258;
			
			// aapt resource value: 0x7f070433
			public const int ic_order_selltostoplimit_mirrored = 2131166259;
			
			// aapt resource value: 0x7f070434
			public const int ic_out_24px = 2131166260;
			
			// aapt resource value: 0x7f070435
			public const int ic_pc_collected = 2131166261;
			
			// aapt resource value: 0x7f070436
			public const int ic_person_24px = 2131166262;
			
			// aapt resource value: 0x7f070437
			public const int ic_plus_26px = 2131166263;
			
			// aapt resource value: 0x7f070438
			public const int ic_position_26px = 2131166264;
			
			// aapt resource value: 0x7f070439
			public const int ic_product_black_24 = 2131166265;
			
			// aapt resource value: 0x7f07043a
			public const int ic_product_white_24 = 2131166266;
			
			// aapt resource value: 0x7f07043b
			public const int ic_profile_active_sessions = 2131166267;
			
			// aapt resource value: 0x7f07043c
			public const int ic_profile_avatar_live = 2131166268;
			
			// aapt resource value: 0x7f07043d
			public const int ic_profile_avatar_trial = 2131166269;
			
			// aapt resource value: 0x7f07043e
			public const int ic_profile_credentials = 2131166270;
			
			// aapt resource value: 0x7f07043f
			public const int ic_profile_delete_account = 2131166271;
			
			// aapt resource value: 0x7f070440
			public const int ic_profile_notification = 2131166272;
			
			// aapt resource value: 0x7f070441
			public const int ic_profileslist_profile_active = 2131166273;
			
			// aapt resource value: 0x7f070442
			public const int ic_quotes_24px = 2131166274;
			
			// aapt resource value: 0x7f070443
			public const int ic_settings_24px = 2131166275;
			
			// aapt resource value: 0x7f070444
			public const int ic_shield_24dp = 2131166276;
			
			// aapt resource value: 0x7f070445
			public const int ic_social_lock_closed_sizable = 2131166277;
			
			// aapt resource value: 0x7f070446
			public const int ic_social_lock_opened_sizable = 2131166278;
			
			// aapt resource value: 0x7f070447
			public const int ic_star_rate = 2131166279;
			
			// aapt resource value: 0x7f070448
			public const int ic_status_chart = 2131166280;
			
			// aapt resource value: 0x7f070449
			public const int ic_status_chart_increase_high = 2131166281;
			
			// aapt resource value: 0x7f07044a
			public const int ic_status_chart_increase_low = 2131166282;
			
			// aapt resource value: 0x7f07044b
			public const int ic_status_chart_increase_moderate = 2131166283;
			
			// aapt resource value: 0x7f07044c
			public const int ic_stop_pendingorder = 2131166284;
			
			// aapt resource value: 0x7f07044d
			public const int ic_stopbuy_pendingorder = 2131166285;
			
			// aapt resource value: 0x7f07044e
			public const int ic_stopsell_pendingorder = 2131166286;
			
			// aapt resource value: 0x7f07044f
			public const int ic_three_coins = 2131166287;
			
			// aapt resource value: 0x7f070450
			public const int ic_touch_protection_24px = 2131166288;
			
			// aapt resource value: 0x7f070451
			public const int ic_user = 2131166289;
			
			// aapt resource value: 0x7f070452
			public const int ic_warning_16 = 2131166290;
			
			// aapt resource value: 0x7f070453
			public const int icon_blotter = 2131166291;
			
			// aapt resource value: 0x7f070454
			public const int icon_chat = 2131166292;
			
			// aapt resource value: 0x7f070455
			public const int icon_chat_new = 2131166293;
			
			// aapt resource value: 0x7f070456
			public const int icon_copy = 2131166294;
			
			// aapt resource value: 0x7f070457
			public const int icon_deposit = 2131166295;
			
			// aapt resource value: 0x7f070458
			public const int icon_trade = 2131166296;
			
			// aapt resource value: 0x7f070459
			public const int img_account_header_demo = 2131166297;
			
			// aapt resource value: 0x7f07045a
			public const int img_account_header_live = 2131166298;
			
			// aapt resource value: 0x7f07045b
			public const int keyboard_arrow_right = 2131166299;
			
			// aapt resource value: 0x7f07045c
			public const int material_combobox_popup_background = 2131166300;
			
			// aapt resource value: 0x7f07045d
			public const int okay = 2131166301;
			
			// aapt resource value: 0x7f07045e
			public const int orange_rectange_selection_highlight = 2131166302;
			
			// aapt resource value: 0x7f07045f
			public const int orange_triangle_highlight = 2131166303;
			
			// aapt resource value: 0x7f070460
			public const int orange_triangle_highlight_down = 2131166304;
			
			// aapt resource value: 0x7f070461
			public const int star_simple_off = 2131166305;
			
			// aapt resource value: 0x7f070462
			public const int star_simple_on = 2131166306;
			
			// aapt resource value: 0x7f070463
			public const int x_clock_icon = 2131166307;
			
			// aapt resource value: 0x7f070464
			public const int x_double_icon = 2131166308;
			
			// aapt resource value: 0x7f070465
			public const int x_fees_icon = 2131166309;
			
			// aapt resource value: 0x7f070466
			public const int x_pips_icon = 2131166310;
			
			// aapt resource value: 0x7f070467
			public const int x_volume_icon = 2131166311;
			
			public const int icon_account_demo_status = 2131166400;
			
			public const int icon_account_real_status = 2131166401;
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131165221;
			public const int abc_action_bar_item_background_material = 2131165222;
			public const int abc_btn_borderless_material = 2131165223;
			public const int abc_btn_check_material = 2131165224;
			public const int abc_btn_check_material_anim = 2131165225;
			public const int abc_btn_check_to_on_mtrl_000 = 2131165226;
			public const int abc_btn_check_to_on_mtrl_015 = 2131165227;
			public const int abc_btn_colored_material = 2131165228;
			public const int abc_btn_default_mtrl_shape = 2131165229;
			public const int abc_btn_radio_material = 2131165230;
			public const int abc_btn_radio_material_anim = 2131165231;
			public const int abc_btn_radio_to_on_mtrl_000 = 2131165232;
			public const int abc_btn_radio_to_on_mtrl_015 = 2131165233;
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131165234;
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131165235;
			public const int abc_cab_background_internal_bg = 2131165236;
			public const int abc_cab_background_top_material = 2131165237;
			public const int abc_cab_background_top_mtrl_alpha = 2131165238;
			public const int abc_control_background_material = 2131165239;
			public const int abc_dialog_material_background = 2131165240;
			public const int abc_edit_text_material = 2131165241;
			public const int abc_ic_ab_back_material = 2131165242;
			public const int abc_ic_arrow_drop_right_black_24dp = 2131165243;
			public const int abc_ic_clear_material = 2131165244;
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131165245;
			public const int abc_ic_go_search_api_material = 2131165246;
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165247;
			public const int abc_ic_menu_cut_mtrl_alpha = 2131165248;
			public const int abc_ic_menu_overflow_material = 2131165249;
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165250;
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131165251;
			public const int abc_ic_menu_share_mtrl_alpha = 2131165252;
			public const int abc_ic_search_api_material = 2131165253;
			public const int abc_ic_voice_search_api_material = 2131165254;
			public const int abc_item_background_holo_dark = 2131165255;
			public const int abc_item_background_holo_light = 2131165256;
			public const int abc_list_divider_material = 2131165257;
			public const int abc_list_divider_mtrl_alpha = 2131165258;
			public const int abc_list_focused_holo = 2131165259;
			public const int abc_list_longpressed_holo = 2131165260;
			public const int abc_list_pressed_holo_dark = 2131165261;
			public const int abc_list_pressed_holo_light = 2131165262;
			public const int abc_list_selector_background_transition_holo_dark = 2131165263;
			public const int abc_list_selector_background_transition_holo_light = 2131165264;
			public const int abc_list_selector_disabled_holo_dark = 2131165265;
			public const int abc_list_selector_disabled_holo_light = 2131165266;
			public const int abc_list_selector_holo_dark = 2131165267;
			public const int abc_list_selector_holo_light = 2131165268;
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131165269;
			public const int abc_popup_background_mtrl_mult = 2131165270;
			public const int abc_ratingbar_indicator_material = 2131165271;
			public const int abc_ratingbar_material = 2131165272;
			public const int abc_ratingbar_small_material = 2131165273;
			public const int abc_scrubber_control_off_mtrl_alpha = 2131165274;
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165275;
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165276;
			public const int abc_scrubber_primary_mtrl_alpha = 2131165277;
			public const int abc_scrubber_track_mtrl_alpha = 2131165278;
			public const int abc_seekbar_thumb_material = 2131165279;
			public const int abc_seekbar_tick_mark_material = 2131165280;
			public const int abc_seekbar_track_material = 2131165281;
			public const int abc_spinner_mtrl_am_alpha = 2131165282;
			public const int abc_spinner_textfield_background_material = 2131165283;
			public const int abc_star_black_48dp = 2131165284;
			public const int abc_star_half_black_48dp = 2131165285;
			public const int abc_switch_thumb_material = 2131165286;
			public const int abc_switch_track_mtrl_alpha = 2131165287;
			public const int abc_tab_indicator_material = 2131165288;
			public const int abc_tab_indicator_mtrl_alpha = 2131165289;
			public const int abc_textfield_activated_mtrl_alpha = 2131165294;
			public const int abc_textfield_default_mtrl_alpha = 2131165295;
			public const int abc_textfield_search_activated_mtrl_alpha = 2131165296;
			public const int abc_textfield_search_default_mtrl_alpha = 2131165297;
			public const int abc_textfield_search_material = 2131165298;
			public const int abc_text_cursor_material = 2131165290;
			public const int abc_text_select_handle_left_mtrl = 2131165291;
			public const int abc_text_select_handle_middle_mtrl = 2131165292;
			public const int abc_text_select_handle_right_mtrl = 2131165293;
			public const int abc_vector_test = 2131165299;
			public const int activity_splash = 2131165300;
			public const int activity_splash_solsato = 2131165301;
			public const int amp_banner = 2131165302;
			public const int amp_button_bg = 2131165303;
			public const int amp_cancel = 2131165304;
			public const int amp_logo = 2131165305;
			public const int arrow_check_box = 2131165306;
			public const int avd_hide_password = 2131165307;
			public const int avd_show_password = 2131165308;
			public const int background_protection_badge = 2131165309;
			public const int background_with_round_top_corners = 2131165310;
			public const int bbsp_updated_border = 2131165311;
			public const int blotter_account_background_demo = 2131165312;
			public const int blotter_account_background_live = 2131165313;
			public const int blotter_account_created_demo = 2131165314;
			public const int blotter_account_created_demo_icon = 2131165315;
			public const int blotter_account_created_live = 2131165316;
			public const int blotter_account_created_live_icon = 2131165317;
			public const int blotter_autochartist_event = 2131165318;
			public const int blotter_copy_chart_background = 2131165319;
			public const int blotter_copy_demo = 2131165320;
			public const int blotter_copy_live = 2131165321;
			public const int blotter_ctid_login_event = 2131165322;
			public const int blotter_economic_calendar_event = 2131165323;
			public const int blotter_footer_background_shape = 2131165324;
			public const int blotter_fx_street_logo = 2131165325;
			public const int blotter_position_closed_demo = 2131165326;
			public const int blotter_position_closed_live = 2131165327;
			public const int blotter_position_modified_demo = 2131165328;
			public const int blotter_position_modified_live = 2131165329;
			public const int blotter_roi_chart_text_background = 2131165330;
			public const int blotter_stopwatch_blue = 2131165331;
			public const int blotter_stopwatch_green = 2131165332;
			public const int blotter_stopwatch_red = 2131165333;
			public const int blotter_target_event = 2131165334;
			public const int blotter_watch_and_money_blue = 2131165335;
			public const int blotter_watch_and_money_green = 2131165336;
			public const int border_gray = 2131165337;
			public const int border_primary = 2131165338;
			public const int bottom_menu_badge_background = 2131165339;
			public const int broker_logo_rounded_background = 2131165340;
			public const int btn_checkbox_checked_mtrl = 2131165341;
			public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131165342;
			public const int btn_checkbox_unchecked_mtrl = 2131165343;
			public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131165344;
			public const int btn_radio_off_mtrl = 2131165345;
			public const int btn_radio_off_to_on_mtrl_animation = 2131165346;
			public const int btn_radio_on_mtrl = 2131165347;
			public const int btn_radio_on_to_off_mtrl_animation = 2131165348;
			public const int buttons_trade_quicktrade_background = 2131165353;
			public const int button_black_border = 2131165349;
			public const int button_borderless_green_background = 2131165350;
			public const int button_borderless_negative_background = 2131165351;
			public const int button_text_color_inverted_selector = 2131165352;
			public const int cert_fx_week = 2131165354;
			public const int cert_isae = 2131165355;
			public const int cert_iso = 2131165356;
			public const int chart_alert_message_background = 2131165357;
			public const int chart_selectable_item_on_tools_panel_background = 2131165358;
			public const int chat_progress_bar_white_rind = 2131165359;
			public const int check_mark_green = 2131165360;
			public const int check_mark_in_circle_blue = 2131165361;
			public const int check_mark_in_circle_green = 2131165362;
			public const int circle = 2131165363;
			public const int common_full_open_on_phone = 2131165383;
			public const int common_google_signin_btn_icon_dark = 2131165384;
			public const int common_google_signin_btn_icon_dark_focused = 2131165385;
			public const int common_google_signin_btn_icon_dark_normal = 2131165386;
			public const int common_google_signin_btn_icon_dark_normal_background = 2131165387;
			public const int common_google_signin_btn_icon_disabled = 2131165388;
			public const int common_google_signin_btn_icon_light = 2131165389;
			public const int common_google_signin_btn_icon_light_focused = 2131165390;
			public const int common_google_signin_btn_icon_light_normal = 2131165391;
			public const int common_google_signin_btn_icon_light_normal_background = 2131165392;
			public const int common_google_signin_btn_text_dark = 2131165393;
			public const int common_google_signin_btn_text_dark_focused = 2131165394;
			public const int common_google_signin_btn_text_dark_normal = 2131165395;
			public const int common_google_signin_btn_text_dark_normal_background = 2131165396;
			public const int common_google_signin_btn_text_disabled = 2131165397;
			public const int common_google_signin_btn_text_light = 2131165398;
			public const int common_google_signin_btn_text_light_focused = 2131165399;
			public const int common_google_signin_btn_text_light_normal = 2131165400;
			public const int common_google_signin_btn_text_light_normal_background = 2131165401;
			public const int com_facebook_auth_dialog_background = 2131165364;
			public const int com_facebook_auth_dialog_cancel_background = 2131165365;
			public const int com_facebook_auth_dialog_header_background = 2131165366;
			public const int com_facebook_button_background = 2131165367;
			public const int com_facebook_button_icon = 2131165368;
			public const int com_facebook_button_like_background = 2131165369;
			public const int com_facebook_button_like_icon_selected = 2131165370;
			public const int com_facebook_close = 2131165371;
			public const int com_facebook_favicon_blue = 2131165372;
			public const int com_facebook_profile_picture_blank_portrait = 2131165373;
			public const int com_facebook_profile_picture_blank_square = 2131165374;
			public const int com_facebook_tooltip_black_background = 2131165375;
			public const int com_facebook_tooltip_black_bottomnub = 2131165376;
			public const int com_facebook_tooltip_black_topnub = 2131165377;
			public const int com_facebook_tooltip_black_xout = 2131165378;
			public const int com_facebook_tooltip_blue_background = 2131165379;
			public const int com_facebook_tooltip_blue_bottomnub = 2131165380;
			public const int com_facebook_tooltip_blue_topnub = 2131165381;
			public const int com_facebook_tooltip_blue_xout = 2131165382;
			public const int copy_chart_background = 2131165402;
			public const int copy_demo_account_sign = 2131165403;
			public const int copy_live_account_sign = 2131165404;
			public const int copy_strategies_page_header = 2131165405;
			public const int curved_progress_bar = 2131165406;
			public const int custom_tab = 2131165407;
			public const int custom_tab_badge_style_selector = 2131165408;
			public const int custom_tab_text_color_selector = 2131165409;
			public const int deal_details_info_card_icon = 2131165410;
			public const int deal_details_price_card_icon = 2131165411;
			public const int deal_details_quantity_icon = 2131165412;
			public const int deal_details_results_and_fees_card_icon = 2131165413;
			public const int deal_details_symbol_card_icon = 2131165414;
			public const int deal_details_time_card_icon = 2131165415;
			public const int deal_details_volume_card_icon = 2131165416;
			public const int demo_textview_border = 2131165417;
			public const int demo_toggle_button_selector = 2131165418;
			public const int design_fab_background = 2131165419;
			public const int design_ic_visibility = 2131165420;
			public const int design_ic_visibility_off = 2131165421;
			public const int design_password_eye = 2131165422;
			public const int design_snackbar_background = 2131165423;
			public const int dotted_line = 2131165424;
			public const int dropdown_item_selectable = 2131165425;
			public const int edit_text_color = 2131165426;
			public const int error_circle = 2131165427;
			public const int facebook = 2131165428;
			public const int facebook_background = 2131165429;
			public const int fullscreen_24px = 2131165430;
			public const int google = 2131165431;
			public const int googleg_disabled_color_18 = 2131165433;
			public const int googleg_standard_color_18 = 2131165434;
			public const int google_background = 2131165432;
			public const int gray_circle = 2131165435;
			public const int gray_circle_24dp = 2131165436;
			public const int green_circle = 2131165437;
			public const int half_opacity_border_rounded = 2131165438;
			public const int ic_account_balance_wallet = 2131165439;
			public const int ic_account_options_white_34dp = 2131165440;
			public const int ic_active_sessions = 2131165441;
			public const int ic_add_a_photo_black_24dp = 2131165442;
			public const int ic_add_black_24dp = 2131165443;
			public const int ic_add_circle_black_24dp = 2131165444;
			public const int ic_add_from_gallery = 2131165445;
			public const int ic_add_funds = 2131165446;
			public const int ic_add_photo = 2131165447;
			public const int ic_add_white_24dp = 2131165448;
			public const int ic_agg_white_24dp = 2131165449;
			public const int ic_arrow_back_black_24px = 2131165450;
			public const int ic_arrow_buy = 2131165451;
			public const int ic_arrow_buy_limit = 2131165452;
			public const int ic_arrow_buy_stop = 2131165453;
			public const int ic_arrow_buy_stop_limit = 2131165454;
			public const int ic_arrow_downward_in_circle = 2131165455;
			public const int ic_arrow_drop_down_24px = 2131165456;
			public const int ic_arrow_drop_down_black_24dp = 2131165457;
			public const int ic_arrow_expand_hor = 2131165458;
			public const int ic_arrow_fall = 2131165459;
			public const int ic_arrow_more = 2131165460;
			public const int ic_arrow_more_open = 2131165461;
			public const int ic_arrow_ribbon = 2131165462;
			public const int ic_arrow_right_24px = 2131165463;
			public const int ic_arrow_rise = 2131165464;
			public const int ic_arrow_sell = 2131165465;
			public const int ic_arrow_sell_limit = 2131165466;
			public const int ic_arrow_sell_stop = 2131165467;
			public const int ic_arrow_sell_stop_limit = 2131165468;
			public const int ic_arrow_upward = 2131165469;
			public const int ic_assignment_black_24dp = 2131165470;
			public const int ic_assignment_white_24dp = 2131165471;
			public const int ic_autochartist_down = 2131165472;
			public const int ic_autochartist_up = 2131165473;
			public const int ic_baseline_attachment_24px = 2131165474;
			public const int ic_baseline_chevron_left_24px = 2131165475;
			public const int ic_baseline_chevron_right_24px = 2131165476;
			public const int ic_baseline_help_outline_24 = 2131165477;
			public const int ic_become_provider = 2131165478;
			public const int ic_blotter_account_24 = 2131165479;
			public const int ic_bottom_menu_automate = 2131165480;
			public const int ic_bottom_menu_blotter = 2131165481;
			public const int ic_bottom_menu_chat = 2131165482;
			public const int ic_bottom_menu_copy = 2131165483;
			public const int ic_bottom_menu_trade = 2131165484;
			public const int ic_chart_drawing_arrow_line = 2131165485;
			public const int ic_chart_drawing_bold = 2131165486;
			public const int ic_chart_drawing_ellipse = 2131165487;
			public const int ic_chart_drawing_equidistant_price_channel = 2131165488;
			public const int ic_chart_drawing_fibonacci_arc_3 = 2131165489;
			public const int ic_chart_drawing_fibonacci_expansion = 2131165490;
			public const int ic_chart_drawing_fibonacci_fan_3 = 2131165491;
			public const int ic_chart_drawing_fibonacci_retracement = 2131165492;
			public const int ic_chart_drawing_fibonacci_timezones = 2131165493;
			public const int ic_chart_drawing_horizontal_line = 2131165494;
			public const int ic_chart_drawing_italic = 2131165495;
			public const int ic_chart_drawing_pitchfork_andrews = 2131165496;
			public const int ic_chart_drawing_pitchfork_modified_schiff = 2131165497;
			public const int ic_chart_drawing_pitchfork_schiff = 2131165498;
			public const int ic_chart_drawing_ray = 2131165499;
			public const int ic_chart_drawing_rectangle = 2131165500;
			public const int ic_chart_drawing_text = 2131165501;
			public const int ic_chart_drawing_trend_line = 2131165502;
			public const int ic_chart_drawing_triangle = 2131165503;
			public const int ic_chart_drawing_vertical_line = 2131165504;
			public const int ic_chart_exit_fullscreen_light = 2131165505;
			public const int ic_chart_more_button = 2131165506;
			public const int ic_chart_option_alerts = 2131165507;
			public const int ic_chart_option_ask_price = 2131165508;
			public const int ic_chart_option_bid_price = 2131165509;
			public const int ic_chart_option_default_shape = 2131165510;
			public const int ic_chart_option_drawing_shape = 2131165511;
			public const int ic_chart_option_grid = 2131165512;
			public const int ic_chart_option_indicator_titles = 2131165513;
			public const int ic_chart_option_orders = 2131165514;
			public const int ic_chart_option_period_separators = 2131165515;
			public const int ic_chart_option_positions = 2131165516;
			public const int ic_chart_option_ring = 2131165517;
			public const int ic_chart_option_targets = 2131165518;
			public const int ic_chart_option_tick_volume = 2131165519;
			public const int ic_chart_option_tooltip = 2131165520;
			public const int ic_chart_option_tooltip2 = 2131165521;
			public const int ic_chart_option_vibration = 2131165522;
			public const int ic_chart_tutorial_confirmation = 2131165523;
			public const int ic_charts_black = 2131165524;
			public const int ic_chat_black_24dp = 2131165525;
			public const int ic_clock_black_24dp = 2131165526;
			public const int ic_close_black_24dp = 2131165527;
			public const int ic_copy = 2131165528;
			public const int ic_copy_share = 2131165529;
			public const int ic_copy_share_white = 2131165530;
			public const int ic_copy_white = 2131165531;
			public const int ic_create_alert_black_24dp = 2131165532;
			public const int ic_credentials = 2131165533;
			public const int ic_crosshair_black = 2131165534;
			public const int ic_ctrader = 2131165535;
			public const int ic_currency_aud = 2131165536;
			public const int ic_currency_cad = 2131165537;
			public const int ic_currency_chf = 2131165538;
			public const int ic_currency_cnh = 2131165539;
			public const int ic_currency_czk = 2131165540;
			public const int ic_currency_dkk = 2131165541;
			public const int ic_currency_eur = 2131165542;
			public const int ic_currency_gbp = 2131165543;
			public const int ic_currency_hkd = 2131165544;
			public const int ic_currency_huf = 2131165545;
			public const int ic_currency_jpy = 2131165546;
			public const int ic_currency_mxn = 2131165547;
			public const int ic_currency_nok = 2131165548;
			public const int ic_currency_nzd = 2131165549;
			public const int ic_currency_pln = 2131165550;
			public const int ic_currency_rub = 2131165551;
			public const int ic_currency_sek = 2131165552;
			public const int ic_currency_sgd = 2131165553;
			public const int ic_currency_thb = 2131165554;
			public const int ic_currency_try = 2131165555;
			public const int ic_currency_usd = 2131165556;
			public const int ic_currency_zar = 2131165557;
			public const int ic_date = 2131165558;
			public const int ic_deal_buy = 2131165559;
			public const int ic_deal_sell = 2131165560;
			public const int ic_delete = 2131165561;
			public const int ic_delete_black_24dp = 2131165562;
			public const int ic_delta = 2131165563;
			public const int ic_demo_colored = 2131165564;
			public const int ic_demo_square = 2131165565;
			public const int ic_demo_toggle_button_on = 2131165566;
			public const int ic_demo_white = 2131165567;
			public const int ic_deposit_withdrawal = 2131165568;
			public const int ic_disable_magnet = 2131165569;
			public const int ic_document_failed_large = 2131165570;
			public const int ic_document_large = 2131165571;
			public const int ic_drag_and_drop = 2131165572;
			public const int ic_drawing_coordinate_1 = 2131165573;
			public const int ic_drawing_coordinate_2 = 2131165574;
			public const int ic_drawing_coordinate_3 = 2131165575;
			public const int ic_drawing_coordinate_4 = 2131165576;
			public const int ic_drawing_coordinate_a = 2131165577;
			public const int ic_drawing_coordinate_b = 2131165578;
			public const int ic_drawing_coordinate_c = 2131165579;
			public const int ic_drawing_coordinate_horizontal_line = 2131165580;
			public const int ic_drawing_coordinate_rectangle_bottom_left = 2131165581;
			public const int ic_drawing_coordinate_rectangle_bottom_right = 2131165582;
			public const int ic_drawing_coordinate_rectangle_top_left = 2131165583;
			public const int ic_drawing_coordinate_rectangle_top_right = 2131165584;
			public const int ic_drawing_coordinate_vertical_line = 2131165585;
			public const int ic_drawing_coordinates = 2131165586;
			public const int ic_drawing_levels = 2131165587;
			public const int ic_drawing_opacity_0 = 2131165588;
			public const int ic_drawing_opacity_100 = 2131165589;
			public const int ic_drawing_parameter_angle = 2131165590;
			public const int ic_drawing_parameter_color = 2131165591;
			public const int ic_drawing_parameter_distance = 2131165592;
			public const int ic_drawing_parameter_infinity = 2131165593;
			public const int ic_drawing_parameter_line_dash = 2131165594;
			public const int ic_drawing_parameter_line_width = 2131165595;
			public const int ic_drawing_parameter_opacity = 2131165596;
			public const int ic_drawing_parameter_price = 2131165597;
			public const int ic_drawing_parameter_text_color = 2131165598;
			public const int ic_drawings = 2131165599;
			public const int ic_duplicate = 2131165600;
			public const int ic_duration = 2131165601;
			public const int ic_edit = 2131165602;
			public const int ic_edit_black_24dp = 2131165603;
			public const int ic_edit_material_24dp = 2131165604;
			public const int ic_email = 2131165605;
			public const int ic_error_24dp = 2131165606;
			public const int ic_facebook = 2131165607;
			public const int ic_favorites_star_off_large = 2131165608;
			public const int ic_favorites_star_on_large = 2131165609;
			public const int ic_fees = 2131165610;
			public const int ic_file = 2131165611;
			public const int ic_filter_active_list_primary_dark = 2131165612;
			public const int ic_filter_followers_white = 2131165613;
			public const int ic_filter_list_primary_dark = 2131165614;
			public const int ic_filter_list_white = 2131165615;
			public const int ic_filter_time = 2131165616;
			public const int ic_flag_ad = 2131165617;
			public const int ic_flag_ae = 2131165618;
			public const int ic_flag_af = 2131165619;
			public const int ic_flag_ag = 2131165620;
			public const int ic_flag_ai = 2131165621;
			public const int ic_flag_al = 2131165622;
			public const int ic_flag_am = 2131165623;
			public const int ic_flag_ao = 2131165624;
			public const int ic_flag_aq = 2131165625;
			public const int ic_flag_ar = 2131165626;
			public const int ic_flag_as = 2131165627;
			public const int ic_flag_at = 2131165628;
			public const int ic_flag_au = 2131165629;
			public const int ic_flag_aw = 2131165630;
			public const int ic_flag_ax = 2131165631;
			public const int ic_flag_az = 2131165632;
			public const int ic_flag_ba = 2131165633;
			public const int ic_flag_bb = 2131165634;
			public const int ic_flag_bd = 2131165635;
			public const int ic_flag_be = 2131165636;
			public const int ic_flag_bf = 2131165637;
			public const int ic_flag_bg = 2131165638;
			public const int ic_flag_bh = 2131165639;
			public const int ic_flag_bi = 2131165640;
			public const int ic_flag_bj = 2131165641;
			public const int ic_flag_bl = 2131165642;
			public const int ic_flag_bm = 2131165643;
			public const int ic_flag_bn = 2131165644;
			public const int ic_flag_bo = 2131165645;
			public const int ic_flag_bq = 2131165646;
			public const int ic_flag_br = 2131165647;
			public const int ic_flag_bs = 2131165648;
			public const int ic_flag_bt = 2131165649;
			public const int ic_flag_bv = 2131165650;
			public const int ic_flag_bw = 2131165651;
			public const int ic_flag_by = 2131165652;
			public const int ic_flag_bz = 2131165653;
			public const int ic_flag_ca = 2131165654;
			public const int ic_flag_cc = 2131165655;
			public const int ic_flag_cd = 2131165656;
			public const int ic_flag_cf = 2131165657;
			public const int ic_flag_cg = 2131165658;
			public const int ic_flag_ch = 2131165659;
			public const int ic_flag_ci = 2131165660;
			public const int ic_flag_ck = 2131165661;
			public const int ic_flag_cl = 2131165662;
			public const int ic_flag_cm = 2131165663;
			public const int ic_flag_cn = 2131165664;
			public const int ic_flag_co = 2131165665;
			public const int ic_flag_cr = 2131165666;
			public const int ic_flag_cu = 2131165667;
			public const int ic_flag_cv = 2131165668;
			public const int ic_flag_cw = 2131165669;
			public const int ic_flag_cx = 2131165670;
			public const int ic_flag_cy = 2131165671;
			public const int ic_flag_cz = 2131165672;
			public const int ic_flag_de = 2131165673;
			public const int ic_flag_dj = 2131165674;
			public const int ic_flag_dk = 2131165675;
			public const int ic_flag_dm = 2131165676;
			public const int ic_flag_do = 2131165677;
			public const int ic_flag_dz = 2131165678;
			public const int ic_flag_ec = 2131165679;
			public const int ic_flag_ee = 2131165680;
			public const int ic_flag_eg = 2131165681;
			public const int ic_flag_eh = 2131165682;
			public const int ic_flag_emu = 2131165683;
			public const int ic_flag_er = 2131165684;
			public const int ic_flag_es = 2131165685;
			public const int ic_flag_et = 2131165686;
			public const int ic_flag_fi = 2131165687;
			public const int ic_flag_fj = 2131165688;
			public const int ic_flag_fk = 2131165689;
			public const int ic_flag_fm = 2131165690;
			public const int ic_flag_fo = 2131165691;
			public const int ic_flag_fr = 2131165692;
			public const int ic_flag_ga = 2131165693;
			public const int ic_flag_gb = 2131165694;
			public const int ic_flag_gd = 2131165695;
			public const int ic_flag_ge = 2131165696;
			public const int ic_flag_gf = 2131165697;
			public const int ic_flag_gg = 2131165698;
			public const int ic_flag_gh = 2131165699;
			public const int ic_flag_gi = 2131165700;
			public const int ic_flag_gl = 2131165701;
			public const int ic_flag_gm = 2131165702;
			public const int ic_flag_gn = 2131165703;
			public const int ic_flag_gp = 2131165704;
			public const int ic_flag_gq = 2131165705;
			public const int ic_flag_gr = 2131165706;
			public const int ic_flag_gs = 2131165707;
			public const int ic_flag_gt = 2131165708;
			public const int ic_flag_gu = 2131165709;
			public const int ic_flag_gw = 2131165710;
			public const int ic_flag_gy = 2131165711;
			public const int ic_flag_hk = 2131165712;
			public const int ic_flag_hm = 2131165713;
			public const int ic_flag_hn = 2131165714;
			public const int ic_flag_hr = 2131165715;
			public const int ic_flag_ht = 2131165716;
			public const int ic_flag_hu = 2131165717;
			public const int ic_flag_id = 2131165718;
			public const int ic_flag_ie = 2131165719;
			public const int ic_flag_il = 2131165720;
			public const int ic_flag_im = 2131165721;
			public const int ic_flag_in = 2131165722;
			public const int ic_flag_io = 2131165723;
			public const int ic_flag_iq = 2131165724;
			public const int ic_flag_ir = 2131165725;
			public const int ic_flag_is = 2131165726;
			public const int ic_flag_it = 2131165727;
			public const int ic_flag_je = 2131165728;
			public const int ic_flag_jm = 2131165729;
			public const int ic_flag_jo = 2131165730;
			public const int ic_flag_jp = 2131165731;
			public const int ic_flag_ke = 2131165732;
			public const int ic_flag_kg = 2131165733;
			public const int ic_flag_kh = 2131165734;
			public const int ic_flag_ki = 2131165735;
			public const int ic_flag_km = 2131165736;
			public const int ic_flag_kn = 2131165737;
			public const int ic_flag_kp = 2131165738;
			public const int ic_flag_kr = 2131165739;
			public const int ic_flag_kw = 2131165740;
			public const int ic_flag_ky = 2131165741;
			public const int ic_flag_kz = 2131165742;
			public const int ic_flag_la = 2131165743;
			public const int ic_flag_lb = 2131165744;
			public const int ic_flag_lc = 2131165745;
			public const int ic_flag_li = 2131165746;
			public const int ic_flag_lk = 2131165747;
			public const int ic_flag_lr = 2131165748;
			public const int ic_flag_ls = 2131165749;
			public const int ic_flag_lt = 2131165750;
			public const int ic_flag_lu = 2131165751;
			public const int ic_flag_lv = 2131165752;
			public const int ic_flag_ly = 2131165753;
			public const int ic_flag_ma = 2131165754;
			public const int ic_flag_mc = 2131165755;
			public const int ic_flag_md = 2131165756;
			public const int ic_flag_me = 2131165757;
			public const int ic_flag_mf = 2131165758;
			public const int ic_flag_mg = 2131165759;
			public const int ic_flag_mh = 2131165760;
			public const int ic_flag_mk = 2131165761;
			public const int ic_flag_ml = 2131165762;
			public const int ic_flag_mm = 2131165763;
			public const int ic_flag_mn = 2131165764;
			public const int ic_flag_mo = 2131165765;
			public const int ic_flag_mp = 2131165766;
			public const int ic_flag_mq = 2131165767;
			public const int ic_flag_mr = 2131165768;
			public const int ic_flag_ms = 2131165769;
			public const int ic_flag_mt = 2131165770;
			public const int ic_flag_mu = 2131165771;
			public const int ic_flag_mv = 2131165772;
			public const int ic_flag_mw = 2131165773;
			public const int ic_flag_mx = 2131165774;
			public const int ic_flag_my = 2131165775;
			public const int ic_flag_mz = 2131165776;
			public const int ic_flag_na = 2131165777;
			public const int ic_flag_nc = 2131165778;
			public const int ic_flag_ne = 2131165779;
			public const int ic_flag_nf = 2131165780;
			public const int ic_flag_ng = 2131165781;
			public const int ic_flag_ni = 2131165782;
			public const int ic_flag_nl = 2131165783;
			public const int ic_flag_no = 2131165784;
			public const int ic_flag_np = 2131165785;
			public const int ic_flag_nr = 2131165786;
			public const int ic_flag_nu = 2131165787;
			public const int ic_flag_nz = 2131165788;
			public const int ic_flag_om = 2131165789;
			public const int ic_flag_pa = 2131165790;
			public const int ic_flag_pe = 2131165791;
			public const int ic_flag_pf = 2131165792;
			public const int ic_flag_pg = 2131165793;
			public const int ic_flag_ph = 2131165794;
			public const int ic_flag_pk = 2131165795;
			public const int ic_flag_pl = 2131165796;
			public const int ic_flag_pm = 2131165797;
			public const int ic_flag_pn = 2131165798;
			public const int ic_flag_pr = 2131165799;
			public const int ic_flag_ps = 2131165800;
			public const int ic_flag_pt = 2131165801;
			public const int ic_flag_pw = 2131165802;
			public const int ic_flag_py = 2131165803;
			public const int ic_flag_qa = 2131165804;
			public const int ic_flag_re = 2131165805;
			public const int ic_flag_ro = 2131165806;
			public const int ic_flag_rs = 2131165807;
			public const int ic_flag_ru = 2131165808;
			public const int ic_flag_rw = 2131165809;
			public const int ic_flag_sa = 2131165810;
			public const int ic_flag_sb = 2131165811;
			public const int ic_flag_sc = 2131165812;
			public const int ic_flag_sd = 2131165813;
			public const int ic_flag_se = 2131165814;
			public const int ic_flag_sg = 2131165815;
			public const int ic_flag_sh = 2131165816;
			public const int ic_flag_si = 2131165817;
			public const int ic_flag_sj = 2131165818;
			public const int ic_flag_sk = 2131165819;
			public const int ic_flag_sl = 2131165820;
			public const int ic_flag_sm = 2131165821;
			public const int ic_flag_sn = 2131165822;
			public const int ic_flag_so = 2131165823;
			public const int ic_flag_sr = 2131165824;
			public const int ic_flag_ss = 2131165825;
			public const int ic_flag_st = 2131165826;
			public const int ic_flag_sv = 2131165827;
			public const int ic_flag_sx = 2131165828;
			public const int ic_flag_sy = 2131165829;
			public const int ic_flag_sz = 2131165830;
			public const int ic_flag_tc = 2131165831;
			public const int ic_flag_td = 2131165832;
			public const int ic_flag_tf = 2131165833;
			public const int ic_flag_tg = 2131165834;
			public const int ic_flag_th = 2131165835;
			public const int ic_flag_tj = 2131165836;
			public const int ic_flag_tk = 2131165837;
			public const int ic_flag_tl = 2131165838;
			public const int ic_flag_tm = 2131165839;
			public const int ic_flag_tn = 2131165840;
			public const int ic_flag_to = 2131165841;
			public const int ic_flag_tr = 2131165842;
			public const int ic_flag_tt = 2131165843;
			public const int ic_flag_tv = 2131165844;
			public const int ic_flag_tw = 2131165845;
			public const int ic_flag_tz = 2131165846;
			public const int ic_flag_ua = 2131165847;
			public const int ic_flag_ug = 2131165848;
			public const int ic_flag_uk = 2131165849;
			public const int ic_flag_um = 2131165850;
			public const int ic_flag_us = 2131165851;
			public const int ic_flag_uy = 2131165852;
			public const int ic_flag_uz = 2131165853;
			public const int ic_flag_va = 2131165854;
			public const int ic_flag_vc = 2131165855;
			public const int ic_flag_ve = 2131165856;
			public const int ic_flag_vg = 2131165857;
			public const int ic_flag_vi = 2131165858;
			public const int ic_flag_vn = 2131165859;
			public const int ic_flag_vu = 2131165860;
			public const int ic_flag_wf = 2131165861;
			public const int ic_flag_ws = 2131165862;
			public const int ic_flag_ye = 2131165863;
			public const int ic_flag_yt = 2131165864;
			public const int ic_flag_za = 2131165865;
			public const int ic_flag_zm = 2131165866;
			public const int ic_flag_zw = 2131165867;
			public const int ic_solsato_bottom_logos_block = 2131165868;
			public const int ic_solsato_logo = 2131165869;
			public const int ic_google = 2131165870;
			public const int ic_green_done_24dp = 2131165871;
			public const int ic_hourglass_empty_black_24dp = 2131165872;
			public const int ic_id_passport = 2131165873;
			public const int ic_ill_deposit_demo = 2131165874;
			public const int ic_ill_deposit_live = 2131165875;
			public const int ic_ill_withdrawal_demo = 2131165876;
			public const int ic_ill_withdrawal_live = 2131165877;
			public const int ic_indicators_black = 2131165878;
			public const int ic_info = 2131165879;
			public const int ic_info_message = 2131165880;
			public const int ic_info_outline_black_24dp = 2131165881;
			public const int ic_invite = 2131165882;
			public const int ic_keyboard_arrow_down_black_24dp = 2131165883;
			public const int ic_keyboard_arrow_right = 2131165884;
			public const int ic_keyboard_arrow_right_black_24dp = 2131165885;
			public const int ic_keyboard_arrow_up_black_24dp = 2131165886;
			public const int ic_keyboard_black_24dp = 2131165887;
			public const int ic_launcher_background = 2131165888;
			public const int ic_launcher_foreground = 2131165889;
			public const int ic_elronex_gray_24dp = 2131165890;
			public const int ic_leverage_change_request = 2131165891;
			public const int ic_live_chat_user_avatar_person = 2131165892;
			public const int ic_live_colored = 2131165893;
			public const int ic_live_square = 2131165894;
			public const int ic_live_toggle_button_on = 2131165895;
			public const int ic_live_white = 2131165896;
			public const int ic_lock_closed_24px = 2131165897;
			public const int ic_lock_open_24px = 2131165898;
			public const int ic_logo_finance_magnates = 2131165899;
			public const int ic_logo_fxweek = 2131165900;
			public const int ic_m3_chip_check = 2131165901;
			public const int ic_m3_chip_checked_circle = 2131165902;
			public const int ic_m3_chip_close = 2131165903;
			public const int ic_manage_account = 2131165904;
			public const int ic_manage_accounts_user_name = 2131165905;
			public const int ic_market_indicator_close_only_large = 2131165906;
			public const int ic_market_indicator_close_only_small = 2131165907;
			public const int ic_market_indicator_closed_large = 2131165908;
			public const int ic_market_indicator_closed_small = 2131165909;
			public const int ic_market_indicator_long_only_large = 2131165910;
			public const int ic_market_indicator_long_only_small = 2131165911;
			public const int ic_market_indicator_market_break_large = 2131165912;
			public const int ic_market_indicator_market_break_small = 2131165913;
			public const int ic_market_indicator_open_large = 2131165914;
			public const int ic_market_indicator_open_small = 2131165915;
			public const int ic_market_indicator_pending_only_large = 2131165916;
			public const int ic_market_indicator_pending_only_small = 2131165917;
			public const int ic_market_indicator_status_unknown_large = 2131165918;
			public const int ic_market_indicator_status_unknown_small = 2131165919;
			public const int ic_more_hor_white_24dp = 2131165920;
			public const int ic_more_vert_position_accent = 2131165921;
			public const int ic_more_vert_white_24dp = 2131165922;
			public const int ic_mtrl_checked_circle = 2131165923;
			public const int ic_mtrl_chip_checked_black = 2131165924;
			public const int ic_mtrl_chip_checked_circle = 2131165925;
			public const int ic_mtrl_chip_close_circle = 2131165926;
			public const int ic_net_pl = 2131165927;
			public const int ic_new_cross_broker_account = 2131165928;
			public const int ic_new_demo_account = 2131165929;
			public const int ic_new_live_account = 2131165930;
			public const int ic_new_order_24x24dp = 2131165931;
			public const int ic_no_events = 2131165932;
			public const int ic_non_agg_white_24dp = 2131165933;
			public const int ic_not_available = 2131165934;
			public const int ic_notification_white_24dp = 2131165935;
			public const int ic_notifications_24dp = 2131165936;
			public const int ic_open_in_external_browser = 2131165937;
			public const int ic_open_in_external_browser_white = 2131165938;
			public const int ic_order_limit_buy = 2131165939;
			public const int ic_order_limit_sell = 2131165940;
			public const int ic_order_stop_buy = 2131165941;
			public const int ic_order_stop_limit_buy = 2131165942;
			public const int ic_order_stop_limit_sell = 2131165943;
			public const int ic_order_stop_sell = 2131165944;
			public const int ic_outline_calendar_today_24 = 2131165945;
			public const int ic_person_add_black_24dp = 2131165946;
			public const int ic_person_add_white_24dp = 2131165947;
			public const int ic_photo_library_black_24dp = 2131165948;
			public const int ic_pips = 2131165949;
			public const int ic_playlist_add_black_24dp = 2131165950;
			public const int ic_plot_type_area = 2131165951;
			public const int ic_plot_type_bars = 2131165952;
			public const int ic_plot_type_dots = 2131165953;
			public const int ic_plot_type_line = 2131165954;
			public const int ic_position_buy = 2131165955;
			public const int ic_position_close = 2131165956;
			public const int ic_position_double = 2131165957;
			public const int ic_position_reverse = 2131165958;
			public const int ic_position_sell = 2131165959;
			public const int ic_price_alert = 2131165960;
			public const int ic_price_alert_tool_panel_icon = 2131165961;
			public const int ic_profile = 2131165962;
			public const int ic_remove_black_24dp = 2131165963;
			public const int ic_remove_funds = 2131165964;
			public const int ic_restart_copying = 2131165965;
			public const int ic_rotate_clockwise = 2131165966;
			public const int ic_rotate_counterclockwise = 2131165967;
			public const int ic_scroll_to_default_position_from_future = 2131165968;
			public const int ic_scroll_to_default_position_from_past = 2131165969;
			public const int ic_search_black = 2131165970;
			public const int ic_search_white_24dp = 2131165971;
			public const int ic_send_gray_36px = 2131165972;
			public const int ic_settings_black_ = 2131165973;
			public const int ic_settings_white = 2131165974;
			public const int ic_share = 2131165975;
			public const int ic_sign_out = 2131165976;
			public const int ic_sort = 2131165977;
			public const int ic_splashscreen_description_text = 2131165978;
			public const int ic_star_border_24px = 2131165979;
			public const int ic_star_border_black_24dp = 2131165980;
			public const int ic_star_border_white_24px = 2131165981;
			public const int ic_star_filled_24px = 2131165982;
			public const int ic_star_filled_white_24px = 2131165983;
			public const int ic_star_primary_color_24dp = 2131165984;
			public const int ic_start_copying = 2131165985;
			public const int ic_stop_copying = 2131165986;
			public const int ic_stop_loss = 2131165987;
			public const int ic_stop_loss_green = 2131165988;
			public const int ic_strong_magnet = 2131165989;
			public const int ic_svg_hide_password_eye = 2131165990;
			public const int ic_svg_lock = 2131165991;
			public const int ic_svg_person = 2131165992;
			public const int ic_svg_phone = 2131165993;
			public const int ic_svg_show_password_eye = 2131165994;
			public const int ic_swap_free = 2131165995;
			public const int ic_swap_free_white = 2131165996;
			public const int ic_text_drawing_background = 2131165997;
			public const int ic_text_drawing_border = 2131165998;
			public const int ic_time_event = 2131165999;
			public const int ic_toggle_button_off = 2131166000;
			public const int ic_trading_accounts = 2131166001;
			public const int ic_tutorial = 2131166002;
			public const int ic_view_cards_black_24dp = 2131166003;
			public const int ic_view_cards_white_24dp = 2131166004;
			public const int ic_view_list_black_24dp = 2131166005;
			public const int ic_view_list_white_24dp = 2131166006;
			public const int ic_volatility_1 = 2131166007;
			public const int ic_volatility_2 = 2131166008;
			public const int ic_volatility_3 = 2131166009;
			public const int ic_volatility_empty = 2131166010;
			public const int ic_volume = 2131166011;
			public const int ic_warning = 2131166012;
			public const int ic_warning_red_24dp = 2131166013;
			public const int ic_weak_magnet = 2131166014;
			public const int live_chat_user_avatar = 2131166015;
			public const int live_textview_border = 2131166016;
			public const int live_toggle_button_selector = 2131166017;
			public const int logo_large = 2131166018;
			public const int logo_maintenance = 2131166019;
			public const int logo_progress_indicator_large = 2131166020;
			public const int logo_progress_indicator_small = 2131166021;
			public const int logo_small = 2131166022;
			public const int m3_appbar_background = 2131166023;
			public const int m3_popupmenu_background_overlay = 2131166024;
			public const int m3_radiobutton_ripple = 2131166025;
			public const int m3_selection_control_ripple = 2131166026;
			public const int m3_tabs_background = 2131166027;
			public const int m3_tabs_line_indicator = 2131166028;
			public const int m3_tabs_rounded_line_indicator = 2131166029;
			public const int m3_tabs_transparent_background = 2131166030;
			public const int maintenance_logo = 2131166031;
			public const int market_depth_item_rectangle_with_negative_accent = 2131166032;
			public const int market_depth_item_rectangle_with_positive_accent = 2131166033;
			public const int material_cursor_drawable = 2131166034;
			public const int material_ic_calendar_black_24dp = 2131166035;
			public const int material_ic_clear_black_24dp = 2131166036;
			public const int material_ic_edit_black_24dp = 2131166037;
			public const int material_ic_keyboard_arrow_left_black_24dp = 2131166038;
			public const int material_ic_keyboard_arrow_next_black_24dp = 2131166039;
			public const int material_ic_keyboard_arrow_previous_black_24dp = 2131166040;
			public const int material_ic_keyboard_arrow_right_black_24dp = 2131166041;
			public const int material_ic_menu_arrow_down_black_24dp = 2131166042;
			public const int material_ic_menu_arrow_up_black_24dp = 2131166043;
			public const int mtrl_bottomsheet_drag_handle = 2131166044;
			public const int mtrl_checkbox_button = 2131166045;
			public const int mtrl_checkbox_button_checked_unchecked = 2131166046;
			public const int mtrl_checkbox_button_icon = 2131166047;
			public const int mtrl_checkbox_button_icon_checked_indeterminate = 2131166048;
			public const int mtrl_checkbox_button_icon_checked_unchecked = 2131166049;
			public const int mtrl_checkbox_button_icon_indeterminate_checked = 2131166050;
			public const int mtrl_checkbox_button_icon_indeterminate_unchecked = 2131166051;
			public const int mtrl_checkbox_button_icon_unchecked_checked = 2131166052;
			public const int mtrl_checkbox_button_icon_unchecked_indeterminate = 2131166053;
			public const int mtrl_checkbox_button_unchecked_checked = 2131166054;
			public const int mtrl_dialog_background = 2131166055;
			public const int mtrl_dropdown_arrow = 2131166056;
			public const int mtrl_ic_arrow_drop_down = 2131166057;
			public const int mtrl_ic_arrow_drop_up = 2131166058;
			public const int mtrl_ic_cancel = 2131166059;
			public const int mtrl_ic_check_mark = 2131166060;
			public const int mtrl_ic_checkbox_checked = 2131166061;
			public const int mtrl_ic_checkbox_unchecked = 2131166062;
			public const int mtrl_ic_error = 2131166063;
			public const int mtrl_ic_indeterminate = 2131166064;
			public const int mtrl_navigation_bar_item_background = 2131166065;
			public const int mtrl_popupmenu_background = 2131166066;
			public const int mtrl_popupmenu_background_overlay = 2131166067;
			public const int mtrl_switch_thumb = 2131166068;
			public const int mtrl_switch_thumb_checked = 2131166069;
			public const int mtrl_switch_thumb_checked_pressed = 2131166070;
			public const int mtrl_switch_thumb_checked_unchecked = 2131166071;
			public const int mtrl_switch_thumb_pressed = 2131166072;
			public const int mtrl_switch_thumb_pressed_checked = 2131166073;
			public const int mtrl_switch_thumb_pressed_unchecked = 2131166074;
			public const int mtrl_switch_thumb_unchecked = 2131166075;
			public const int mtrl_switch_thumb_unchecked_checked = 2131166076;
			public const int mtrl_switch_thumb_unchecked_pressed = 2131166077;
			public const int mtrl_switch_track = 2131166078;
			public const int mtrl_switch_track_decoration = 2131166079;
			public const int mtrl_tabs_default_indicator = 2131166080;
			public const int navigation_empty_icon = 2131166081;
			public const int notification_action_background = 2131166082;
			public const int notification_bg = 2131166083;
			public const int notification_bg_low = 2131166084;
			public const int notification_bg_low_normal = 2131166085;
			public const int notification_bg_low_pressed = 2131166086;
			public const int notification_bg_normal = 2131166087;
			public const int notification_bg_normal_pressed = 2131166088;
			public const int notification_icon_background = 2131166089;
			public const int notification_template_icon_bg = 2131166090;
			public const int notification_template_icon_low_bg = 2131166091;
			public const int notification_tile_bg = 2131166092;
			public const int notify_panel_notification_icon_bg = 2131166093;
			public const int orange_circle = 2131166094;
			public const int oval_ripple = 2131166095;
			public const int padlock = 2131166096;
			public const int paper_envelope = 2131166097;
			public const int position_details_additional_info_card_icon = 2131166098;
			public const int position_details_info_card_icon = 2131166099;
			public const int position_details_protections_card_icon = 2131166100;
			public const int position_details_realized_pnl_card_icon = 2131166101;
			public const int position_details_unrealized_pnl_card_icon = 2131166102;
			public const int primary_color_circle = 2131166103;
			public const int progress_circle_large_progress = 2131166104;
			public const int progress_circle_small_progress = 2131166105;
			public const int progress_circle_small_progress_color_primary = 2131166106;
			public const int progress_circle_small_progress_grey = 2131166107;
			public const int progress_circle_vector_drawable = 2131166108;
			public const int progress_circle_vector_drawable_blue = 2131166109;
			public const int progress_circle_vector_drawable_grey = 2131166110;
			public const int prompt_review_logo = 2131166111;
			public const int protection_grip = 2131166112;
			public const int rectangle_black_border = 2131166113;
			public const int red_circle = 2131166114;
			public const int ripple_effect = 2131166115;
			public const int roi_extremum_background = 2131166116;
			public const int roi_maximum_extremum_background = 2131166117;
			public const int roi_minimum_extremum_background = 2131166118;
			public const int rounded_shape = 2131166119;
			public const int selected_state_background = 2131166120;
			public const int sentiments_left_indicator_background = 2131166121;
			public const int sentiments_left_rounded_indicator_background = 2131166122;
			public const int sentiments_right_indicator_background = 2131166123;
			public const int sentiments_right_rounded_indicator_background = 2131166124;
			public const int separator_bottom = 2131166125;
			public const int shadow_normal = 2131166126;
			public const int shadow_pressed = 2131166127;
			public const int splash_screen_background = 2131166128;
			public const int splash_screen_logo = 2131166129;
			public const int star_check_box = 2131166130;
			public const int symbol_selector_selected_item_view_ripple = 2131166131;
			public const int tab_layout_default_dot = 2131166132;
			public const int tab_layout_selected_dot = 2131166133;
			public const int tab_layout_tab_selector = 2131166134;
			public const int test_level_drawable = 2131166135;
			public const int text_accent_color_circle = 2131166136;
			public const int tooltip_frame_dark = 2131166137;
			public const int tooltip_frame_light = 2131166138;
			public const int top_shadow = 2131166139;
			public const int transparent_to_white_gradient = 2131166140;
			public const int tutorial_frame = 2131166141;
			public const int tutorial_left_selection = 2131166142;
			public const int tutorial_right_selection = 2131166143;
			public const int watchlist_item_position_count_background = 2131166144;
			public const int x_in_circle_red = 2131166145;
			public const int panel_side_background_full = 2131166146;
			public const int panel_side_background_left = 2131166147;
			public const int panel_side_background_right = 2131166148;
			public const int panel_side_background_right_full = 2131166149;
		}
	}
}
#pragma warning restore 1591
