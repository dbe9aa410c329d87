#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	
	
	public partial class Resource {
		
		public partial class Layout {
			
			public const int ActionBarView = 2131428035;
			
			public const int ActivateAccountEditableSectionView = 2131428036;
			
			public const int AffectedSymbolListView = 2131428037;
			
			public const int AlertSettingItemView = 2131428038;
			
			public const int AlertsSettingsLinkedAccountListItemView = 2131428039;
			
			public const int AlertsSettingsTabView = 2131428040;
			
			public const int Apps_TradeApp_Orders_CreateOrder_NewStopLimitPendingOrderTab = 2131428041;
			
			public const int AssetsSettingsTabView = 2131428042;
			
			public const int AutochartistDetailsView = 2131428043;
			
			public const int AutochartistItemContent = 2131428044;
			
			public const int AutochartistTrade = 2131428045;
			
			public const int BlotterCopyFollowerWithdrewFundsItemView = 2131428046;
			
			public const int BrokerChatMessageView = 2131428047;
			
			public const int BrokerLogoView = 2131428048;
			
			public const int BrokerMessageHtmlControl = 2131428049;
			
			public const int BrokerMessageWithAffectedSymbolsHtmlControl = 2131428050;
			
			public const int BrowserView = 2131428051;
			
			public const int CIdCreateAccountView = 2131428052;
			
			public const int CIdLoginView = 2131428053;
			
			public const int CellBroker = 2131428054;
			
			public const int CellExpandableParentAccount = 2131428055;
			
			public const int CellFollower = 2131428056;
			
			public const int ChartCrosshairToolsPanelView = 2131428057;
			
			public const int ChartDrawingToolsPanelView = 2131428058;
			
			public const int ChartSheetView = 2131428059;
			
			public const int ChartToolsPanel = 2131428060;
			
			public const int ChartView = 2131428061;
			
			public const int ChatAppView = 2131428062;
			
			public const int CloseFilteredPositionsFormView = 2131428063;
			
			public const int CloseFilteredPositionsView = 2131428064;
			
			public const int ComboBox = 2131428065;
			
			public const int ComboBoxWithSpacer = 2131428066;
			
			public const int ContactFormView = 2131428067;
			
			public const int CopyAppBrokerItemLayout = 2131428068;
			
			public const int CopyAppCopyingTabLayout = 2131428069;
			
			public const int CopyAppEmailStatementsLayout = 2131428070;
			
			public const int CopyAppFollowerItemLayout = 2131428071;
			
			public const int CopyAppParentAccounExpandableItemLayout = 2131428072;
			
			public const int CopyAppStrategyProviderHistoryTabLayout = 2131428073;
			
			public const int CopyHorizontalStatisticPeriodItemsView = 2131428074;
			
			public const int CopyTradeStatisticView = 2131428075;
			
			public const int CreateCrossBrokerAccountView = 2131428076;
			
			public const int CreateFirstAccountInBrowserDialog = 2131428077;
			
			public const int CrosshairToolPanelView = 2131428078;
			
			public const int CrosshairView = 2131428079;
			
			public const int CtidLoginItemContent = 2131428080;
			
			public const int DealDetailsClosingDealMapCardView = 2131428081;
			
			public const int DealDetailsPriceCardView = 2131428082;
			
			public const int DealDetailsResultsAndFeesCardView = 2131428083;
			
			public const int DealDetailsSymbolCardView = 2131428084;
			
			public const int DoubleParameterItemView = 2131428085;
			
			public const int DrawingColorParameterItemView = 2131428086;
			
			public const int DrawingColorRowParameterItemView = 2131428087;
			
			public const int DrawingDateTimeParameterItemView = 2131428088;
			
			public const int DrawingLevelsParameterView = 2131428089;
			
			public const int DrawingParameterHeaderItemView = 2131428090;
			
			public const int DrawingParameterLevelItemView = 2131428091;
			
			public const int DrawingParameterSwitchItemView = 2131428092;
			
			public const int DrawingPriceParameterItemView = 2131428093;
			
			public const int DrawingSettingColorAndOpacityRowItemView = 2131428094;
			
			public const int DrawingSettingIntegerItemView = 2131428095;
			
			public const int DrawingSettingMagnetTypeSelectorItemView = 2131428096;
			
			public const int DrawingSettingMagnetTypeThreeButtonsItemView = 2131428097;
			
			public const int DrawingSettingPipsItemView = 2131428098;
			
			public const int DrawingSettingSliderOpacityItemView = 2131428099;
			
			public const int DrawingSettingTextItemView = 2131428100;
			
			public const int DrawingView = 2131428101;
			
			public const int ElronexLoginView = 2131428102;
			
			public const int ElronexResetPasswordView = 2131428103;
			
			public const int EmailConfirmationView = 2131428104;
			
			public const int Expandable_Container = 2131428105;
			
			public const int FollowerDetailsLayout = 2131428106;
			
			public const int FragmentChartDrawingsSetUpSwitcherDialog = 2131428107;
			
			public const int FragmentDrawingCollection = 2131428108;
			
			public const int FragmentFollowersList = 2131428109;
			
			public const int FreeMarginPageView = 2131428110;
			
			public const int FullScreenChart = 2131428111;
			
			public const int Hub_CId_Solsato_SolsatoCIdAuthenticationFormsView = 2131428112;
			
			public const int Hub_CId_Solsato_SolsatoCIdLoginView = 2131428113;
			
			public const int Hub_CId_WebView_OAuthWebViewSignInView = 2131428114;
			
			public const int IncrementNumericControl = 2131428115;
			
			public const int IndicatorItemView = 2131428116;
			
			public const int IndicatorPanelGridArea = 2131428117;
			
			public const int IntegerParameterItemView = 2131428118;
			
			public const int LineStyleParameterItemView = 2131428119;
			
			public const int MainPanelGridArea = 2131428120;
			
			public const int MarketDepthView = 2131428121;
			
			public const int MemoryTrafficReportTestToolUnboundViewModelsTabView = 2131428122;
			
			public const int MovingAverageParameterItemView = 2131428123;
			
			public const int NewLimitPendingOrderView = 2131428124;
			
			public const int NewMarketOrderTabFragment = 2131428125;
			
			public const int NewStopLimitPendingOrderView = 2131428126;
			
			public const int NewStopPendingOrderView = 2131428127;
			
			public const int New_EulaDialog = 2131428128;
			
			public const int NewsInfoHeaderView = 2131428129;
			
			public const int NewsInfoView = 2131428130;
			
			public const int NewsTimelineView = 2131428131;
			
			public const int NumericControl = 2131428132;
			
			public const int OrdersTabView = 2131428133;
			
			public const int PartnerTransactionCollectionTabView = 2131428134;
			
			public const int PeriodItemView = 2131428135;
			
			public const int PositionDetailsInfoCardView = 2131428136;
			
			public const int PositionDetailsUnrealizedPnlCardView = 2131428137;
			
			public const int PositionsTabView = 2131428138;
			
			public const int PromptReviewDialogFragment = 2131428139;
			
			public const int ProtectionControl = 2131428140;
			
			public const int QuickTradeSettingsView = 2131428141;
			
			public const int ReferTabView = 2131428142;
			
			public const int ReproduceIssuesView = 2131428143;
			
			public const int RestartCopyingLayout = 2131428144;
			
			public const int RestartCopyingWarningsView = 2131428145;
			
			public const int SetEquityStopLossView = 2131428146;
			
			public const int SizeWithExpectedMarginControl = 2131428147;
			
			public const int SolsatoCIdCreateAccountView = 2131428148;
			
			public const int StartCopyingFeesLayout = 2131428149;
			
			public const int StartCopyingLayout = 2131428150;
			
			public const int StartCopyingWarningsLayout = 2131428151;
			
			public const int StickyButton = 2131428152;
			
			public const int StrategyProviderDetailsTabbedView = 2131428153;
			
			public const int StrategyProvidersFilterView = 2131428154;
			
			public const int SymbolInfoAutochartistsCardView = 2131428155;
			
			public const int SymbolInfoChartCardView = 2131428156;
			
			public const int SymbolInfoDetailsCardView = 2131428157;
			
			public const int SymbolInfoMarketHoursCardView = 2131428158;
			
			public const int SymbolOverview_News_CardView = 2131428159;
			
			public const int SymbolOverview_Sentiment_CardView = 2131428160;
			
			public const int SymbolOverview_SymbolDescription_CardView = 2131428161;
			
			public const int SymbolOverview_TradeStatistics_CardView = 2131428162;
			
			public const int SymbolTradeHeaderView = 2131428163;
			
			public const int SymbolTradeMarketOrderView = 2131428164;
			
			public const int SymbolTradeViewRegularTradeButtonsContentView = 2131428165;
			
			public const int TabBonusesView = 2131428166;
			
			public const int TargetTradeView = 2131428167;
			
			public const int TestToolsMemoryReportView = 2131428168;
			
			public const int TestTools_MemoryMonitorView = 2131428169;
			
			public const int TraderChatMessageView = 2131428170;
			
			public const int TradingSessionsPageView = 2131428171;
			
			public const int TutorialSlidePanel = 2131428172;
			
			public const int ViewControl_TabItemView = 2131428173;
			
			public const int account_item_now = 2131428174;
			
			public const int account_selector_layout = 2131428175;
			
			public const int account_view_demo_account_form = 2131428176;
			
			public const int account_view_elronex_create_account = 2131428177;
			
			public const int account_view_live_account_form = 2131428178;
			
			public const int activity_all_flags = 2131428179;
			
			public const int addIndicatorGroupLayout = 2131428180;
			
			public const int addIndicatorItemLayout = 2131428181;
			
			public const int apple_hidden_email_page_view = 2131428182;
			
			public const int apps_FundsManagementApp_FundsManagementLiveView = 2131428183;
			
			public const int apps_invite_InviteLink_InviteLinkTabView = 2131428184;
			
			public const int apps_invite_InviteLink_SponsorProductsView = 2131428185;
			
			public const int bbsp_line_level = 2131428186;
			
			public const int bbsp_long_short_target_sheet = 2131428187;
			
			public const int bbsp_neutral_target_sheet = 2131428188;
			
			public const int bbsp_target_neutral_details_view = 2131428189;
			
			public const int bindable_spinner_item = 2131428190;
			
			public const int blotter_app_view = 2131428191;
			
			public const int bottom_menu_item_view = 2131428192;
			
			public const int broker_item_group_view = 2131428193;
			
			public const int broker_item_separator_view = 2131428194;
			
			public const int broker_item_view = 2131428195;
			
			public const int cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView = 2131428196;
			
			public const int cTrader__Fragments__Charts__ChartPriceAlertsToolsPanelView = 2131428197;
			
			public const int cardview_deal_details_time = 2131428198;
			
			public const int cardview_deal_details_volume = 2131428199;
			
			public const int cardview_totalview = 2131428200;
			
			public const int chart = 2131428201;
			
			public const int chart_drawings_panel_view = 2131428202;
			
			public const int chart_light_option_sheet_item_layout = 2131428203;
			
			public const int chart_light_option_sheet_page_layout_1 = 2131428204;
			
			public const int chart_options_sheet_page2_view = 2131428205;
			
			public const int chart_options_sheet_view = 2131428206;
			
			public const int chart_settings_tutorial_confirmation_layout = 2131428207;
			
			public const int chart_tutorial_layout = 2131428208;
			
			public const int chat_message_attachment_view = 2131428209;
			
			public const int cid_position_details_info_card = 2131428210;
			
			public const int cid_position_details_page = 2131428211;
			
			public const int cid_position_details_unrealized_pnl_card = 2131428212;
			
			public const int collapsible_float_bool_setting = 2131428213;
			
			public const int combo_box_item_view = 2131428214;
			
			public const int combobox_drop_down = 2131428215;
			
			public const int control_alias_check_box_tree_item = 2131428216;
			
			public const int control_button_with_icon = 2131428217;
			
			public const int control_combobox_with_multiple_layout_content = 2131428218;
			
			public const int control_combobox_with_multiple_layout_content_with_spacer = 2131428219;
			
			public const int control_copy_account_selector = 2131428220;
			
			public const int control_indicator_panel = 2131428221;
			
			public const int control_symbol_selector_selected_item = 2131428222;
			
			public const int copy_account_text_input_dropdown_condensed_broker_item = 2131428223;
			
			public const int copy_account_text_input_dropdown_parent_account_item = 2131428224;
			
			public const int copy_account_text_input_dropdown_selected_item_view = 2131428225;
			
			public const int copy_account_text_input_dropdown_view = 2131428226;
			
			public const int copy_add_funds = 2131428227;
			
			public const int copy_deal_details_fragment_layout = 2131428228;
			
			public const int copy_deals_history_tab = 2131428229;
			
			public const int copy_follower_trade_statistic_card = 2131428230;
			
			public const int copy_help = 2131428231;
			
			public const int copy_pro_main_overview_tab_layout = 2131428232;
			
			public const int copy_pro_trade_statistic_card_layout = 2131428233;
			
			public const int copy_strategy_statistic_card_layout = 2131428234;
			
			public const int create_demo_account = 2131428235;
			
			public const int create_first_account_in_external_browser_dialog_fragment_view = 2131428236;
			
			public const int create_live_account = 2131428237;
			
			public const int create_order = 2131428238;
			
			public const int ctrader_view_card_symbol_leverage = 2131428239;
			
			public const int ctrader_view_card_symbol_market_depth = 2131428240;
			
			public const int ctrader_view_card_symbol_news = 2131428241;
			
			public const int ctrader_view_card_symbol_sentiments = 2131428242;
			
			public const int ctrader_view_card_symbol_trade_statistics = 2131428243;
			
			public const int custom_color_picker_dialog = 2131428244;
			
			public const int determinate_navigation_header_view = 2131428245;
			
			public const int dialogSelectInvestment = 2131428246;
			
			public const int dialog_broker_is_suspended = 2131428247;
			
			public const int dialog_confirmation = 2131428248;
			
			public const int drawing_parameters_sheet_parameter_view = 2131428249;
			
			public const int drawing_sheet_selectable_color_item = 2131428250;
			
			public const int edit_watchlist_view = 2131428251;
			
			public const int email_statements_view = 2131428252;
			
			public const int embedded_chart_top_buttons = 2131428253;
			
			public const int extended_close_filtered_positions = 2131428254;
			
			public const int fgment_chart_trading_central_target_settings = 2131428255;
			
			public const int filtered_strategy_providers_tab_view = 2131428256;
			
			public const int find_and_add_symbol_tree_asset_class = 2131428257;
			
			public const int find_and_add_symbol_tree_category = 2131428258;
			
			public const int find_and_add_symbol_tree_light_symbol = 2131428259;
			
			public const int fluid_on_boarding = 2131428260;
			
			public const int forgot_password_dialog = 2131428261;
			
			public const int fr_add_funds = 2131428262;
			
			public const int fr_follower_trade_statistic_card = 2131428263;
			
			public const int fragment_add_indicator = 2131428264;
			
			public const int fragment_blotter_item_broker_message_create_order_layout = 2131428265;
			
			public const int fragment_blotter_item_broker_message_create_order_with_image_layout = 2131428266;
			
			public const int fragment_blotter_item_broker_message_news_layout = 2131428267;
			
			public const int fragment_blotter_item_broker_message_news_with_image_layout = 2131428268;
			
			public const int fragment_blotter_item_broker_message_open_affected_symbols_layout = 2131428269;
			
			public const int fragment_blotter_item_broker_message_open_affected_symbols_with_image_layout = 2131428270;
			
			public const int fragment_drawing_levels_list = 2131428271;
			
			public const int fragment_find_and_add_symbol_tree = 2131428272;
			
			public const int fragment_history = 2131428273;
			
			public const int fragment_partner_history = 2131428274;
			
			public const int fragment_referral_collection = 2131428275;
			
			public const int fragment_roi_chart = 2131428276;
			
			public const int fragment_strategy_provider_description_tab = 2131428277;
			
			public const int fragment_trading_accounts = 2131428278;
			
			public const int full_screen_chart_drawing_details_sheet_view = 2131428279;
			
			public const int full_screen_chart_drawing_levels_sheet_view = 2131428280;
			
			public const int full_screen_chart_price_time_levels_sheet_view = 2131428281;
			
			public const int fullscreen_progress = 2131428282;
			
			public const int fullscreenchart_drawing_coordinates_sheet = 2131428283;
			
			public const int fullscreenchart_drawing_parameters_sheet_text_parameter = 2131428284;
			
			public const int fullscreenchart_drawing_parameters_sheet_text_size_parameter = 2131428285;
			
			public const int fundsmanagement_account_quick_deposit_view = 2131428286;
			
			public const int fundsmanagement_deposit_demo_module = 2131428287;
			
			public const int fundsmanagement_deposit_tab_view = 2131428288;
			
			public const int fundsmanagement_withdrawal_demo_module = 2131428289;
			
			public const int fundsmanagement_withdrawal_tab_view = 2131428290;
			
			public const int input_dialog_layout = 2131428291;
			
			public const int invite_app_view = 2131428292;
			
			public const int invite_web_view_tab = 2131428293;
			
			public const int item_check_box_a1 = 2131428294;
			
			public const int item_check_box_a2 = 2131428295;
			
			public const int item_copy_account_selector_selected_account = 2131428296;
			
			public const int item_drawing_level_group = 2131428297;
			
			public const int item_extended_drawing_level = 2131428298;
			
			public const int item_notification = 2131428299;
			
			public const int item_platform_roi_chart_title = 2131428300;
			
			public const int item_roi_chart = 2131428301;
			
			public const int item_roi_extremum = 2131428302;
			
			public const int layout_BalanceInUsdPageView = 2131428303;
			
			public const int layout_BalanceLineView = 2131428304;
			
			public const int layout_BalancePageView = 2131428305;
			
			public const int layout_BonusesPageView = 2131428306;
			
			public const int layout_account_row = 2131428307;
			
			public const int layout_account_status_head_row = 2131428308;
			
			public const int layout_action_menu_button = 2131428309;
			
			public const int layout_alerts_filter_control = 2131428310;
			
			public const int layout_bindable_spinner = 2131428311;
			
			public const int layout_chart_alert = 2131428312;
			
			public const int layout_copy_restart_start_view_errors = 2131428313;
			
			public const int layout_custom_notification = 2131428314;
			
			public const int layout_custom_notification_expanded = 2131428315;
			
			public const int layout_elronex_small_progressbar = 2131428316;
			
			public const int layout_menu_divider = 2131428317;
			
			public const int layout_menu_item = 2131428318;
			
			public const int layout_menu_item_settings = 2131428319;
			
			public const int layout_navigation_menu = 2131428320;
			
			public const int layout_onboarding_ribbon = 2131428321;
			
			public const int layout_small_progressbar = 2131428322;
			
			public const int layout_spinner_item = 2131428323;
			
			public const int list_item_action_menu_header = 2131428324;
			
			public const int list_item_action_menu_item = 2131428325;
			
			public const int loaded_feature_recycler_view_layout = 2131428326;
			
			public const int main_view_profile_section_final = 2131428327;
			
			public const int manage_accounts_view = 2131428328;
			
			public const int material_dropdown_item_1line = 2131428329;
			
			public const int material_spinner = 2131428330;
			
			public const int mobilefragment_manageaccounts_profile = 2131428331;
			
			public const int modify_position_chart_tab = 2131428332;
			
			public const int modify_position_details_tab = 2131428333;
			
			public const int modify_position_main_tab = 2131428334;
			
			public const int modify_position_protect_tab = 2131428335;
			
			public const int new_limit_pending_order_tab = 2131428336;
			
			public const int new_size_control = 2131428337;
			
			public const int notification_panel_layout = 2131428338;
			
			public const int order_entry_price = 2131428339;
			
			public const int order_market_range_details = 2131428340;
			
			public const int partial_spinner_item = 2131428341;
			
			public const int payload_blotter_item_account_created_layout = 2131428342;
			
			public const int payload_blotter_item_autochartist_layout = 2131428343;
			
			public const int payload_blotter_item_copy_follower_added_funds_layout = 2131428344;
			
			public const int payload_blotter_item_copy_follower_started_created_copying_layout = 2131428345;
			
			public const int payload_blotter_item_copy_follower_stopped_copying_layout = 2131428346;
			
			public const int payload_blotter_item_copy_follower_withdrew_funds_layout = 2131428347;
			
			public const int payload_blotter_item_copy_following_strategy_provider_layout = 2131428348;
			
			public const int payload_blotter_item_copy_generic_layout = 2131428349;
			
			public const int payload_blotter_item_copy_paid_commissions_layout = 2131428350;
			
			public const int payload_blotter_item_copy_received_commissions_layout = 2131428351;
			
			public const int payload_blotter_item_ctid_employee_login_layout = 2131428352;
			
			public const int payload_blotter_item_deposit_layout = 2131428353;
			
			public const int payload_blotter_item_economic_calendar_layout = 2131428354;
			
			public const int payload_blotter_item_executed_market_layout = 2131428355;
			
			public const int payload_blotter_item_executed_pending_layout = 2131428356;
			
			public const int payload_blotter_item_fx_street_news_layout = 2131428357;
			
			public const int payload_blotter_item_fx_street_news_with_image_layout = 2131428358;
			
			public const int payload_blotter_item_order_rejected_layout = 2131428359;
			
			public const int payload_blotter_item_position_closed_layout = 2131428360;
			
			public const int payload_blotter_item_position_modified_layout = 2131428361;
			
			public const int payload_blotter_item_target_layout = 2131428362;
			
			public const int payload_blotter_item_unknown_layout = 2131428363;
			
			public const int payload_blotter_item_withdrawal_layout = 2131428364;
			
			public const int pending_order_expiry_view = 2131428365;
			
			public const int period_selector_tab_index = 2131428366;
			
			public const int period_selector_tabbed = 2131428367;
			
			public const int price_alerts_tab_view = 2131428368;
			
			public const int profile_date_property_item = 2131428369;
			
			public const int profile_linked_account_header_view = 2131428370;
			
			public const int profile_linked_accounts_status_group_item = 2131428371;
			
			public const int profile_radio_group_property_item = 2131428372;
			
			public const int profile_spinner_property_item = 2131428373;
			
			public const int profile_string_property_item = 2131428374;
			
			public const int progress_circle_elronex = 2131428375;
			
			public const int remove_funds_view = 2131428376;
			
			public const int screen_platform_deactivated = 2131428377;
			
			public const int select_instrument_dialog = 2131428378;
			
			public const int select_language_control_view = 2131428379;
			
			public const int selected_parent_account_item_view = 2131428380;
			
			public const int share_account_dialog = 2131428381;
			
			public const int show_favorite_chart_frame_period_options_dialog_root = 2131428382;
			
			public const int size_control_layout = 2131428383;
			
			public const int startCopying = 2131428384;
			
			public const int start_copying_errors = 2131428385;
			
			public const int start_copying_fees = 2131428386;
			
			public const int start_copying_warnings = 2131428387;
			
			public const int start_copying_warnings_view = 2131428388;
			
			public const int stop_copying_view = 2131428389;
			
			public const int strategy_provider_description_tab_view = 2131428390;
			
			public const int strategy_provider_details_main_card_detail_control = 2131428391;
			
			public const int strategy_provider_details_main_card_followers_chart_control = 2131428392;
			
			public const int strategy_provider_details_main_card_followers_control = 2131428393;
			
			public const int strategy_provider_list_item_deleted_overlay = 2131428394;
			
			public const int strategy_providers_filter_view = 2131428395;
			
			public const int symbol_info_autochartists_card = 2131428396;
			
			public const int symbol_info_autochartists_card_time_frame_item_view = 2131428397;
			
			public const int symbol_protection_view = 2131428398;
			
			public const int symbol_search_view = 2131428399;
			
			public const int symbol_selector_dropdown_item = 2131428400;
			
			public const int symbol_stop_loss = 2131428401;
			
			public const int symbol_take_profit = 2131428402;
			
			public const int symbol_trade_pending_order_view = 2131428403;
			
			public const int tab_view_elronex_quick_trade_settings = 2131428404;
			
			public const int tab_view_general_settings = 2131428405;
			
			public const int take_profit_stop_loss_control = 2131428406;
			
			public const int template_boolean_property_block = 2131428407;
			
			public const int template_document_upload_form = 2131428408;
			
			public const int template_kyc_profile_section_upload_document = 2131428409;
			
			public const int toolbar_item_view = 2131428410;
			
			public const int toolbar_menu_item_view = 2131428411;
			
			public const int trade_app_fragment = 2131428412;
			
			public const int trading_central_chart_target_sheet_layout = 2131428413;
			
			public const int trading_notification_aggregate_layout = 2131428414;
			
			public const int transactions_tab_fragment = 2131428415;
			
			public const int two_side_switch_layout = 2131428416;
			
			public const int ui_elem_icon_button_view = 2131428417;
			
			public const int v10_favorite_strategy_providers_tab_page = 2131428418;
			
			public const int v5_become_strategy_provider_page = 2131428419;
			
			public const int v_broker_combo_box_item = 2131428420;
			
			public const int v_chart_main_tools_panel = 2131428421;
			
			public const int v_chart_ordert_tools_panel = 2131428422;
			
			public const int v_chart_position_tools_panel = 2131428423;
			
			public const int v_deal_details_info_card = 2131428424;
			
			public const int v_parent_account_combo_box_item = 2131428425;
			
			public const int viewTutorial = 2131428426;
			
			public const int viewTutorialStartStep = 2131428427;
			
			public const int view_bbsp_line = 2131428428;
			
			public const int view_blotter_filter_events = 2131428429;
			
			public const int view_blotter_filter_settings = 2131428430;
			
			public const int view_boolean_property = 2131428431;
			
			public const int view_chat_attachment_source_picker = 2131428432;
			
			public const int view_copy_copying_details_tabs_performance_roi_card = 2131428433;
			
			public const int view_create_new_alert = 2131428434;
			
			public const int view_create_new_alert_popup = 2131428435;
			
			public const int view_deal_details = 2131428436;
			
			public const int view_editable_bindable_spinner = 2131428437;
			
			public const int view_extended_roi_chart = 2131428438;
			
			public const int view_follower_general_card = 2131428439;
			
			public const int view_follower_performance_tab = 2131428440;
			
			public const int view_market_idea_details = 2131428441;
			
			public const int view_material_combo_box_with_multiple_layouts = 2131428442;
			
			public const int view_material_incrementable_numeric_control = 2131428443;
			
			public const int view_material_numeric_control = 2131428444;
			
			public const int view_material_slider = 2131428445;
			
			public const int view_memory_traffic_allocation_details = 2131428446;
			
			public const int view_memory_traffic_allocations_tab = 2131428447;
			
			public const int view_order_pending_stop_tab_page = 2131428448;
			
			public const int view_position_details_additional_info = 2131428449;
			
			public const int view_position_details_protections = 2131428450;
			
			public const int view_position_details_realized_pnl = 2131428451;
			
			public const int view_recyclerview_positions_featured_group = 2131428452;
			
			public const int view_recyclerview_positions_featured_item = 2131428453;
			
			public const int view_settings_general = 2131428454;
			
			public const int view_startup_performance_tab = 2131428455;
			
			public const int view_symbol_info_futures_row = 2131428456;
			
			public const int view_symbol_overview_market_hours_card = 2131428457;
			
			public const int view_symbol_overview_quicktrade_main_card = 2131428458;
			
			public const int view_symbol_overview_regulartrade_main_card = 2131428459;
			
			public const int view_trading_central_target_level = 2131428460;
			
			public const int view_trading_central_target_line_level = 2131428461;
			
			public const int view_tutorial_step = 2131428462;
			
			public const int x_sharedDealView = 2131428463;
			
			public const int abc_action_bar_title_item = 2131427328;
			
			public const int abc_action_bar_up_container = 2131427329;
			
			public const int abc_action_menu_item_layout = 2131427330;
			
			public const int abc_action_menu_layout = 2131427331;
			
			public const int abc_action_mode_bar = 2131427332;
			
			public const int abc_action_mode_close_item_material = 2131427333;
			
			public const int abc_activity_chooser_view = 2131427334;
			
			public const int abc_activity_chooser_view_list_item = 2131427335;
			
			public const int abc_alert_dialog_button_bar_material = 2131427336;
			
			public const int abc_alert_dialog_material = 2131427337;
			
			public const int abc_alert_dialog_title_material = 2131427338;
			
			public const int abc_cascading_menu_item_layout = 2131427339;
			
			public const int abc_dialog_title_material = 2131427340;
			
			public const int abc_expanded_menu_layout = 2131427341;
			
			public const int abc_list_menu_item_checkbox = 2131427342;
			
			public const int abc_list_menu_item_icon = 2131427343;
			
			public const int abc_list_menu_item_layout = 2131427344;
			
			public const int abc_list_menu_item_radio = 2131427345;
			
			public const int abc_popup_menu_header_item_layout = 2131427346;
			
			public const int abc_popup_menu_item_layout = 2131427347;
			
			public const int abc_screen_content_include = 2131427348;
			
			public const int abc_screen_simple = 2131427349;
			
			public const int abc_screen_simple_overlay_action_mode = 2131427350;
			
			public const int abc_screen_toolbar = 2131427351;
			
			public const int abc_search_dropdown_item_icons_2line = 2131427352;
			
			public const int abc_search_view = 2131427353;
			
			public const int abc_select_dialog_material = 2131427354;
			
			public const int abc_tooltip = 2131427355;
			
			public const int action_bar_title = 2131427356;
			
			public const int action_bar_view = 2131427357;
			
			public const int action_menu_button = 2131427358;
			
			public const int action_menu_button_header_view = 2131427359;
			
			public const int action_menu_button_item_view = 2131427360;
			
			public const int activate_account_editable_section_view = 2131427361;
			
			public const int activate_account_view = 2131427362;
			
			public const int add_indicator_filtered_item_view = 2131427363;
			
			public const int add_indicator_group_view = 2131427364;
			
			public const int add_indicator_item_view = 2131427365;
			
			public const int add_indicator_view = 2131427366;
			
			public const int advanced_account_settings_view = 2131427367;
			
			public const int affected_symbol_item_view = 2131427368;
			
			public const int affected_symbol_list_view = 2131427369;
			
			public const int alerts_settings_linked_account_header_template = 2131427370;
			
			public const int alias_check_box_tree_item_view = 2131427371;
			
			public const int amp_activity_eventexplorer_info = 2131427372;
			
			public const int amp_bubble_view = 2131427373;
			
			public const int apple_hidden_email_page = 2131427374;
			
			public const int asset_settings_list_item = 2131427375;
			
			public const int autochartist_details_content_view = 2131427376;
			
			public const int autochartist_details_view = 2131427377;
			
			public const int autochartist_trade_view = 2131427378;
			
			public const int automate_app_view = 2131427379;
			
			public const int balance_line = 2131427380;
			
			public const int balance_line_balance_in_usd_page = 2131427381;
			
			public const int balance_line_balance_page = 2131427382;
			
			public const int balance_line_bonuses_page = 2131427383;
			
			public const int balance_line_free_margin_page = 2131427384;
			
			public const int balance_line_trading_sessions_page = 2131427385;
			
			public const int bbsp_detailed_level_view = 2131427386;
			
			public const int bbsp_line_level_view = 2131427387;
			
			public const int bbsp_long_short_target_details_view = 2131427388;
			
			public const int bbsp_neutral_target_details_view = 2131427389;
			
			public const int blotter_account_created_card_view = 2131427390;
			
			public const int blotter_app = 2131427391;
			
			public const int blotter_autochartist_card_view = 2131427392;
			
			public const int blotter_autochartist_defer_view = 2131427393;
			
			public const int blotter_broker_news_affected_symbols_card_view = 2131427394;
			
			public const int blotter_broker_news_affected_symbols_with_image_card_view = 2131427395;
			
			public const int blotter_broker_news_card_view = 2131427396;
			
			public const int blotter_broker_news_create_order_card_view = 2131427397;
			
			public const int blotter_broker_news_create_order_defer_view = 2131427398;
			
			public const int blotter_broker_news_create_order_with_image_card_view = 2131427399;
			
			public const int blotter_broker_news_with_image_card_view = 2131427400;
			
			public const int blotter_copy_chart_four_lines_cta_defer_view = 2131427401;
			
			public const int blotter_copy_follower_added_funds_card_view = 2131427402;
			
			public const int blotter_copy_follower_started_created_copying_card_view = 2131427403;
			
			public const int blotter_copy_follower_stopped_copying_card_view = 2131427404;
			
			public const int blotter_copy_follower_stopped_copying_defer_view = 2131427405;
			
			public const int blotter_copy_follower_withdrew_funds_card_view = 2131427406;
			
			public const int blotter_copy_following_strategy_provider_card_view = 2131427407;
			
			public const int blotter_copy_following_strategy_provider_defer_view = 2131427408;
			
			public const int blotter_copy_paid_commissions_card_view = 2131427409;
			
			public const int blotter_copy_paid_commissions_defer_view = 2131427410;
			
			public const int blotter_copy_received_commissions_card_view = 2131427411;
			
			public const int blotter_copy_received_commissions_defer_view = 2131427412;
			
			public const int blotter_copy_roi_chart_layout = 2131427413;
			
			public const int blotter_copy_strategy_card_view = 2131427414;
			
			public const int blotter_copy_strategy_defer_view = 2131427415;
			
			public const int blotter_ctid_login_card_view = 2131427416;
			
			public const int blotter_ctid_login_defer_view = 2131427417;
			
			public const int blotter_deposit_card_view = 2131427418;
			
			public const int blotter_deposit_defer_view = 2131427419;
			
			public const int blotter_economic_calendar_card_view = 2131427420;
			
			public const int blotter_filter_events_view = 2131427421;
			
			public const int blotter_filter_settings_view = 2131427422;
			
			public const int blotter_fxstreet_news_card_view = 2131427423;
			
			public const int blotter_fxstreet_news_with_image_card_view = 2131427424;
			
			public const int blotter_html_affected_symbols_view = 2131427425;
			
			public const int blotter_html_create_order_view = 2131427426;
			
			public const int blotter_market_order_filled_card_view = 2131427427;
			
			public const int blotter_market_order_filled_defer_view = 2131427428;
			
			public const int blotter_order_rejected_card_view = 2131427429;
			
			public const int blotter_order_rejected_defer_view = 2131427430;
			
			public const int blotter_pending_order_filled_card_view = 2131427431;
			
			public const int blotter_pending_order_filled_defer_view = 2131427432;
			
			public const int blotter_position_closed_card_view = 2131427433;
			
			public const int blotter_position_closed_defer_view = 2131427434;
			
			public const int blotter_position_modified_card_view = 2131427435;
			
			public const int blotter_position_modified_defer_view = 2131427436;
			
			public const int blotter_target_card_view = 2131427437;
			
			public const int blotter_target_defer_view = 2131427438;
			
			public const int blotter_unkown_card_view = 2131427439;
			
			public const int blotter_withdrawal_card_view = 2131427440;
			
			public const int blotter_withdrawal_defer_view = 2131427441;
			
			public const int bonuses_list_footer_template = 2131427442;
			
			public const int bonuses_list_header_template = 2131427443;
			
			public const int bonuses_list_item_template = 2131427444;
			
			public const int bonuses_tab = 2131427445;
			
			public const int bottom_menu_item = 2131427446;
			
			public const int broker_is_suspended_dialog_fragment = 2131427447;
			
			public const int broker_logo_view = 2131427448;
			
			public const int broker_selector_broker_group_item_template = 2131427449;
			
			public const int broker_selector_broker_item_template = 2131427450;
			
			public const int broker_selector_separator_template = 2131427451;
			
			public const int browser_actions_context_menu_page = 2131427452;
			
			public const int browser_actions_context_menu_row = 2131427453;
			
			public const int chart_alerts_panel_view = 2131427454;
			
			public const int chart_boolean_option_list_item = 2131427455;
			
			public const int chart_crosshair = 2131427456;
			
			public const int chart_crosshair_tool_panel_view = 2131427457;
			
			public const int chart_double_parameter_view = 2131427458;
			
			public const int chart_drawings_set_up_switcher_dialog_fragment = 2131427459;
			
			public const int chart_indicator_collection_view = 2131427460;
			
			public const int chart_indicator_item_view = 2131427461;
			
			public const int chart_indicator_panel_grid_area = 2131427462;
			
			public const int chart_indicator_panel_view = 2131427463;
			
			public const int chart_indicator_sheet_item_view = 2131427464;
			
			public const int chart_integer_parameter_view = 2131427465;
			
			public const int chart_line_style_view = 2131427466;
			
			public const int chart_list_option_list_item = 2131427467;
			
			public const int chart_main_panel_grid_area = 2131427468;
			
			public const int chart_main_panel_view = 2131427469;
			
			public const int chart_options = 2131427470;
			
			public const int chart_options_sheet_item_view = 2131427471;
			
			public const int chart_options_sheet_tooltip_item_view = 2131427472;
			
			public const int chart_selector_parameter_view = 2131427473;
			
			public const int chart_tutorial_confirmation_dialog_fragment = 2131427474;
			
			public const int chart_tutorial_dialog_fragment = 2131427475;
			
			public const int chart_tutorial_slide = 2131427476;
			
			public const int chart_view = 2131427477;
			
			public const int chat_app_view = 2131427478;
			
			public const int chat_attachment_source_picker_view = 2131427479;
			
			public const int check_box_tree_group_view = 2131427480;
			
			public const int check_box_tree_group_with_settings_view = 2131427481;
			
			public const int cid_create_account_view = 2131427482;
			
			public const int cid_login_view = 2131427483;
			
			public const int cid_position_details_info_card_view = 2131427484;
			
			public const int cid_position_details_unrealized_pnl_card_view = 2131427485;
			
			public const int cid_position_details_view = 2131427486;
			
			public const int cid_position_recycler_view_header = 2131427487;
			
			public const int cid_position_recycler_view_holder = 2131427488;
			
			public const int clickable_area_view = 2131427489;
			
			public const int close_filtered_positions = 2131427490;
			
			public const int close_filtered_positions_extended = 2131427491;
			
			public const int close_filtered_positions_form = 2131427492;
			
			public const int close_filtered_positions_symbol_search = 2131427493;
			
			public const int close_filtered_positions_symbol_search_item = 2131427494;
			
			public const int close_filtered_positions_symbol_search_item_indented = 2131427495;
			
			public const int color_selection_control = 2131427496;
			
			public const int com_facebook_activity_layout = 2131427497;
			
			public const int com_facebook_device_auth_dialog_fragment = 2131427498;
			
			public const int com_facebook_login_fragment = 2131427499;
			
			public const int com_facebook_smart_device_dialog_fragment = 2131427500;
			
			public const int com_facebook_tooltip_bubble = 2131427501;
			
			public const int confirmation_dialog_fragment = 2131427502;
			
			public const int contact_form_view = 2131427503;
			
			public const int controls_expandable_container = 2131427504;
			
			public const int controls_protections_modify_position_protection = 2131427505;
			
			public const int controls_protections_modify_position_stop_loss_footer = 2131427506;
			
			public const int copying_tab_view = 2131427565;
			
			public const int copy_account_selector = 2131427507;
			
			public const int copy_account_text_input_layout_dropdown = 2131427508;
			
			public const int copy_account_text_input_layout_dropdown_selected_item_view = 2131427509;
			
			public const int copy_app_view = 2131427510;
			
			public const int copy_become_strategy_provider_page = 2131427511;
			
			public const int copy_deal_details_view = 2131427512;
			
			public const int copy_equity_chart_view = 2131427513;
			
			public const int copy_extended_roi_chart_view = 2131427514;
			
			public const int copy_favorite_strategy_providers_tab = 2131427515;
			
			public const int copy_filtered_strategy_providers_tab = 2131427516;
			
			public const int copy_follower_add_funds = 2131427517;
			
			public const int copy_follower_broker_account_selector_view = 2131427518;
			
			public const int copy_follower_broker_view = 2131427519;
			
			public const int copy_follower_details_view = 2131427520;
			
			public const int copy_follower_email_statements_view = 2131427521;
			
			public const int copy_follower_expandable_parent_account_view = 2131427522;
			
			public const int copy_follower_list_header = 2131427523;
			
			public const int copy_follower_list_item = 2131427524;
			
			public const int copy_follower_parent_account_view = 2131427525;
			
			public const int copy_follower_performance_alltrades_view = 2131427526;
			
			public const int copy_follower_performance_general_view = 2131427527;
			
			public const int copy_follower_performance_roi_chart_view = 2131427528;
			
			public const int copy_follower_performance_tab = 2131427529;
			
			public const int copy_follower_remove_funds = 2131427530;
			
			public const int copy_follower_restart_copying = 2131427531;
			
			public const int copy_follower_selected_parent_account_view = 2131427532;
			
			public const int copy_follower_start_copying = 2131427533;
			
			public const int copy_follower_start_copying_fees_view = 2131427534;
			
			public const int copy_follower_start_copying_warnings_list_item = 2131427535;
			
			public const int copy_follower_start_copying_warnings_view = 2131427536;
			
			public const int copy_follower_stop_copying = 2131427537;
			
			public const int copy_help_button_view = 2131427538;
			
			public const int copy_help_view = 2131427539;
			
			public const int copy_history_list_footer_template = 2131427540;
			
			public const int copy_history_list_header_template = 2131427541;
			
			public const int copy_history_list_item_template = 2131427542;
			
			public const int copy_history_tab = 2131427543;
			
			public const int copy_horizontal_statistic_period_items_view = 2131427544;
			
			public const int copy_overview_details_view = 2131427545;
			
			public const int copy_positions_tab = 2131427546;
			
			public const int copy_provider_title_view = 2131427547;
			
			public const int copy_roi_chart_for_list_view = 2131427548;
			
			public const int copy_roi_chart_view = 2131427549;
			
			public const int copy_set_equity_stop_loss = 2131427550;
			
			public const int copy_strategy_providers_filter_view = 2131427559;
			
			public const int copy_strategy_providers_list_card = 2131427560;
			
			public const int copy_strategy_providers_list_deleted_overlay = 2131427561;
			
			public const int copy_strategy_providers_list_footer = 2131427562;
			
			public const int copy_strategy_providers_list_item = 2131427563;
			
			public const int copy_strategy_provider_description_tab = 2131427551;
			
			public const int copy_strategy_provider_details_view = 2131427552;
			
			public const int copy_strategy_provider_overview_alltrades_view = 2131427553;
			
			public const int copy_strategy_provider_overview_followers_chart_bar_view = 2131427554;
			
			public const int copy_strategy_provider_overview_followers_chart_view = 2131427555;
			
			public const int copy_strategy_provider_overview_followers_view = 2131427556;
			
			public const int copy_strategy_provider_overview_roi_chart_view = 2131427557;
			
			public const int copy_strategy_provider_overview_tab = 2131427558;
			
			public const int copy_trade_statistic_view = 2131427564;
			
			public const int country_code_selector_item = 2131427566;
			
			public const int country_code_selector_selected_item = 2131427567;
			
			public const int create_cross_broker_account_view = 2131427568;
			
			public const int create_demo_account_form_view = 2131427569;
			
			public const int create_demo_account_view = 2131427570;
			
			public const int create_first_account_in_browser_dialog_fragment = 2131427571;
			
			public const int create_live_account_form_view = 2131427572;
			
			public const int create_live_account_view = 2131427573;
			
			public const int create_new_alert_content_view = 2131427574;
			
			public const int create_new_alert_view = 2131427575;
			
			public const int create_order_main = 2131427576;
			
			public const int currency_drop_down_item = 2131427577;
			
			public const int currency_selected_item = 2131427578;
			
			public const int custom_dialog = 2131427579;
			
			public const int deal_details_closing_card = 2131427580;
			
			public const int deal_details_info_card_view = 2131427581;
			
			public const int deal_details_offsetted_deal_view = 2131427582;
			
			public const int deal_details_one_parameter_with_icon = 2131427583;
			
			public const int deal_details_price_card_view = 2131427584;
			
			public const int deal_details_results_and_fees_card_view = 2131427585;
			
			public const int deal_details_symbol_card_view = 2131427586;
			
			public const int deal_details_time_card_view = 2131427587;
			
			public const int deal_details_total_card_view = 2131427588;
			
			public const int deal_details_view = 2131427589;
			
			public const int deal_details_volume_card_view = 2131427590;
			
			public const int design_bottom_navigation_item = 2131427591;
			
			public const int design_bottom_sheet_dialog = 2131427592;
			
			public const int design_layout_snackbar = 2131427593;
			
			public const int design_layout_snackbar_include = 2131427594;
			
			public const int design_layout_tab_icon = 2131427595;
			
			public const int design_layout_tab_text = 2131427596;
			
			public const int design_menu_item_action_area = 2131427597;
			
			public const int design_navigation_item = 2131427598;
			
			public const int design_navigation_item_header = 2131427599;
			
			public const int design_navigation_item_separator = 2131427600;
			
			public const int design_navigation_item_subheader = 2131427601;
			
			public const int design_navigation_menu = 2131427602;
			
			public const int design_navigation_menu_item = 2131427603;
			
			public const int design_text_input_end_icon = 2131427604;
			
			public const int design_text_input_start_icon = 2131427605;
			
			public const int details_check_box_tree_item_view = 2131427606;
			
			public const int dialog_custom_color_picker = 2131427607;
			
			public const int dialog_standard_color_picker = 2131427608;
			
			public const int dispatcher_monitor_view = 2131427609;
			
			public const int drawable_image_and_text_button = 2131427610;
			
			public const int drawings_view = 2131427630;
			
			public const int drawing_levels_list_view = 2131427612;
			
			public const int drawing_level_group_view = 2131427611;
			
			public const int drawing_setting_color_and_opacity_slider = 2131427613;
			
			public const int drawing_setting_color_item_view = 2131427614;
			
			public const int drawing_setting_color_row_item_view = 2131427615;
			
			public const int drawing_setting_date_time_item_view = 2131427616;
			
			public const int drawing_setting_header_item_view = 2131427617;
			
			public const int drawing_setting_integer_item_view = 2131427618;
			
			public const int drawing_setting_level = 2131427619;
			
			public const int drawing_setting_levels_view = 2131427620;
			
			public const int drawing_setting_magnet_type_selector_view = 2131427621;
			
			public const int drawing_setting_magnet_type_three_buttons_view = 2131427622;
			
			public const int drawing_setting_opacity_slider = 2131427623;
			
			public const int drawing_setting_pips_item_view = 2131427624;
			
			public const int drawing_setting_price_item_view = 2131427625;
			
			public const int drawing_setting_switch_item_view = 2131427626;
			
			public const int drawing_setting_textcolor_row_item_view = 2131427628;
			
			public const int drawing_setting_text_item_view = 2131427627;
			
			public const int drawing_view = 2131427629;
			
			public const int duplicate_popular_market_watchlist_dialog_fragment = 2131427631;
			
			public const int editable_spinner = 2131427632;
			
			public const int email_alert_list_item = 2131427633;
			
			public const int email_confirmation_view = 2131427634;
			
			public const int embedded_chart_top_buttons_view = 2131427635;
			
			public const int empty_layout = 2131427636;
			
			public const int empty_recycler_view_footer = 2131427637;
			
			public const int empty_recycler_view_white_footer = 2131427638;
			
			public const int empty_view = 2131427639;
			
			public const int entry_price_control = 2131427640;
			
			public const int eula_dialog_fragment = 2131427641;
			
			public const int extended_drawing_level_view = 2131427642;
			
			public const int feature_monitor_item_view = 2131427643;
			
			public const int feature_monitor_list_view = 2131427644;
			
			public const int final_section_view = 2131427645;
			
			public const int find_and_add_search_view = 2131427646;
			
			public const int find_and_add_symbol_tree_asset_class_group_view = 2131427647;
			
			public const int find_and_add_symbol_tree_category_group_view = 2131427648;
			
			public const int find_and_add_symbol_tree_item_view = 2131427649;
			
			public const int find_and_add_symbol_tree_item_view_add = 2131427650;
			
			public const int find_and_add_symbol_tree_view = 2131427651;
			
			public const int fluid_on_boarding_ribbon = 2131427652;
			
			public const int fluid_on_boarding_ribbon_default_state = 2131427653;
			
			public const int solsato_authentication_view = 2131427654;
			
			public const int solsato_cid_create_account_view = 2131427655;
			
			public const int solsato_cid_login_view = 2131427656;
			
			public const int forgot_password_dialog_fragment = 2131427657;
			
			public const int fragment_market_depth = 2131427658;
			
			public const int fullscreen_chart_chart_frame_period_favorite_chart_period_view = 2131427690;
			
			public const int fullscreen_chart_chart_frame_period_footer_view = 2131427691;
			
			public const int full_screen_chart_bbsp_long_short_target_sheet_view = 2131427659;
			
			public const int full_screen_chart_bbsp_neutral_target_sheet_view = 2131427660;
			
			public const int full_screen_chart_chart_frame_period_sheet_view = 2131427661;
			
			public const int full_screen_chart_create_price_alert_sheet = 2131427662;
			
			public const int full_screen_chart_crosshair_tools_panel_view = 2131427663;
			
			public const int full_screen_chart_drawings_sheet_view = 2131427671;
			
			public const int full_screen_chart_drawings_tools_panel_view = 2131427672;
			
			public const int full_screen_chart_drawing_coordinates_sheet = 2131427664;
			
			public const int full_screen_chart_drawing_details_sheet = 2131427665;
			
			public const int full_screen_chart_drawing_levels_sheet = 2131427666;
			
			public const int full_screen_chart_drawing_parameter_button = 2131427667;
			
			public const int full_screen_chart_drawing_sheet_selectable_color = 2131427668;
			
			public const int full_screen_chart_drawing_textsize_button = 2131427670;
			
			public const int full_screen_chart_drawing_text_parameter_button = 2131427669;
			
			public const int full_screen_chart_edit_price_alert_sheet = 2131427673;
			
			public const int full_screen_chart_indicator_sheet = 2131427674;
			
			public const int full_screen_chart_main_tools_panel_view = 2131427675;
			
			public const int full_screen_chart_options_sheet_page1_view = 2131427676;
			
			public const int full_screen_chart_options_sheet_page2_view = 2131427677;
			
			public const int full_screen_chart_options_sheet_view = 2131427678;
			
			public const int full_screen_chart_order_tools_panel_view = 2131427679;
			
			public const int full_screen_chart_plot_type_sheet_view = 2131427680;
			
			public const int full_screen_chart_position_tools_panel_view = 2131427681;
			
			public const int full_screen_chart_price_alerts_tools_panel_view = 2131427682;
			
			public const int full_screen_chart_price_time_levels_sheet = 2131427683;
			
			public const int full_screen_chart_sheet_view = 2131427684;
			
			public const int full_screen_chart_symbol_trade_view = 2131427685;
			
			public const int full_screen_chart_tools_panel_view = 2131427686;
			
			public const int full_screen_chart_trading_central_target_sheet_view = 2131427687;
			
			public const int full_screen_chart_view = 2131427688;
			
			public const int full_width_combo_box = 2131427689;
			
			public const int funds_management_deposit_demo_view = 2131427692;
			
			public const int funds_management_deposit_tab = 2131427693;
			
			public const int funds_management_live_view = 2131427694;
			
			public const int funds_management_withdrawal_tab = 2131427695;
			
			public const int funds_management_withdrawal_tab_content_view = 2131427696;
			
			public const int general_settings_tab_view = 2131427697;
			
			public const int header_news_info_item_view = 2131427698;
			
			public const int history_filter_view = 2131427699;
			
			public const int history_list_footer_template = 2131427700;
			
			public const int history_list_header_template = 2131427701;
			
			public const int history_list_item_template = 2131427702;
			
			public const int history_tab = 2131427703;
			
			public const int icon_button = 2131427704;
			
			public const int image_text_button = 2131427705;
			
			public const int info_item_empty_view = 2131427706;
			
			public const int info_item_position_status_view = 2131427707;
			
			public const int info_item_title_view = 2131427708;
			
			public const int info_item_view = 2131427709;
			
			public const int info_item_with_protection_view = 2131427710;
			
			public const int info_message = 2131427711;
			
			public const int inner_browser_view = 2131427712;
			
			public const int input_dialog_content = 2131427713;
			
			public const int invite_link_tab_view = 2131427714;
			
			public const int invite_sponsor_products = 2131427716;
			
			public const int invite_sponsor_product_item = 2131427715;
			
			public const int invite_tab_webview_view = 2131427717;
			
			public const int invite_view_tabs = 2131427718;
			
			public const int elronex_create_account_view = 2131427719;
			
			public const int elronex_login_view = 2131427720;
			
			public const int elronex_navigation_header_view = 2131427721;
			
			public const int elronex_new_deal_ticket_tab_view = 2131427722;
			
			public const int elronex_progress_bar = 2131427723;
			
			public const int elronex_progress_bar_small = 2131427724;
			
			public const int elronex_quick_deposit_view = 2131427725;
			
			public const int elronex_quick_trade_settings_tab_view = 2131427726;
			
			public const int elronex_reset_password_view = 2131427727;
			
			public const int linked_account_header_template = 2131427728;
			
			public const int linked_account_item_template = 2131427729;
			
			public const int live_chat_broker_message = 2131427730;
			
			public const int live_chat_broker_message_content = 2131427731;
			
			public const int live_chat_message_attachment_view = 2131427732;
			
			public const int live_chat_trader_message = 2131427733;
			
			public const int live_chat_trader_message_content = 2131427734;
			
			public const int m3_alert_dialog = 2131427735;
			
			public const int m3_alert_dialog_actions = 2131427736;
			
			public const int m3_alert_dialog_title = 2131427737;
			
			public const int m3_auto_complete_simple_item = 2131427738;
			
			public const int maintenance_mode_view = 2131427740;
			
			public const int main_activity = 2131427739;
			
			public const int manage_profile_item_view = 2131427741;
			
			public const int manage_profile_view = 2131427742;
			
			public const int market_depth_list_header = 2131427743;
			
			public const int market_depth_list_item = 2131427744;
			
			public const int market_range_control = 2131427745;
			
			public const int material_chip_input_combo = 2131427746;
			
			public const int material_clockface_textview = 2131427751;
			
			public const int material_clockface_view = 2131427752;
			
			public const int material_clock_display = 2131427747;
			
			public const int material_clock_display_divider = 2131427748;
			
			public const int material_clock_period_toggle = 2131427749;
			
			public const int material_clock_period_toggle_land = 2131427750;
			
			public const int material_combo_box = 2131427753;
			
			public const int material_date_button = 2131427754;
			
			public const int material_incrementable_numeric_control = 2131427755;
			
			public const int material_numeric_control = 2131427756;
			
			public const int material_radial_view_group = 2131427757;
			
			public const int material_slider = 2131427758;
			
			public const int material_textinput_timepicker = 2131427759;
			
			public const int material_timepicker = 2131427762;
			
			public const int material_timepicker_dialog = 2131427763;
			
			public const int material_timepicker_textinput_display = 2131427764;
			
			public const int material_time_chip = 2131427760;
			
			public const int material_time_input = 2131427761;
			
			public const int memory_monitor_view = 2131427765;
			
			public const int memory_report_item_template = 2131427766;
			
			public const int memory_report_view = 2131427767;
			
			public const int memory_traffic_report_test_tool_allocations_tab_view = 2131427771;
			
			public const int memory_traffic_report_test_tool_allocation_by_stack_trace_template = 2131427768;
			
			public const int memory_traffic_report_test_tool_allocation_details_view = 2131427769;
			
			public const int memory_traffic_report_test_tool_allocation_template = 2131427770;
			
			public const int memory_traffic_report_test_tool_unbound_view_models_tab_view = 2131427772;
			
			public const int menu_navigation_view = 2131427773;
			
			public const int modify_pending_order_view = 2131427774;
			
			public const int modify_position_chart_tab_view = 2131427775;
			
			public const int modify_position_main_tab_view = 2131427776;
			
			public const int modify_position_protect_tab_view = 2131427777;
			
			public const int mtrl_alert_dialog = 2131427778;
			
			public const int mtrl_alert_dialog_actions = 2131427779;
			
			public const int mtrl_alert_dialog_title = 2131427780;
			
			public const int mtrl_alert_select_dialog_item = 2131427781;
			
			public const int mtrl_alert_select_dialog_multichoice = 2131427782;
			
			public const int mtrl_alert_select_dialog_singlechoice = 2131427783;
			
			public const int mtrl_auto_complete_simple_item = 2131427784;
			
			public const int mtrl_calendar_day = 2131427785;
			
			public const int mtrl_calendar_days_of_week = 2131427787;
			
			public const int mtrl_calendar_day_of_week = 2131427786;
			
			public const int mtrl_calendar_horizontal = 2131427788;
			
			public const int mtrl_calendar_month = 2131427789;
			
			public const int mtrl_calendar_months = 2131427792;
			
			public const int mtrl_calendar_month_labeled = 2131427790;
			
			public const int mtrl_calendar_month_navigation = 2131427791;
			
			public const int mtrl_calendar_vertical = 2131427793;
			
			public const int mtrl_calendar_year = 2131427794;
			
			public const int mtrl_layout_snackbar = 2131427795;
			
			public const int mtrl_layout_snackbar_include = 2131427796;
			
			public const int mtrl_navigation_rail_item = 2131427797;
			
			public const int mtrl_picker_actions = 2131427798;
			
			public const int mtrl_picker_dialog = 2131427799;
			
			public const int mtrl_picker_fullscreen = 2131427800;
			
			public const int mtrl_picker_header_dialog = 2131427801;
			
			public const int mtrl_picker_header_fullscreen = 2131427802;
			
			public const int mtrl_picker_header_selection_text = 2131427803;
			
			public const int mtrl_picker_header_title_text = 2131427804;
			
			public const int mtrl_picker_header_toggle = 2131427805;
			
			public const int mtrl_picker_text_input_date = 2131427806;
			
			public const int mtrl_picker_text_input_date_range = 2131427807;
			
			public const int navigation_header_view = 2131427808;
			
			public const int navigation_menu_divider = 2131427809;
			
			public const int navigation_menu_element = 2131427810;
			
			public const int navigation_menu_settings_element = 2131427811;
			
			public const int news_details_view = 2131427819;
			
			public const int news_info_template = 2131427820;
			
			public const int news_info_view = 2131427821;
			
			public const int news_timeline_view = 2131427822;
			
			public const int new_deal_ticket_trade_buttons = 2131427812;
			
			public const int new_limit_pending_order_tab_view = 2131427813;
			
			public const int new_market_order_tab_view = 2131427814;
			
			public const int new_market_order_trade_buttons = 2131427815;
			
			public const int new_pending_order_trade_buttons = 2131427816;
			
			public const int new_stop_limit_pending_order_tab_view = 2131427817;
			
			public const int new_stop_pending_order_tab_view = 2131427818;
			
			public const int notifications_list_aggregated_item = 2131427832;
			
			public const int notifications_list_item = 2131427833;
			
			public const int notification_action = 2131427823;
			
			public const int notification_action_tombstone = 2131427824;
			
			public const int notification_collapsed = 2131427825;
			
			public const int notification_extended = 2131427826;
			
			public const int notification_panel_view = 2131427827;
			
			public const int notification_template_custom_big = 2131427828;
			
			public const int notification_template_icon_group = 2131427829;
			
			public const int notification_template_part_chronometer = 2131427830;
			
			public const int notification_template_part_time = 2131427831;
			
			public const int numeric_control = 2131427834;
			
			public const int orders_list_footer = 2131427835;
			
			public const int orders_list_header = 2131427836;
			
			public const int orders_list_item = 2131427837;
			
			public const int orders_tab = 2131427838;
			
			public const int partner_history_list_header = 2131427839;
			
			public const int partner_history_list_item = 2131427840;
			
			public const int partner_history_tab = 2131427841;
			
			public const int partner_referrals_list_footer = 2131427846;
			
			public const int partner_referrals_list_header = 2131427847;
			
			public const int partner_referrals_list_item = 2131427848;
			
			public const int partner_referrals_tab = 2131427849;
			
			public const int partner_refer_tab_group_volume_item = 2131427842;
			
			public const int partner_refer_tab_ranks_header = 2131427843;
			
			public const int partner_refer_tab_ranks_item = 2131427844;
			
			public const int partner_refer_tab_view = 2131427845;
			
			public const int partner_simple_share_view = 2131427850;
			
			public const int partner_transactions_tab = 2131427853;
			
			public const int partner_transaction_list_header = 2131427851;
			
			public const int partner_transaction_list_item = 2131427852;
			
			public const int pending_order_expiry_control = 2131427854;
			
			public const int pending_order_expiry_control_lazy_content = 2131427855;
			
			public const int performance_monitor_view = 2131427856;
			
			public const int period_selector_item = 2131427857;
			
			public const int period_selector_tab = 2131427858;
			
			public const int platform_deactivated_view = 2131427859;
			
			public const int positions_list_footer = 2131427866;
			
			public const int positions_list_group = 2131427867;
			
			public const int positions_list_header = 2131427868;
			
			public const int positions_list_item = 2131427869;
			
			public const int positions_tab = 2131427870;
			
			public const int position_details_additional_info_card_view = 2131427860;
			
			public const int position_details_info_card_view = 2131427861;
			
			public const int position_details_protections_card_view = 2131427862;
			
			public const int position_details_realized_pnl_card_view = 2131427863;
			
			public const int position_details_unrealized_pnl_card_view = 2131427864;
			
			public const int position_details_view = 2131427865;
			
			public const int price_alerts_list_footer = 2131427871;
			
			public const int price_alerts_list_header = 2131427872;
			
			public const int price_alerts_list_item = 2131427873;
			
			public const int price_alerts_tab = 2131427874;
			
			public const int profile_agreement_property_view = 2131427875;
			
			public const int profile_agreement_property_view_holder = 2131427876;
			
			public const int profile_boolean_property_radio_group_view = 2131427877;
			
			public const int profile_date_property_view = 2131427878;
			
			public const int profile_document_file_view = 2131427879;
			
			public const int profile_document_upload_form = 2131427880;
			
			public const int profile_document_upload_view = 2131427881;
			
			public const int profile_editable_section_view = 2131427882;
			
			public const int profile_list_property_view = 2131427883;
			
			public const int profile_management_view = 2131427884;
			
			public const int profile_section_completed_icon = 2131427885;
			
			public const int profile_section_draft_icon = 2131427886;
			
			public const int profile_section_error_icon = 2131427887;
			
			public const int profile_section_icon = 2131427888;
			
			public const int profile_section_title_text = 2131427889;
			
			public const int profile_section_warning_icon = 2131427890;
			
			public const int profile_string_property_view = 2131427891;
			
			public const int progress_bar = 2131427892;
			
			public const int progress_bar_small = 2131427893;
			
			public const int prompt_review_dialog_fragment = 2131427894;
			
			public const int protection_badge_guaranteedstop = 2131427895;
			
			public const int protection_control = 2131427896;
			
			public const int queue_size_view = 2131427897;
			
			public const int quicktrade_button = 2131427899;
			
			public const int quick_trade_settings_view = 2131427898;
			
			public const int reproduce_issues_view = 2131427900;
			
			public const int roi_extremum_view = 2131427901;
			
			public const int sampling_view = 2131427902;
			
			public const int search_panel_view = 2131427903;
			
			public const int selectable_trade_button = 2131427915;
			
			public const int select_dialog_item_material = 2131427904;
			
			public const int select_dialog_multichoice_material = 2131427905;
			
			public const int select_dialog_singlechoice_material = 2131427906;
			
			public const int select_investment_dialog_fragment = 2131427907;
			
			public const int select_investment_dialog_fragment_account_item = 2131427908;
			
			public const int select_investment_dialog_fragment_broker_item = 2131427909;
			
			public const int select_language_control = 2131427910;
			
			public const int select_language_dialog_fragment = 2131427911;
			
			public const int select_language_dialog_fragment_language_item = 2131427912;
			
			public const int select_language_drop_down_item = 2131427913;
			
			public const int select_language_selected_item = 2131427914;
			
			public const int settings_alerts_device = 2131427916;
			
			public const int settings_alerts_item = 2131427917;
			
			public const int settings_alerts_list_header = 2131427918;
			
			public const int settings_alerts_tab = 2131427919;
			
			public const int settings_assets = 2131427920;
			
			public const int shared_deal_one_parameter_with_icon = 2131427923;
			
			public const int share_account_dialog_fragment = 2131427921;
			
			public const int share_deal_view = 2131427922;
			
			public const int sharing_status_group_item_template = 2131427924;
			
			public const int sharing_status_group_view_holder = 2131427925;
			
			public const int short_combo_box = 2131427926;
			
			public const int show_favorite_timeframes_dialog_fragment = 2131427927;
			
			public const int show_favorite_timeframes_dialog_fragment_item = 2131427928;
			
			public const int simple_check_box_tree_item_view = 2131427929;
			
			public const int size_control = 2131427930;
			
			public const int size_control_with_header = 2131427931;
			
			public const int size_editable_spinner = 2131427932;
			
			public const int size_with_expected_margin_control = 2131427933;
			
			public const int social_login_buttons_solsato_new_design = 2131427934;
			
			public const int social_login_buttons_layout_default = 2131427935;
			
			public const int sort_strategy_providers_dialog_fragment = 2131427936;
			
			public const int spark_watchlist_list_item = 2131427937;
			
			public const int spinner_item = 2131427938;
			
			public const int spinner_selected_item = 2131427939;
			
			public const int startup_performance_test_tool_container_events_tab_view = 2131427941;
			
			public const int startup_performance_test_tool_critical_events_tab_view = 2131427942;
			
			public const int startup_performance_test_tool_full_log_tab_view = 2131427943;
			
			public const int startup_performance_test_tool_measure_details_view = 2131427944;
			
			public const int startup_performance_test_tool_performance_measure_template = 2131427945;
			
			public const int start_copying_warning_view = 2131427940;
			
			public const int sticky_button = 2131427946;
			
			public const int support_simple_spinner_dropdown_item = 2131427947;
			
			public const int symbol_info_autochartist_time_frame_item = 2131427948;
			
			public const int symbol_info_items_header_template = 2131427951;
			
			public const int symbol_info_item_template = 2131427949;
			
			public const int symbol_info_item_template_vertical = 2131427950;
			
			public const int symbol_info_market_hours_futures_row = 2131427952;
			
			public const int symbol_info_market_hours_holiday_row = 2131427953;
			
			public const int symbol_info_market_hours_trading_interval_row = 2131427954;
			
			public const int symbol_overview_autochartists_card_view = 2131427955;
			
			public const int symbol_overview_cards_except_main = 2131427956;
			
			public const int symbol_overview_chart_card_view = 2131427957;
			
			public const int symbol_overview_details_card_view = 2131427958;
			
			public const int symbol_overview_leverage_card_view = 2131427959;
			
			public const int symbol_overview_main = 2131427960;
			
			public const int symbol_overview_market_depth_card_view = 2131427961;
			
			public const int symbol_overview_market_hours_card_view = 2131427962;
			
			public const int symbol_overview_news_card_view = 2131427963;
			
			public const int symbol_overview_quick_trade_main_card_view = 2131427964;
			
			public const int symbol_overview_quick_trade_main_tab = 2131427965;
			
			public const int symbol_overview_regular_trade_main_card_view = 2131427966;
			
			public const int symbol_overview_regular_trade_main_tab = 2131427967;
			
			public const int symbol_overview_sentiments_card_view = 2131427968;
			
			public const int symbol_overview_symbol_description_card_view = 2131427969;
			
			public const int symbol_overview_symbol_description_html = 2131427970;
			
			public const int symbol_overview_trade_statistics_card_view = 2131427971;
			
			public const int symbol_protection_control = 2131427972;
			
			public const int symbol_selector = 2131427973;
			
			public const int symbol_selector_combobox_template = 2131427974;
			
			public const int symbol_selector_item = 2131427975;
			
			public const int symbol_selector_selected_item = 2131427976;
			
			public const int symbol_selector_selected_item_view = 2131427977;
			
			public const int symbol_status_message_view = 2131427978;
			
			public const int symbol_stop_loss_control = 2131427979;
			
			public const int symbol_stop_loss_control_lazy_content = 2131427980;
			
			public const int symbol_take_profit_control = 2131427981;
			
			public const int symbol_take_profit_control_lazy_content = 2131427982;
			
			public const int symbol_trade_header_view = 2131427983;
			
			public const int symbol_trade_market_order = 2131427984;
			
			public const int symbol_trade_pending_order = 2131427985;
			
			public const int symbol_trade_view = 2131427986;
			
			public const int symbol_trade_view_quicktrade_buttons = 2131427987;
			
			public const int symbol_trade_view_quicktrade_buttons_content = 2131427988;
			
			public const int symbol_trade_view_trade_buttons_content = 2131427989;
			
			public const int table_header_item_with_sorting_icon = 2131427991;
			
			public const int tabs_line = 2131427992;
			
			public const int tab_item_view = 2131427990;
			
			public const int target_settings_view = 2131427993;
			
			public const int target_trade_view = 2131427994;
			
			public const int test_tools = 2131427995;
			
			public const int test_tools_item = 2131427996;
			
			public const int text_input_layout_drop_down = 2131427997;
			
			public const int text_with_title_view = 2131427998;
			
			public const int toolbar_menu_item_with_title_template = 2131427999;
			
			public const int trade_button = 2131428000;
			
			public const int trade_button_without_trend_direction = 2131428001;
			
			public const int trading_accounts_view = 2131428003;
			
			public const int trading_account_view_holder = 2131428002;
			
			public const int trading_central_line_level_view = 2131428004;
			
			public const int trading_central_target_details_view = 2131428005;
			
			public const int trading_central_target_level_view = 2131428006;
			
			public const int trading_side_column_header = 2131428007;
			
			public const int transactions_list_footer_template = 2131428008;
			
			public const int transactions_list_header_template = 2131428009;
			
			public const int transactions_list_item_template = 2131428010;
			
			public const int transactions_tab = 2131428011;
			
			public const int tutorial_start_step_view = 2131428012;
			
			public const int tutorial_step_view = 2131428013;
			
			public const int tutorial_view = 2131428014;
			
			public const int two_side_percentage_indicator_control = 2131428015;
			
			public const int two_side_switch = 2131428016;
			
			public const int view_tabs = 2131428017;
			
			public const int view_tabs_with_progress = 2131428018;
			
			public const int watchlist_edit_view = 2131428019;
			
			public const int watchlist_item_template_add_new = 2131428020;
			
			public const int watchlist_item_template_dropdown = 2131428021;
			
			public const int watchlist_item_template_selected = 2131428022;
			
			public const int watchlist_list_footer = 2131428023;
			
			public const int watchlist_list_header = 2131428024;
			
			public const int watchlist_list_item_edit = 2131428025;
			
			public const int watchlist_tab_view = 2131428026;
			
			public const int webview_signin = 2131428027;
			
			public const int copy_help_button_appbar_layout = 2131428028;
			
			public const int copy_pro_followers_percent_bar_layout = 2131428029;
			
			public const int manage_account_item_view_layout = 2131428030;
			
			public const int profile_manage_item_view = 2131428031;
			
			public const int two_side_perecent_control = 2131428032;
			
			public const int x_sharedDealViewParameterWithIcon = 2131428033;
			
			public const int x_viewDealParameterWithIcon = 2131428034;
			
			public const int sort_strategy_providers_item = 2131428900;
			
			public const int symbol_protection_take_profit_control = 2131429100;
			
			public const int fragment_copy_remove_funds = 2131429200;
			// blotter: layouts the cards inflate in their stubs
			public const int payload_blotter_item_executed_market_content = 2132934657;
			
			public const int payload_blotter_item_deposit_content = 2132934658;
			
			public const int payload_blotter_item_withdrawal_content = 2132934659;
			
			public const int payload_blotter_item_executed_pending_content = 2132934660;
			
			public const int payload_blotter_item_order_rejected_content = 2132934661;
			
			public const int payload_blotter_item_copy_generic_content = 2132934662;
			
			public const int payload_blotter_item_copy_received_commissions_content = 2132934663;
			
			public const int payload_blotter_item_copy_paid_commissions_content = 2132934664;
			
			public const int payload_blotter_item_copy_following_strategy_provider_content = 2132934665;
			
			public const int payload_blotter_item_copy_follower_started_created_copying_content = 2132934666;
			
			public const int payload_blotter_item_copy_follower_stopped_copying_content = 2132934667;
			
			public const int payload_blotter_item_copy_follower_added_funds_content = 2132934668;
			
			public const int payload_blotter_item_position_modified_content = 2132934669;
			
			public const int payload_blotter_item_position_closed_content = 2132934670;
			
			public const int fragment_blotter_item_broker_message_create_order_content = 2132934671;
			
			public const int fragment_blotter_item_broker_message_create_order_with_image_content = 2132934672;
			
			public const int broker_message_create_order_trade = 2132934673;
			
			public const int payload_blotter_item_target_content = 2133197057;

		}
	}
}
#pragma warning restore 1591
