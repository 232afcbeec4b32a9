#pragma warning disable 1591

namespace Meltabex.Mobile.Android {
	
	
	/// <summary>
	/// Helper class that exposes all GUI resources in the project.
	/// </summary>
	public partial class Resource {
		
		public class Drawable {
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131165190;
			
			public const int abc_action_bar_item_background_material = 2131165191;
			
			public const int abc_btn_borderless_material = 2131165192;
			
			public const int abc_btn_check_material = 2131165193;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2131165194;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2131165195;
			
			public const int abc_btn_colored_material = 2131165196;
			
			public const int abc_btn_default_mtrl_shape = 2131165197;
			
			public const int abc_btn_radio_material = 2131165198;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2131165199;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2131165200;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131165201;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131165202;
			
			public const int abc_cab_background_internal_bg = 2131165203;
			
			public const int abc_cab_background_top_material = 2131165204;
			
			public const int abc_cab_background_top_mtrl_alpha = 2131165205;
			
			public const int abc_control_background_material = 2131165206;
			
			public const int abc_dialog_material_background = 2131165207;
			
			public const int abc_edit_text_material = 2131165208;
			
			public const int abc_ic_ab_back_material = 2131165209;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2131165210;
			
			public const int abc_ic_clear_material = 2131165211;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131165212;
			
			public const int abc_ic_go_search_api_material = 2131165213;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165214;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2131165215;
			
			public const int abc_ic_menu_overflow_material = 2131165216;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165217;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131165218;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2131165219;
			
			public const int abc_ic_search_api_material = 2131165220;
			
			public const int abc_ic_star_black_16dp = 2131165221;
			
			public const int abc_ic_star_black_36dp = 2131165222;
			
			public const int abc_ic_star_black_48dp = 2131165223;
			
			public const int abc_ic_star_half_black_16dp = 2131165224;
			
			public const int abc_ic_star_half_black_36dp = 2131165225;
			
			public const int abc_ic_star_half_black_48dp = 2131165226;
			
			public const int abc_ic_voice_search_api_material = 2131165227;
			
			public const int abc_item_background_holo_dark = 2131165228;
			
			public const int abc_item_background_holo_light = 2131165229;
			
			public const int abc_list_divider_material = 2131165230;
			
			public const int abc_list_divider_mtrl_alpha = 2131165231;
			
			public const int abc_list_focused_holo = 2131165232;
			
			public const int abc_list_longpressed_holo = 2131165233;
			
			public const int abc_list_pressed_holo_dark = 2131165234;
			
			public const int abc_list_pressed_holo_light = 2131165235;
			
			public const int abc_list_selector_background_transition_holo_dark = 2131165236;
			
			public const int abc_list_selector_background_transition_holo_light = 2131165237;
			
			public const int abc_list_selector_disabled_holo_dark = 2131165238;
			
			public const int abc_list_selector_disabled_holo_light = 2131165239;
			
			public const int abc_list_selector_holo_dark = 2131165240;
			
			public const int abc_list_selector_holo_light = 2131165241;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131165242;
			
			public const int abc_popup_background_mtrl_mult = 2131165243;
			
			public const int abc_ratingbar_indicator_material = 2131165244;
			
			public const int abc_ratingbar_material = 2131165245;
			
			public const int abc_ratingbar_small_material = 2131165246;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2131165247;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165248;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165249;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2131165250;
			
			public const int abc_scrubber_track_mtrl_alpha = 2131165251;
			
			public const int abc_seekbar_thumb_material = 2131165252;
			
			public const int abc_seekbar_tick_mark_material = 2131165253;
			
			public const int abc_seekbar_track_material = 2131165254;
			
			public const int abc_spinner_mtrl_am_alpha = 2131165255;
			
			public const int abc_spinner_textfield_background_material = 2131165256;
			
			public const int abc_switch_thumb_material = 2131165257;
			
			public const int abc_switch_track_mtrl_alpha = 2131165258;
			
			public const int abc_tab_indicator_material = 2131165259;
			
			public const int abc_tab_indicator_mtrl_alpha = 2131165260;
			
			public const int abc_textfield_activated_mtrl_alpha = 2131165268;
			
			public const int abc_textfield_default_mtrl_alpha = 2131165269;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2131165270;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2131165271;
			
			public const int abc_textfield_search_material = 2131165272;
			
			public const int abc_text_cursor_material = 2131165261;
			
			public const int abc_text_select_handle_left_mtrl_dark = 2131165262;
			
			public const int abc_text_select_handle_left_mtrl_light = 2131165263;
			
			public const int abc_text_select_handle_middle_mtrl_dark = 2131165264;
			
			public const int abc_text_select_handle_middle_mtrl_light = 2131165265;
			
			public const int abc_text_select_handle_right_mtrl_dark = 2131165266;
			
			public const int abc_text_select_handle_right_mtrl_light = 2131165267;
			
			public const int abc_vector_test = 2131165273;
			
			public const int add = 2131165274;
			
			public const int AdHocIcon = 2131165275;
			
			public const int attach = 2131165276;
			
			public const int avd_hide_password = 2131165277;
			
			public const int avd_show_password = 2131165278;
			
			public const int back = 2131165279;
			
			public const int barcode = 2131165280;
			
			public const int bottom_shadow = 2131165281;
			
			public const int browse = 2131165282;
			
			public const int cabinet = 2131165283;
			
			public const int calendar = 2131165284;
			
			public const int camera = 2131165285;
			
			public const int camera_b = 2131165286;
			
			public const int cancel = 2131165287;
			
			public const int check = 2131165288;
			
			public const int clear = 2131165289;
			
			public const int clear_b = 2131165290;
			
			public const int comment = 2131165291;
			
			public const int delete = 2131165292;
			
			public const int design_bottom_navigation_item_background = 2131165293;
			
			public const int design_fab_background = 2131165294;
			
			public const int design_ic_visibility = 2131165295;
			
			public const int design_ic_visibility_off = 2131165296;
			
			public const int design_password_eye = 2131165297;
			
			public const int design_snackbar_background = 2131165298;
			
			public const int download = 2131165299;
			
			public const int edit = 2131165300;
			
			public const int editIcon = 2131165301;
			
			public const int EnterIcon2 = 2131165302;
			
			public const int get_b = 2131165303;
			
			public const int home = 2131165304;
			
			public const int ic_errorstatus = 2131165305;
			
			public const int ic_mtrl_chip_checked_black = 2131165306;
			
			public const int ic_mtrl_chip_checked_circle = 2131165307;
			
			public const int ic_mtrl_chip_close_circle = 2131165308;
			
			public const int ic_successstatus = 2131165309;
			
			public const int IconicTileSmall = 2131165310;
			
			public const int info = 2131165311;
			
			public const int intercom_article_reaction_background = 2131165312;
			
			public const int intercom_article_title_bar_background = 2131165313;
			
			public const int intercom_back = 2131165314;
			
			public const int intercom_bio = 2131165315;
			
			public const int intercom_border = 2131165316;
			
			public const int intercom_bubble_background = 2131165317;
			
			public const int intercom_bubble_background_admin_bottom = 2131165318;
			
			public const int intercom_bubble_background_admin_middle = 2131165319;
			
			public const int intercom_bubble_background_admin_top = 2131165320;
			
			public const int intercom_bubble_background_user_bottom = 2131165321;
			
			public const int intercom_bubble_background_user_middle = 2131165322;
			
			public const int intercom_bubble_background_user_top = 2131165323;
			
			public const int intercom_chat_bubble = 2131165324;
			
			public const int intercom_circular_shadow = 2131165325;
			
			public const int intercom_close = 2131165326;
			
			public const int intercom_compose = 2131165327;
			
			public const int intercom_composer_circular_ripple = 2131165328;
			
			public const int intercom_composer_close_icon = 2131165329;
			
			public const int intercom_composer_dark_circle = 2131165330;
			
			public const int intercom_composer_gallery_expand = 2131165331;
			
			public const int intercom_composer_ic_send = 2131165332;
			
			public const int intercom_composer_progress_wheel = 2131165333;
			
			public const int intercom_composer_send_background = 2131165334;
			
			public const int intercom_composer_send_icon = 2131165335;
			
			public const int intercom_composer_undo_icon = 2131165336;
			
			public const int intercom_composer_white_circle = 2131165337;
			
			public const int intercom_conversation_card_background = 2131165338;
			
			public const int intercom_conversation_card_with_top_border = 2131165339;
			
			public const int intercom_default_avatar_icon = 2131165340;
			
			public const int intercom_empty_state_fade = 2131165341;
			
			public const int intercom_error = 2131165342;
			
			public const int intercom_expand_arrow = 2131165343;
			
			public const int intercom_home_composer_background_ripple = 2131165344;
			
			public const int intercom_home_composer_button = 2131165345;
			
			public const int intercom_icn_attachment = 2131165346;
			
			public const int intercom_icn_fb = 2131165347;
			
			public const int intercom_icn_twitter = 2131165348;
			
			public const int intercom_input_gallery = 2131165349;
			
			public const int intercom_input_gif = 2131165350;
			
			public const int intercom_input_text = 2131165351;
			
			public const int intercom_is_typing_grey_dot = 2131165352;
			
			public const int intercom_launcher_icon = 2131165353;
			
			public const int intercom_link_bg = 2131165354;
			
			public const int intercom_link_shadow = 2131165355;
			
			public const int intercom_linkedin = 2131165356;
			
			public const int intercom_list_divider = 2131165357;
			
			public const int intercom_location = 2131165358;
			
			public const int intercom_logo = 2131165359;
			
			public const int intercom_message_error = 2131165360;
			
			public const int intercom_new_conversation_send_button = 2131165361;
			
			public const int intercom_note_background = 2131165362;
			
			public const int intercom_open_help_center = 2131165363;
			
			public const int intercom_part_fade_bottom = 2131165364;
			
			public const int intercom_play_arrow = 2131165365;
			
			public const int intercom_post_gradient = 2131165366;
			
			public const int intercom_preview_pill = 2131165367;
			
			public const int intercom_progress_wheel = 2131165368;
			
			public const int intercom_push_icon = 2131165369;
			
			public const int intercom_role = 2131165370;
			
			public const int intercom_rounded_image_preview = 2131165371;
			
			public const int intercom_rounded_rect = 2131165372;
			
			public const int intercom_rounded_toast = 2131165373;
			
			public const int intercom_search_icon = 2131165374;
			
			public const int intercom_search_rect = 2131165375;
			
			public const int intercom_shadow = 2131165376;
			
			public const int intercom_snooze = 2131165377;
			
			public const int intercom_solid_circle = 2131165378;
			
			public const int intercom_spinner = 2131165379;
			
			public const int intercom_top_shadow = 2131165380;
			
			public const int intercom_transparent_dark_circle = 2131165381;
			
			public const int intercom_twitter = 2131165382;
			
			public const int intercom_unread_dot = 2131165383;
			
			public const int intercom_video_thumbnail_fallback = 2131165384;
			
			public const int intercom_warning = 2131165385;
			
			public const int intercom_white_cursor = 2131165386;
			
			public const int message = 2131165387;
			
			public const int minus = 2131165388;
			
			public const int mtrl_snackbar_background = 2131165389;
			
			public const int mtrl_tabs_default_indicator = 2131165390;
			
			public const int navigation_empty_icon = 2131165391;
			
			public const int next = 2131165392;
			
			public const int notification_action_background = 2131165393;
			
			public const int notification_bg = 2131165394;
			
			public const int notification_bg_low = 2131165395;
			
			public const int notification_bg_low_normal = 2131165396;
			
			public const int notification_bg_low_pressed = 2131165397;
			
			public const int notification_bg_normal = 2131165398;
			
			public const int notification_bg_normal_pressed = 2131165399;
			
			public const int notification_icon_background = 2131165400;
			
			public const int notification_template_icon_bg = 2131165401;
			
			public const int notification_template_icon_low_bg = 2131165402;
			
			public const int notification_tile_bg = 2131165403;
			
			public const int notify_panel_notification_icon_bg = 2131165404;
			
			public const int PastedTruck = 2131165405;
			
			public const int queue = 2131165406;
			
			public const int refresh = 2131165407;
			
			public const int right = 2131165408;
			
			public const int roundedbg = 2131165409;
			
			public const int roundedbgdark = 2131165410;
			
			public const int save = 2131165411;
			
			public const int savep = 2131165412;
			
			public const int scan = 2131165413;
			
			public const int ScheduledInspectionIcon = 2131165414;
			
			public const int search = 2131165415;
			
			public const int settings = 2131165416;
			
			public const int signature_pad_background = 2131165417;
			
			public const int slideout = 2131165418;
			
			public const int splash = 2131165419;
			
			public const int splash_screen = 2131165420;
			
			public const int textbox = 2131165421;
			
			public const int tooltip_frame_dark = 2131165422;
			
			public const int tooltip_frame_light = 2131165423;
			
			public const int top_shadow = 2131165424;
			
			public const int transfer = 2131165425;
			
			public const int Update = 2131165426;
			
			public const int upload = 2131165427;
			
			public const int video = 2131165428;
			
			public const int video_b = 2131165429;
			
			public const int view = 2131165430;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
	}
}
#pragma warning restore 1591
