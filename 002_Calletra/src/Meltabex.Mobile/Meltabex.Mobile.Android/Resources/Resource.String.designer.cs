#pragma warning disable 1591

namespace Meltabex.Mobile.Android {
	
	
	/// <summary>
	///  Auto-generated class containing all application resources.
	/// </summary>
    public partial class Resource {
        
        public partial class String {
            
            // aapt resource value: 0x7f0f0000
            public const int abc_action_bar_home_description = 2131623936;
            
            // aapt resource value: 0x7f0f0001
            public const int abc_action_bar_up_description = 2131623937;
            
            // aapt resource value: 0x7f0f0002
            public const int abc_action_menu_overflow_description = 2131623938;
            
            // aapt resource value: 0x7f0f0003
            public const int abc_action_mode_done = 2131623939;
            
            // aapt resource value: 0x7f0f0005
            public const int abc_activitychooserview_choose_application = 2131623941;
            
            // aapt resource value: 0x7f0f0004
            public const int abc_activity_chooser_view_see_all = 2131623940;
            
            // aapt resource value: 0x7f0f0006
            public const int abc_capital_off = 2131623942;
            
            // aapt resource value: 0x7f0f0007
            public const int abc_capital_on = 2131623943;
            
            // aapt resource value: 0x7f0f0008
            public const int abc_font_family_body_1_material = 2131623944;
            
            // aapt resource value: 0x7f0f0009
            public const int abc_font_family_body_2_material = 2131623945;
            
            // aapt resource value: 0x7f0f000a
            public const int abc_font_family_button_material = 2131623946;
            
            // aapt resource value: 0x7f0f000b
            public const int abc_font_family_caption_material = 2131623947;
            
            // aapt resource value: 0x7f0f000c
            public const int abc_font_family_display_1_material = 2131623948;
            
            // aapt resource value: 0x7f0f000d
            public const int abc_font_family_display_2_material = 2131623949;
            
            // aapt resource value: 0x7f0f000e
            public const int abc_font_family_display_3_material = 2131623950;
            
            // aapt resource value: 0x7f0f000f
            public const int abc_font_family_display_4_material = 2131623951;
            
            // aapt resource value: 0x7f0f0010
            public const int abc_font_family_headline_material = 2131623952;
            
            // aapt resource value: 0x7f0f0011
            public const int abc_font_family_menu_material = 2131623953;
            
            // aapt resource value: 0x7f0f0012
            public const int abc_font_family_subhead_material = 2131623954;
            
            // aapt resource value: 0x7f0f0013
            public const int abc_font_family_title_material = 2131623955;
            
            // aapt resource value: 0x7f0f0014
            public const int abc_menu_alt_shortcut_label = 2131623956;
            
            // aapt resource value: 0x7f0f0015
            public const int abc_menu_ctrl_shortcut_label = 2131623957;
            
            // aapt resource value: 0x7f0f0016
            public const int abc_menu_delete_shortcut_label = 2131623958;
            
            // aapt resource value: 0x7f0f0017
            public const int abc_menu_enter_shortcut_label = 2131623959;
            
            // aapt resource value: 0x7f0f0018
            public const int abc_menu_function_shortcut_label = 2131623960;
            
            // aapt resource value: 0x7f0f0019
            public const int abc_menu_meta_shortcut_label = 2131623961;
            
            // aapt resource value: 0x7f0f001a
            public const int abc_menu_shift_shortcut_label = 2131623962;
            
            // aapt resource value: 0x7f0f001b
            public const int abc_menu_space_shortcut_label = 2131623963;
            
            // aapt resource value: 0x7f0f001c
            public const int abc_menu_sym_shortcut_label = 2131623964;
            
            // aapt resource value: 0x7f0f001d
            public const int abc_prepend_shortcut_label = 2131623965;
            
            // aapt resource value: 0x7f0f001e
            public const int abc_search_hint = 2131623966;
            
            // aapt resource value: 0x7f0f001f
            public const int abc_searchview_description_clear = 2131623967;
            
            // aapt resource value: 0x7f0f0020
            public const int abc_searchview_description_query = 2131623968;
            
            // aapt resource value: 0x7f0f0021
            public const int abc_searchview_description_search = 2131623969;
            
            // aapt resource value: 0x7f0f0022
            public const int abc_searchview_description_submit = 2131623970;
            
            // aapt resource value: 0x7f0f0023
            public const int abc_searchview_description_voice = 2131623971;
            
            // aapt resource value: 0x7f0f0024
            public const int abc_shareactionprovider_share_with = 2131623972;
            
            // aapt resource value: 0x7f0f0025
            public const int abc_shareactionprovider_share_with_application = 2131623973;
            
            // aapt resource value: 0x7f0f0026
            public const int abc_toolbar_collapse_description = 2131623974;
            
            // aapt resource value: 0x7f0f0027
            public const int app_name = 2131623975;
            
            // aapt resource value: 0x7f0f0028
            public const int appbar_scrolling_view_behavior = 2131623976;
            
            // aapt resource value: 0x7f0f0029
            public const int bottom_sheet_behavior = 2131623977;
            
            // aapt resource value: 0x7f0f002a
            public const int character_counter_content_description = 2131623978;
            
            // aapt resource value: 0x7f0f002b
            public const int character_counter_pattern = 2131623979;
            
            // aapt resource value: 0x7f0f002c
            public const int fab_transformation_scrim_behavior = 2131623980;
            
            // aapt resource value: 0x7f0f002d
            public const int fab_transformation_sheet_behavior = 2131623981;
            
            // aapt resource value: 0x7f0f002e
            public const int hello = 2131623982;
            
            // aapt resource value: 0x7f0f002f
            public const int hide_bottom_view_on_scroll_behavior = 2131623983;
            
            // aapt resource value: 0x7f0f0030
            public const int intercom_access_photos = 2131623984;
            
            // aapt resource value: 0x7f0f0031
            public const int intercom_active_15m_ago = 2131623985;
            
            // aapt resource value: 0x7f0f0032
            public const int intercom_active_day_ago = 2131623986;
            
            // aapt resource value: 0x7f0f0033
            public const int intercom_active_hour_ago = 2131623987;
            
            // aapt resource value: 0x7f0f0034
            public const int intercom_active_minute_ago = 2131623988;
            
            // aapt resource value: 0x7f0f0035
            public const int intercom_active_state = 2131623989;
            
            // aapt resource value: 0x7f0f0036
            public const int intercom_active_week_ago = 2131623990;
            
            // aapt resource value: 0x7f0f0037
            public const int intercom_allow_access = 2131623991;
            
            // aapt resource value: 0x7f0f0038
            public const int intercom_allow_storage_access = 2131623992;
            
            // aapt resource value: 0x7f0f0039
            public const int intercom_also_in_this_conversation = 2131623993;
            
            // aapt resource value: 0x7f0f003a
            public const int intercom_android_activated_message = 2131623994;
            
            // aapt resource value: 0x7f0f003b
            public const int intercom_app_settings = 2131623995;
            
            // aapt resource value: 0x7f0f003c
            public const int intercom_article_load_error = 2131623996;
            
            // aapt resource value: 0x7f0f003d
            public const int intercom_article_question = 2131623997;
            
            // aapt resource value: 0x7f0f003e
            public const int intercom_article_response = 2131623998;
            
            // aapt resource value: 0x7f0f003f
            public const int intercom_asked_about = 2131623999;
            
            // aapt resource value: 0x7f0f0040
            public const int intercom_away_state = 2131624000;
            
            // aapt resource value: 0x7f0f0041
            public const int intercom_cancel = 2131624001;
            
            // aapt resource value: 0x7f0f0042
            public const int intercom_close = 2131624002;
            
            // aapt resource value: 0x7f0f0043
            public const int intercom_composer_send = 2131624003;
            
            // aapt resource value: 0x7f0f0044
            public const int intercom_composer_send_button_content_description = 2131624004;
            
            // aapt resource value: 0x7f0f0045
            public const int intercom_composer_tap_to_send = 2131624005;
            
            // aapt resource value: 0x7f0f0046
            public const int intercom_congratulations = 2131624006;
            
            // aapt resource value: 0x7f0f0047
            public const int intercom_connected = 2131624007;
            
            // aapt resource value: 0x7f0f0048
            public const int intercom_conversations = 2131624008;
            
            // aapt resource value: 0x7f0f0049
            public const int intercom_conversations_with_app = 2131624009;
            
            // aapt resource value: 0x7f0f004a
            public const int intercom_copied_to_clipboard = 2131624010;
            
            // aapt resource value: 0x7f0f004b
            public const int intercom_couldnt_complete_action = 2131624011;
            
            // aapt resource value: 0x7f0f004c
            public const int intercom_couldnt_load_apps = 2131624012;
            
            // aapt resource value: 0x7f0f004d
            public const int intercom_couldnt_load_content = 2131624013;
            
            // aapt resource value: 0x7f0f004e
            public const int intercom_couldnt_load_messenger = 2131624014;
            
            // aapt resource value: 0x7f0f004f
            public const int intercom_delivered = 2131624015;
            
            // aapt resource value: 0x7f0f0050
            public const int intercom_dismiss = 2131624016;
            
            // aapt resource value: 0x7f0f0051
            public const int intercom_empty_conversations = 2131624017;
            
            // aapt resource value: 0x7f0f0052
            public const int intercom_error_loading_conversation = 2131624018;
            
            // aapt resource value: 0x7f0f0053
            public const int intercom_facebook_like = 2131624019;
            
            // aapt resource value: 0x7f0f0054
            public const int intercom_failed_delivery = 2131624020;
            
            // aapt resource value: 0x7f0f0055
            public const int intercom_failed_to_load_conversation = 2131624021;
            
            // aapt resource value: 0x7f0f0056
            public const int intercom_failed_to_send = 2131624022;
            
            // aapt resource value: 0x7f0f0057
            public const int intercom_file_access_failed = 2131624023;
            
            // aapt resource value: 0x7f0f0058
            public const int intercom_file_too_big = 2131624024;
            
            // aapt resource value: 0x7f0f0059
            public const int intercom_gcm_sender_id = 2131624025;
            
            // aapt resource value: 0x7f0f005a
            public const int intercom_gif_attribution = 2131624026;
            
            // aapt resource value: 0x7f0f005b
            public const int intercom_gifs_load_error = 2131624027;
            
            // aapt resource value: 0x7f0f005c
            public const int intercom_give_it_another_try = 2131624028;
            
            // aapt resource value: 0x7f0f005d
            public const int intercom_go_to_device_settings = 2131624029;
            
            // aapt resource value: 0x7f0f005e
            public const int intercom_image_attached = 2131624030;
            
            // aapt resource value: 0x7f0f005f
            public const int intercom_inbox_error_state_title = 2131624031;
            
            // aapt resource value: 0x7f0f0060
            public const int intercom_message_failed_try_again = 2131624032;
            
            // aapt resource value: 0x7f0f0061
            public const int intercom_message_seen = 2131624033;
            
            // aapt resource value: 0x7f0f0062
            public const int intercom_message_state_sending = 2131624034;
            
            // aapt resource value: 0x7f0f0063
            public const int intercom_message_unseen = 2131624035;
            
            // aapt resource value: 0x7f0f0064
            public const int intercom_name_and_1_other = 2131624036;
            
            // aapt resource value: 0x7f0f0065
            public const int intercom_name_and_x_others = 2131624037;
            
            // aapt resource value: 0x7f0f0066
            public const int intercom_new_conversation = 2131624038;
            
            // aapt resource value: 0x7f0f0067
            public const int intercom_new_message = 2131624039;
            
            // aapt resource value: 0x7f0f0068
            public const int intercom_new_messages = 2131624040;
            
            // aapt resource value: 0x7f0f0069
            public const int intercom_new_notifications = 2131624041;
            
            // aapt resource value: 0x7f0f006a
            public const int intercom_no_conversations = 2131624042;
            
            // aapt resource value: 0x7f0f006b
            public const int intercom_no_gifs_found = 2131624043;
            
            // aapt resource value: 0x7f0f006c
            public const int intercom_no_gifs_matching_query = 2131624044;
            
            // aapt resource value: 0x7f0f006d
            public const int intercom_no_network_connection = 2131624045;
            
            // aapt resource value: 0x7f0f006e
            public const int intercom_no_photos = 2131624046;
            
            // aapt resource value: 0x7f0f006f
            public const int intercom_no_photos_on_device = 2131624047;
            
            // aapt resource value: 0x7f0f0070
            public const int intercom_not_now = 2131624048;
            
            // aapt resource value: 0x7f0f0071
            public const int intercom_notification_channel_actions_description = 2131624049;
            
            // aapt resource value: 0x7f0f0072
            public const int intercom_notification_channel_actions_title = 2131624050;
            
            // aapt resource value: 0x7f0f0073
            public const int intercom_notification_channel_chat_replies_description = 2131624051;
            
            // aapt resource value: 0x7f0f0074
            public const int intercom_notification_channel_chat_replies_title = 2131624052;
            
            // aapt resource value: 0x7f0f0075
            public const int intercom_notification_channel_new_chats_description = 2131624053;
            
            // aapt resource value: 0x7f0f0076
            public const int intercom_notification_channel_new_chats_title = 2131624054;
            
            // aapt resource value: 0x7f0f0077
            public const int intercom_one_new_message = 2131624055;
            
            // aapt resource value: 0x7f0f0078
            public const int intercom_photo_access_denied = 2131624056;
            
            // aapt resource value: 0x7f0f0079
            public const int intercom_plus_x_more = 2131624057;
            
            // aapt resource value: 0x7f0f007a
            public const int intercom_profile_location = 2131624058;
            
            // aapt resource value: 0x7f0f007b
            public const int intercom_rate_your_conversation = 2131624059;
            
            // aapt resource value: 0x7f0f007c
            public const int intercom_reload = 2131624060;
            
            // aapt resource value: 0x7f0f007d
            public const int intercom_reply_from_admin = 2131624061;
            
            // aapt resource value: 0x7f0f007e
            public const int intercom_reply_to_conversation = 2131624062;
            
            // aapt resource value: 0x7f0f007f
            public const int intercom_retry = 2131624063;
            
            // aapt resource value: 0x7f0f0080
            public const int intercom_search_gif = 2131624064;
            
            // aapt resource value: 0x7f0f0081
            public const int intercom_see_all = 2131624065;
            
            // aapt resource value: 0x7f0f0082
            public const int intercom_see_past_conversations = 2131624066;
            
            // aapt resource value: 0x7f0f0083
            public const int intercom_send = 2131624067;
            
            // aapt resource value: 0x7f0f0084
            public const int intercom_start_a_conversation = 2131624068;
            
            // aapt resource value: 0x7f0f0085
            public const int intercom_start_conversation = 2131624069;
            
            // aapt resource value: 0x7f0f0086
            public const int intercom_storage_access_request = 2131624070;
            
            // aapt resource value: 0x7f0f0087
            public const int intercom_tap_to_send_image = 2131624071;
            
            // aapt resource value: 0x7f0f0088
            public const int intercom_teammate_from_company = 2131624072;
            
            // aapt resource value: 0x7f0f0089
            public const int intercom_tell_us_more = 2131624073;
            
            // aapt resource value: 0x7f0f008a
            public const int intercom_thanks_for_letting_us_know = 2131624074;
            
            // aapt resource value: 0x7f0f008b
            public const int intercom_time_day_ago = 2131624075;
            
            // aapt resource value: 0x7f0f008c
            public const int intercom_time_hour_ago = 2131624076;
            
            // aapt resource value: 0x7f0f008d
            public const int intercom_time_just_now = 2131624077;
            
            // aapt resource value: 0x7f0f008e
            public const int intercom_time_minute_ago = 2131624078;
            
            // aapt resource value: 0x7f0f008f
            public const int intercom_time_week_ago = 2131624079;
            
            // aapt resource value: 0x7f0f0090
            public const int intercom_try_again = 2131624080;
            
            // aapt resource value: 0x7f0f0091
            public const int intercom_try_again_minute = 2131624081;
            
            // aapt resource value: 0x7f0f0092
            public const int intercom_twitter_follow = 2131624082;
            
            // aapt resource value: 0x7f0f0093
            public const int intercom_we_run_on_intercom = 2131624083;
            
            // aapt resource value: 0x7f0f0094
            public const int intercom_you = 2131624084;
            
            // aapt resource value: 0x7f0f0095
            public const int intercom_you_rated_the_conversation = 2131624085;
            
            // aapt resource value: 0x7f0f0096
            public const int intercom_your_conversations = 2131624086;
            
            // aapt resource value: 0x7f0f0097
            public const int library_name = 2131624087;
            
            // aapt resource value: 0x7f0f0098
            public const int mtrl_chip_close_icon_content_description = 2131624088;
            
            // aapt resource value: 0x7f0f0099
            public const int password_toggle_content_description = 2131624089;
            
            // aapt resource value: 0x7f0f009a
            public const int path_password_eye = 2131624090;
            
            // aapt resource value: 0x7f0f009b
            public const int path_password_eye_mask_strike_through = 2131624091;
            
            // aapt resource value: 0x7f0f009c
            public const int path_password_eye_mask_visible = 2131624092;
            
            // aapt resource value: 0x7f0f009d
            public const int path_password_strike_through = 2131624093;
            
            // aapt resource value: 0x7f0f009e
            public const int search_menu_title = 2131624094;
            
            // aapt resource value: 0x7f0f009f
            public const int signature_pad_caption_text = 2131624095;
            
            // aapt resource value: 0x7f0f00a0
            public const int signature_pad_clear_label_text = 2131624096;
            
            // aapt resource value: 0x7f0f00a1
            public const int signature_pad_prompt_text = 2131624097;
            
            // aapt resource value: 0x7f0f00a2
            public const int status_bar_notification_info_overflow = 2131624098;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
    }
}
#pragma warning restore 1591
