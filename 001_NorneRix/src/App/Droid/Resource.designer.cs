#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("NorneRix.App.Droid.Resource", IsApplication=true)]

namespace NorneRix.App.Droid {
	
	
	public partial class Resource {
		
		public class Drawable {
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_rating_star_off_mtrl_alpha = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_rating_star_on_mtrl_alpha = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_internal_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_control_background_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_dialog_material_background_dark = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_dialog_material_background_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_edit_text_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_ab_back_mtrl_am_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_mtrl_alpha = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_go_search_api_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_menu_share_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_search_api_mtrl_alpha = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_voice_search_api_mtrl_alpha = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_item_background_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_item_background_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_list_divider_mtrl_alpha = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_list_focused_holo = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_list_longpressed_holo = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_list_pressed_holo_dark = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_pressed_holo_light = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_selector_background_transition_holo_dark = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_selector_background_transition_holo_light = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_selector_disabled_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_selector_disabled_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_popup_background_mtrl_mult = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_ratingbar_full_material = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_spinner_mtrl_am_alpha = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_spinner_textfield_background_material = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_switch_thumb_material = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_switch_track_mtrl_alpha = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_tab_indicator_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_tab_indicator_mtrl_alpha = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_text_cursor_material = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_textfield_activated_mtrl_alpha = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_textfield_default_mtrl_alpha = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_textfield_search_default_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_textfield_search_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int ad16 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int BorderEntry = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int calendar_bg_selector = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int Camera_Empty_Flat = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int channeldetailview_challenge_completed = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int channeldetailview_challenge_incompleted = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int channeldetailview_challenge_winner = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int channeldetailview_comment_icon_no_number = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int channeldetailview_comment_icon_with_number = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int channeldetailview_commented_icon_no_number = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int channeldetailview_commented_icon_off = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int channeldetailview_commented_icon_on = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int channeldetailview_delete_btn_off = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int channeldetailview_delete_btn_on = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int channeldetailview_featured_bg = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int channeldetailview_join_bg = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int channeldetailview_join_btn_off = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int channeldetailview_join_btn_on = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int channeldetailview_join_icon_copy = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int channeldetailview_like_icon_no_number = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int channeldetailview_like_icon_off = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int channeldetailview_like_icon_on = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int channeldetailview_like_icon_with_number = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int channeldetailview_liked_icon_no_number = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int channeldetailview_menu_icon = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int channeldetailview_more_icon_off = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int channeldetailview_more_icon_on = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int channeldetailview_no_challenge = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int channeldetailview_play_icon = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int channeldetailview_respond_bg = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int channeldetailview_respond_btn_off = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int channeldetailview_respond_btn_on = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int channeldetailview_search_icon = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int channeldetailview_select_binner_button_for_creator = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int channeldetailview_select_winner_button_for_creator = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int channeldetailview_trending_bg = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int channeldetailview_un_select_binner_button_for_creator = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int channeldetailview_un_select_winner_button_for_creator = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int channeldetailview_video_menu_button = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int channeldetailview_video_next_off = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int channeldetailview_video_next_on = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int channeldetailview_video_post_off = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int channeldetailview_video_post_on = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int channeldetailview_video_replay_off = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int channeldetailview_video_replay_on = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int channeldetailview_video_share_off = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int channeldetailview_video_share_on = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int channeldetailview_video_view_off = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int channeldetailview_video_view_on = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int channeldetailview_view_icon_off = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int channeldetailview_view_icon_on = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int channeldetailview_views_bg = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int channeldetailview_views_icon = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int channeldetailview_winner_bg = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int channeldetailview_winner_btn_off = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int channeldetailview_winner_btn_on = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int com_facebook_button_background = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int com_facebook_button_icon = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int com_facebook_button_like_background = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int com_facebook_button_like_icon_selected = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int com_facebook_button_login_silver_background = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int com_facebook_button_send_background = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int com_facebook_button_send_icon = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int com_facebook_close = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int com_facebook_profile_picture_blank_portrait = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int com_facebook_profile_picture_blank_square = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int com_facebook_tooltip_black_background = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int com_facebook_tooltip_black_bottomnub = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int com_facebook_tooltip_black_topnub = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int com_facebook_tooltip_black_xout = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int com_facebook_tooltip_blue_background = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int com_facebook_tooltip_blue_bottomnub = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int com_facebook_tooltip_blue_topnub = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int com_facebook_tooltip_blue_xout = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int createchallengeview1_clock_icon = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int createchallengeview1_flash_icon = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int createchallengeview_camera_button_back = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int createchallengeview_camera_button_not_pressed = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int createchallengeview_camera_button_pressed = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int createchallengeview_camera_switch = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int createchallengeview_camera_switch_gray = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int createchallengeview_clock_icon = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int createchallengeview_flash_icon = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int createchallengeview_flash_icon_gray = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int design_fab_background = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int design_snackbar_background = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int footer_overlay = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int forgotpassword_back_button_blue = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int header_overlay = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int ic_cast_dark = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int ic_cast_disabled_light = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int ic_cast_light = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int ic_cast_off_light = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int ic_cast_on_0_light = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int ic_cast_on_1_light = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int ic_cast_on_2_light = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int ic_cast_on_light = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int ic_errorstatus = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int ic_launcher = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int ic_media_pause = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int ic_media_play = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int ic_media_route_disabled_mono_dark = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int ic_media_route_off_mono_dark = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int ic_media_route_on_0_mono_dark = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int ic_media_route_on_1_mono_dark = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int ic_media_route_on_2_mono_dark = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int ic_media_route_on_mono_dark = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int ic_pause_dark = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int ic_pause_light = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int ic_play_dark = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int ic_play_light = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int ic_setting_dark = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int ic_setting_light = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int ic_successstatus = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int icon_inbox = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int invitecontacts_check_copy = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int invitecontacts_check_copy_2 = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int invitecontacts_uncheck_copy = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int load_bg = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int messenger_bubble_large_blue = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int messenger_bubble_large_white = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int messenger_bubble_small_blue = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int messenger_bubble_small_white = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int messenger_button_blue_bg_round = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int messenger_button_blue_bg_selector = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int messenger_button_send_round_shadow = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int messenger_button_white_bg_round = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int messenger_button_white_bg_selector = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int mr_ic_cast_dark = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int mr_ic_cast_light = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int mr_ic_media_route_connecting_mono_dark = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int mr_ic_media_route_connecting_mono_light = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int mr_ic_media_route_mono_dark = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int mr_ic_media_route_mono_light = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int mr_ic_pause_dark = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int mr_ic_pause_light = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int mr_ic_play_dark = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int mr_ic_play_light = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int mr_ic_settings_dark = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int mr_ic_settings_light = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int newsfeed_binner_ribbon = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int newsfeed_featured_ribbon = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int newsfeed_plus_icon = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int newsfeed_sponsored_ribbon = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int newsfeed_trending_ribbon = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int newsfeed_winner_ribbon = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int newsfeedcommentspanel_comment_close_button = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int newsfeedcommentspanel_white_close_button = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int notification_icon = 2130837714;
			
			// aapt resource value: 0x7f020105
			public const int notification_template_icon_bg = 2130837765;
			
			// aapt resource value: 0x7f0200d3
			public const int preview_back_button = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int preview_fb_highlighted_icon = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int preview_fb_icon = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int preview_play_icon = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int preview_switch = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int preview_switch_back = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int preview_tableview_acessory = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int preview_twitter_icon = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int preview_twitter_unselect_icon = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int preview_user_trash = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int profile_bg = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int profile_blankimage = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int profile_blue_bordered_circle = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int profile_profile_menu_icon = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int profile_profile_settings_icon = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int profile_separator = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int profile_verified = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int push_notification = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int rectangle = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int rectangleHeader = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int rectangleResponses = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int roundedbg = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int roundedbgdark = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int signinsignup_challenged_logo = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int signinsignup_pic_add_button = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int signinsignup_pic_circle = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int signinsignup_pic_circle_reference = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int signinsignup_sign_in_with_fb_back = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int signinsignup_sign_up_with_email_back = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int signup_challenged_blue = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int signup_facebook_sign_in_button = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int slidermenu_challenges_icon = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int slidermenu_create_icon = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int slidermenu_lines = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int slidermenu_newsfeed_icon = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int slidermenu_people_icon = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int slidermenu_profile_icon = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int slidermenu_settings_icon = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int spinner = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int splash = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int splash_37x_checkmark = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int splash_layer = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int tooltip = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int tooltip_bg = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int tutorial_tutorial1 = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int tutorial_tutorial2 = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int tutorial_tutorial3 = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int tutorial_tutorial4 = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int video_large = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int video_switchcamera = 2130837764;
			
			// aapt resource value: 0x7f020106
			public const int app_icon = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int bet_div = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int header_badge_background = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int ic_stat_notification = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int table_border_shape = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int video_blank = 2130837771;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f0a0002
			public const int abc_config_activityDefaultDur = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int abc_config_activityShortDur = 2131361795;
			
			// aapt resource value: 0x7f0a0001
			public const int abc_max_action_buttons = 2131361793;
			
			// aapt resource value: 0x7f0a0004
			public const int cancel_button_image_alpha = 2131361796;
			
			// aapt resource value: 0x7f0a0000
			public const int design_snackbar_text_max_lines = 2131361792;
			
			// aapt resource value: 0x7f0a0005
			public const int status_bar_notification_info_maxnum = 2131361797;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f050000
			public const int ffmpeg = 2131034112;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0b00b8
			public const int action0 = 2131427512;
			
			// aapt resource value: 0x7f0b0063
			public const int action_bar = 2131427427;
			
			// aapt resource value: 0x7f0b0001
			public const int action_bar_activity_content = 2131427329;
			
			// aapt resource value: 0x7f0b0062
			public const int action_bar_container = 2131427426;
			
			// aapt resource value: 0x7f0b005e
			public const int action_bar_root = 2131427422;
			
			// aapt resource value: 0x7f0b0002
			public const int action_bar_spinner = 2131427330;
			
			// aapt resource value: 0x7f0b0047
			public const int action_bar_subtitle = 2131427399;
			
			// aapt resource value: 0x7f0b0046
			public const int action_bar_title = 2131427398;
			
			// aapt resource value: 0x7f0b0064
			public const int action_context_bar = 2131427428;
			
			// aapt resource value: 0x7f0b00bc
			public const int action_divider = 2131427516;
			
			// aapt resource value: 0x7f0b0003
			public const int action_menu_divider = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int action_menu_presenter = 2131427332;
			
			// aapt resource value: 0x7f0b0060
			public const int action_mode_bar = 2131427424;
			
			// aapt resource value: 0x7f0b005f
			public const int action_mode_bar_stub = 2131427423;
			
			// aapt resource value: 0x7f0b0048
			public const int action_mode_close_button = 2131427400;
			
			// aapt resource value: 0x7f0b0049
			public const int activity_chooser_view_content = 2131427401;
			
			// aapt resource value: 0x7f0b0053
			public const int alertTitle = 2131427411;
			
			// aapt resource value: 0x7f0b0032
			public const int always = 2131427378;
			
			// aapt resource value: 0x7f0b008a
			public const int art = 2131427466;
			
			// aapt resource value: 0x7f0b003f
			public const int automatic = 2131427391;
			
			// aapt resource value: 0x7f0b00b6
			public const int badgeContainer = 2131427510;
			
			// aapt resource value: 0x7f0b0030
			public const int beginning = 2131427376;
			
			// aapt resource value: 0x7f0b0011
			public const int bottom = 2131427345;
			
			// aapt resource value: 0x7f0b003b
			public const int box_count = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int button = 2131427388;
			
			// aapt resource value: 0x7f0b0059
			public const int buttonPanel = 2131427417;
			
			// aapt resource value: 0x7f0b008f
			public const int buttons = 2131427471;
			
			// aapt resource value: 0x7f0b0098
			public const int byText = 2131427480;
			
			// aapt resource value: 0x7f0b0099
			public const int byUserText = 2131427481;
			
			// aapt resource value: 0x7f0b0083
			public const int calendar_grid = 2131427459;
			
			// aapt resource value: 0x7f0b0072
			public const int calendar_view = 2131427442;
			
			// aapt resource value: 0x7f0b00b9
			public const int cancel_action = 2131427513;
			
			// aapt resource value: 0x7f0b0012
			public const int center = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int center_horizontal = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int center_vertical = 2131427348;
			
			// aapt resource value: 0x7f0b005b
			public const int checkbox = 2131427419;
			
			// aapt resource value: 0x7f0b00bf
			public const int chronometer = 2131427519;
			
			// aapt resource value: 0x7f0b001b
			public const int clip_horizontal = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int clip_vertical = 2131427356;
			
			// aapt resource value: 0x7f0b0094
			public const int closeToolTip = 2131427476;
			
			// aapt resource value: 0x7f0b0033
			public const int collapseActionView = 2131427379;
			
			// aapt resource value: 0x7f0b0077
			public const int com_facebook_body_frame = 2131427447;
			
			// aapt resource value: 0x7f0b0079
			public const int com_facebook_button_xout = 2131427449;
			
			// aapt resource value: 0x7f0b0075
			public const int com_facebook_fragment_container = 2131427445;
			
			// aapt resource value: 0x7f0b0076
			public const int com_facebook_login_activity_progress_bar = 2131427446;
			
			// aapt resource value: 0x7f0b007b
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131427451;
			
			// aapt resource value: 0x7f0b007a
			public const int com_facebook_tooltip_bubble_view_text_body = 2131427450;
			
			// aapt resource value: 0x7f0b0078
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131427448;
			
			// aapt resource value: 0x7f0b00a5
			public const int commentsButton = 2131427493;
			
			// aapt resource value: 0x7f0b00a6
			public const int commentsImage = 2131427494;
			
			// aapt resource value: 0x7f0b00a7
			public const int commentsText = 2131427495;
			
			// aapt resource value: 0x7f0b0054
			public const int contentPanel = 2131427412;
			
			// aapt resource value: 0x7f0b0058
			public const int custom = 2131427416;
			
			// aapt resource value: 0x7f0b0057
			public const int customPanel = 2131427415;
			
			// aapt resource value: 0x7f0b0061
			public const int decor_content_parent = 2131427425;
			
			// aapt resource value: 0x7f0b004c
			public const int default_activity_button = 2131427404;
			
			// aapt resource value: 0x7f0b0089
			public const int default_control_frame = 2131427465;
			
			// aapt resource value: 0x7f0b009f
			public const int detailsButton = 2131427487;
			
			// aapt resource value: 0x7f0b0025
			public const int disableHome = 2131427365;
			
			// aapt resource value: 0x7f0b0090
			public const int disconnect = 2131427472;
			
			// aapt resource value: 0x7f0b0040
			public const int display_always = 2131427392;
			
			// aapt resource value: 0x7f0b0065
			public const int edit_query = 2131427429;
			
			// aapt resource value: 0x7f0b0015
			public const int end = 2131427349;
			
			// aapt resource value: 0x7f0b00c4
			public const int end_padder = 2131427524;
			
			// aapt resource value: 0x7f0b000a
			public const int enterAlways = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int enterAlwaysCollapsed = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int exitUntilCollapsed = 2131427340;
			
			// aapt resource value: 0x7f0b004a
			public const int expand_activities_button = 2131427402;
			
			// aapt resource value: 0x7f0b005a
			public const int expanded_menu = 2131427418;
			
			// aapt resource value: 0x7f0b001d
			public const int fill = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int fill_horizontal = 2131427358;
			
			// aapt resource value: 0x7f0b0016
			public const int fill_vertical = 2131427350;
			
			// aapt resource value: 0x7f0b0021
			public const int @fixed = 2131427361;
			
			// aapt resource value: 0x7f0b00b5
			public const int hitsString = 2131427509;
			
			// aapt resource value: 0x7f0b00b2
			public const int hitsText = 2131427506;
			
			// aapt resource value: 0x7f0b00b4
			public const int hitsTextSecondTv = 2131427508;
			
			// aapt resource value: 0x7f0b00b3
			public const int hitsTextTv = 2131427507;
			
			// aapt resource value: 0x7f0b0005
			public const int home = 2131427333;
			
			// aapt resource value: 0x7f0b0026
			public const int homeAsUp = 2131427366;
			
			// aapt resource value: 0x7f0b004e
			public const int icon = 2131427406;
			
			// aapt resource value: 0x7f0b0034
			public const int ifRoom = 2131427380;
			
			// aapt resource value: 0x7f0b004b
			public const int image = 2131427403;
			
			// aapt resource value: 0x7f0b00a0
			public const int imageView1 = 2131427488;
			
			// aapt resource value: 0x7f0b00ae
			public const int imageView6 = 2131427502;
			
			// aapt resource value: 0x7f0b00c3
			public const int info = 2131427523;
			
			// aapt resource value: 0x7f0b003e
			public const int inline = 2131427390;
			
			// aapt resource value: 0x7f0b00a2
			public const int joinButton = 2131427490;
			
			// aapt resource value: 0x7f0b00a3
			public const int joinText = 2131427491;
			
			// aapt resource value: 0x7f0b0042
			public const int large = 2131427394;
			
			// aapt resource value: 0x7f0b00b7
			public const int lblBadge = 2131427511;
			
			// aapt resource value: 0x7f0b009d
			public const int lblStatus = 2131427485;
			
			// aapt resource value: 0x7f0b00b0
			public const int lblTitle = 2131427504;
			
			// aapt resource value: 0x7f0b0017
			public const int left = 2131427351;
			
			// aapt resource value: 0x7f0b0074
			public const int left_arrow = 2131427444;
			
			// aapt resource value: 0x7f0b00a9
			public const int likesButton = 2131427497;
			
			// aapt resource value: 0x7f0b00aa
			public const int likesImage = 2131427498;
			
			// aapt resource value: 0x7f0b00ab
			public const int likesText = 2131427499;
			
			// aapt resource value: 0x7f0b00bd
			public const int line1 = 2131427517;
			
			// aapt resource value: 0x7f0b00c1
			public const int line3 = 2131427521;
			
			// aapt resource value: 0x7f0b0096
			public const int linearLayout1 = 2131427478;
			
			// aapt resource value: 0x7f0b009b
			public const int linearLayout10 = 2131427483;
			
			// aapt resource value: 0x7f0b009c
			public const int linearLayout11 = 2131427484;
			
			// aapt resource value: 0x7f0b0097
			public const int linearLayout2 = 2131427479;
			
			// aapt resource value: 0x7f0b009e
			public const int linearLayout3 = 2131427486;
			
			// aapt resource value: 0x7f0b00b1
			public const int linearLayout4 = 2131427505;
			
			// aapt resource value: 0x7f0b00c5
			public const int linearLayout9 = 2131427525;
			
			// aapt resource value: 0x7f0b0023
			public const int listMode = 2131427363;
			
			// aapt resource value: 0x7f0b004d
			public const int list_item = 2131427405;
			
			// aapt resource value: 0x7f0b00c6
			public const int listview_background_shape = 2131427526;
			
			// aapt resource value: 0x7f0b0080
			public const int loadingImage = 2131427456;
			
			// aapt resource value: 0x7f0b007e
			public const int loadingProgressBar = 2131427454;
			
			// aapt resource value: 0x7f0b0081
			public const int loadingProgressWheel = 2131427457;
			
			// aapt resource value: 0x7f0b00bb
			public const int media_actions = 2131427515;
			
			// aapt resource value: 0x7f0b0088
			public const int media_route_control_frame = 2131427464;
			
			// aapt resource value: 0x7f0b0084
			public const int media_route_list = 2131427460;
			
			// aapt resource value: 0x7f0b008d
			public const int media_route_volume_layout = 2131427469;
			
			// aapt resource value: 0x7f0b008e
			public const int media_route_volume_slider = 2131427470;
			
			// aapt resource value: 0x7f0b0082
			public const int messenger_send_button = 2131427458;
			
			// aapt resource value: 0x7f0b0031
			public const int middle = 2131427377;
			
			// aapt resource value: 0x7f0b001f
			public const int mini = 2131427359;
			
			// aapt resource value: 0x7f0b002b
			public const int multiply = 2131427371;
			
			// aapt resource value: 0x7f0b0035
			public const int never = 2131427381;
			
			// aapt resource value: 0x7f0b0041
			public const int never_display = 2131427393;
			
			// aapt resource value: 0x7f0b000e
			public const int none = 2131427342;
			
			// aapt resource value: 0x7f0b0020
			public const int normal = 2131427360;
			
			// aapt resource value: 0x7f0b0038
			public const int open_graph = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int page = 2131427385;
			
			// aapt resource value: 0x7f0b000f
			public const int parallax = 2131427343;
			
			// aapt resource value: 0x7f0b0050
			public const int parentPanel = 2131427408;
			
			// aapt resource value: 0x7f0b0010
			public const int pin = 2131427344;
			
			// aapt resource value: 0x7f0b008b
			public const int play_pause = 2131427467;
			
			// aapt resource value: 0x7f0b0006
			public const int progress_circular = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int progress_horizontal = 2131427335;
			
			// aapt resource value: 0x7f0b005d
			public const int radio = 2131427421;
			
			// aapt resource value: 0x7f0b0092
			public const int relativeLayout1 = 2131427474;
			
			// aapt resource value: 0x7f0b0093
			public const int relativeLayoutToolTip = 2131427475;
			
			// aapt resource value: 0x7f0b0018
			public const int right = 2131427352;
			
			// aapt resource value: 0x7f0b0073
			public const int right_arrow = 2131427443;
			
			// aapt resource value: 0x7f0b0086
			public const int route_name = 2131427462;
			
			// aapt resource value: 0x7f0b002c
			public const int screen = 2131427372;
			
			// aapt resource value: 0x7f0b000d
			public const int scroll = 2131427341;
			
			// aapt resource value: 0x7f0b0055
			public const int scrollView = 2131427413;
			
			// aapt resource value: 0x7f0b0022
			public const int scrollable = 2131427362;
			
			// aapt resource value: 0x7f0b0067
			public const int search_badge = 2131427431;
			
			// aapt resource value: 0x7f0b0066
			public const int search_bar = 2131427430;
			
			// aapt resource value: 0x7f0b0068
			public const int search_button = 2131427432;
			
			// aapt resource value: 0x7f0b006d
			public const int search_close_btn = 2131427437;
			
			// aapt resource value: 0x7f0b0069
			public const int search_edit_frame = 2131427433;
			
			// aapt resource value: 0x7f0b006f
			public const int search_go_btn = 2131427439;
			
			// aapt resource value: 0x7f0b006a
			public const int search_mag_icon = 2131427434;
			
			// aapt resource value: 0x7f0b006b
			public const int search_plate = 2131427435;
			
			// aapt resource value: 0x7f0b006c
			public const int search_src_text = 2131427436;
			
			// aapt resource value: 0x7f0b0070
			public const int search_voice_btn = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int select_dialog_listview = 2131427441;
			
			// aapt resource value: 0x7f0b00a1
			public const int separator1 = 2131427489;
			
			// aapt resource value: 0x7f0b00a4
			public const int separator2 = 2131427492;
			
			// aapt resource value: 0x7f0b00a8
			public const int separator3 = 2131427496;
			
			// aapt resource value: 0x7f0b00ac
			public const int separator4 = 2131427500;
			
			// aapt resource value: 0x7f0b0087
			public const int settings = 2131427463;
			
			// aapt resource value: 0x7f0b005c
			public const int shortcut = 2131427420;
			
			// aapt resource value: 0x7f0b0027
			public const int showCustom = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int showHome = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int showTitle = 2131427369;
			
			// aapt resource value: 0x7f0b0043
			public const int small = 2131427395;
			
			// aapt resource value: 0x7f0b007d
			public const int snackbar_action = 2131427453;
			
			// aapt resource value: 0x7f0b007c
			public const int snackbar_text = 2131427452;
			
			// aapt resource value: 0x7f0b0008
			public const int split_action_bar = 2131427336;
			
			// aapt resource value: 0x7f0b002d
			public const int src_atop = 2131427373;
			
			// aapt resource value: 0x7f0b002e
			public const int src_in = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int src_over = 2131427375;
			
			// aapt resource value: 0x7f0b003d
			public const int standard = 2131427389;
			
			// aapt resource value: 0x7f0b0019
			public const int start = 2131427353;
			
			// aapt resource value: 0x7f0b00ba
			public const int status_bar_latest_event_content = 2131427514;
			
			// aapt resource value: 0x7f0b0091
			public const int stop = 2131427473;
			
			// aapt resource value: 0x7f0b006e
			public const int submit_area = 2131427438;
			
			// aapt resource value: 0x7f0b008c
			public const int subtitle = 2131427468;
			
			// aapt resource value: 0x7f0b0024
			public const int tabMode = 2131427364;
			
			// aapt resource value: 0x7f0b00c2
			public const int text = 2131427522;
			
			// aapt resource value: 0x7f0b00c0
			public const int text2 = 2131427520;
			
			// aapt resource value: 0x7f0b0056
			public const int textSpacerNoButtons = 2131427414;
			
			// aapt resource value: 0x7f0b007f
			public const int textViewStatus = 2131427455;
			
			// aapt resource value: 0x7f0b00be
			public const int time = 2131427518;
			
			// aapt resource value: 0x7f0b004f
			public const int title = 2131427407;
			
			// aapt resource value: 0x7f0b0085
			public const int title_bar = 2131427461;
			
			// aapt resource value: 0x7f0b0052
			public const int title_template = 2131427410;
			
			// aapt resource value: 0x7f0b0095
			public const int toolTipText = 2131427477;
			
			// aapt resource value: 0x7f0b001a
			public const int top = 2131427354;
			
			// aapt resource value: 0x7f0b0051
			public const int topPanel = 2131427409;
			
			// aapt resource value: 0x7f0b0044
			public const int triangle = 2131427396;
			
			// aapt resource value: 0x7f0b0045
			public const int underline = 2131427397;
			
			// aapt resource value: 0x7f0b003a
			public const int unknown = 2131427386;
			
			// aapt resource value: 0x7f0b0009
			public const int up = 2131427337;
			
			// aapt resource value: 0x7f0b002a
			public const int useLogo = 2131427370;
			
			// aapt resource value: 0x7f0b009a
			public const int verifiedBadge = 2131427482;
			
			// aapt resource value: 0x7f0b00ad
			public const int viewButton = 2131427501;
			
			// aapt resource value: 0x7f0b00af
			public const int viewText = 2131427503;
			
			// aapt resource value: 0x7f0b0000
			public const int view_offset_helper = 2131427328;
			
			// aapt resource value: 0x7f0b0036
			public const int withText = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int wrap_content = 2131427383;
			
			// aapt resource value: 0x7f0b00c7
			public const int by_text = 2131427527;
			
			// aapt resource value: 0x7f0b00c8
			public const int by_user_text = 2131427528;
			
			// aapt resource value: 0x7f0b00c9
			public const int challenged_status = 2131427529;
			
			// aapt resource value: 0x7f0b00ca
			public const int comments_button = 2131427530;
			
			// aapt resource value: 0x7f0b00cb
			public const int comments_image = 2131427531;
			
			// aapt resource value: 0x7f0b00cc
			public const int comments_text = 2131427532;
			
			// aapt resource value: 0x7f0b00cd
			public const int details_button = 2131427533;
			
			// aapt resource value: 0x7f0b00ce
			public const int ic_verified = 2131427534;
			
			// aapt resource value: 0x7f0b00cf
			public const int join_button = 2131427535;
			
			// aapt resource value: 0x7f0b00d0
			public const int join_text = 2131427536;
			
			// aapt resource value: 0x7f0b00d1
			public const int likes_button = 2131427537;
			
			// aapt resource value: 0x7f0b00d2
			public const int likes_image = 2131427538;
			
			// aapt resource value: 0x7f0b00d3
			public const int likes_text = 2131427539;
			
			// aapt resource value: 0x7f0b00d4
			public const int selectchannelheaderrenderer_container_badge = 2131427540;
			
			// aapt resource value: 0x7f0b00d5
			public const int selectchannelheaderrenderer_container_hits = 2131427541;
			
			// aapt resource value: 0x7f0b00d6
			public const int selectchannelheaderrenderer_lbl_badge = 2131427542;
			
			// aapt resource value: 0x7f0b00d7
			public const int selectchannelheaderrenderer_lbl_hits = 2131427543;
			
			// aapt resource value: 0x7f0b00d8
			public const int selectchannelheaderrenderer_lbl_title = 2131427544;
			
			// aapt resource value: 0x7f0b00d9
			public const int separator_1 = 2131427545;
			
			// aapt resource value: 0x7f0b00da
			public const int separator_2 = 2131427546;
			
			// aapt resource value: 0x7f0b00db
			public const int separator_3 = 2131427547;
			
			// aapt resource value: 0x7f0b00dc
			public const int separator_4 = 2131427548;
			
			// aapt resource value: 0x7f0b00dd
			public const int tooltip_close_button = 2131427549;
			
			// aapt resource value: 0x7f0b00de
			public const int tooltip_text = 2131427550;
			
			// aapt resource value: 0x7f0b00df
			public const int tooltip_view = 2131427551;
			
			// aapt resource value: 0x7f0b00e0
			public const int view_button = 2131427552;
			
			// aapt resource value: 0x7f0b00e1
			public const int view_text = 2131427553;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_dialog_title_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_expanded_menu_layout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_list_menu_item_checkbox = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_icon = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_layout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_radio = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_popup_menu_item_layout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_screen_content_include = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_screen_simple = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_simple_overlay_action_mode = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_toolbar = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_select_dialog_material = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int calendar_pager_layout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int calendar_picker = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int com_facebook_activity_layout = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int com_facebook_login_fragment = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int com_facebook_tooltip_bubble = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int CustomLoader = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int design_layout_snackbar = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int design_layout_snackbar_include = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int design_layout_tab_icon = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int design_layout_tab_text = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int design_navigation_item = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int design_navigation_item_header = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int design_navigation_item_separator = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int design_navigation_item_subheader = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int design_navigation_menu = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int dialog = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int loading = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int loadingimage = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int loadingprogress = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int messenger_button_send_blue_large = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int messenger_button_send_blue_round = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int messenger_button_send_blue_small = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int messenger_button_send_white_large = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int messenger_button_send_white_round = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int messenger_button_send_white_small = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int month = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int mr_media_route_chooser_dialog = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int mr_media_route_controller_material_dialog_b = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int mr_media_route_list_item = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int NewsfeedFooter = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int NewsfeedHeader = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int notification_media_action = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int notification_media_cancel_action = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int notification_template_big_media = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int notification_template_big_media_narrow = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int notification_template_lines = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int notification_template_media = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int notification_template_part_chronometer = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int notification_template_part_time = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int ResponseFooter = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int select_dialog_item_material = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int select_dialog_multichoice_material = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int select_dialog_singlechoice_material = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int support_simple_spinner_dropdown_item = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int week = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int Footer = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int Footer2 = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int NewsFeedHeaderRendererAndroid = 2130903111;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f060020
			public const int ApplicationName = 2131099680;
			
			// aapt resource value: 0x7f06001f
			public const int Hello = 2131099679;
			
			// aapt resource value: 0x7f06000c
			public const int abc_action_bar_home_description = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int abc_action_bar_home_description_format = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int abc_action_bar_home_subtitle_description_format = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int abc_action_bar_up_description = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int abc_action_menu_overflow_description = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int abc_action_mode_done = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int abc_activity_chooser_view_see_all = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int abc_activitychooserview_choose_application = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int abc_search_hint = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int abc_searchview_description_clear = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int abc_searchview_description_query = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int abc_searchview_description_search = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int abc_searchview_description_submit = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int abc_searchview_description_voice = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int abc_shareactionprovider_share_with = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int abc_shareactionprovider_share_with_application = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int abc_toolbar_collapse_description = 2131099676;
			
			// aapt resource value: 0x7f060037
			public const int app_id = 2131099703;
			
			// aapt resource value: 0x7f060036
			public const int app_name = 2131099702;
			
			// aapt resource value: 0x7f06000b
			public const int appbar_scrolling_view_behavior = 2131099659;
			
			// aapt resource value: 0x7f060025
			public const int com_facebook_image_download_unknown_error = 2131099685;
			
			// aapt resource value: 0x7f060026
			public const int com_facebook_internet_permission_error_message = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int com_facebook_internet_permission_error_title = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int com_facebook_like_button_liked = 2131099688;
			
			// aapt resource value: 0x7f060029
			public const int com_facebook_like_button_not_liked = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int com_facebook_loading = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public const int com_facebook_loginview_cancel_action = 2131099691;
			
			// aapt resource value: 0x7f06002c
			public const int com_facebook_loginview_log_in_button = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int com_facebook_loginview_log_in_button_long = 2131099693;
			
			// aapt resource value: 0x7f06002e
			public const int com_facebook_loginview_log_out_action = 2131099694;
			
			// aapt resource value: 0x7f06002f
			public const int com_facebook_loginview_log_out_button = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int com_facebook_loginview_logged_in_as = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int com_facebook_loginview_logged_in_using_facebook = 2131099697;
			
			// aapt resource value: 0x7f060032
			public const int com_facebook_send_button_text = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int com_facebook_share_button_text = 2131099699;
			
			// aapt resource value: 0x7f060034
			public const int com_facebook_tooltip_default = 2131099700;
			
			// aapt resource value: 0x7f060021
			public const int day_name_format = 2131099681;
			
			// aapt resource value: 0x7f060024
			public const int full_date_format = 2131099684;
			
			// aapt resource value: 0x7f060022
			public const int invalid_date = 2131099682;
			
			// aapt resource value: 0x7f06001e
			public const int library_name = 2131099678;
			
			// aapt resource value: 0x7f060035
			public const int messenger_send_button_text = 2131099701;
			
			// aapt resource value: 0x7f060023
			public const int month_name_format = 2131099683;
			
			// aapt resource value: 0x7f060000
			public const int mr_media_route_button_content_description = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int mr_media_route_chooser_searching = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int mr_media_route_chooser_title = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int mr_media_route_controller_disconnect = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int mr_media_route_controller_no_info_available = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int mr_media_route_controller_pause = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int mr_media_route_controller_play = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int mr_media_route_controller_settings_description = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int mr_media_route_controller_stop = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int mr_system_route_name = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int mr_user_route_category_name = 2131099658;
			
			// aapt resource value: 0x7f06001d
			public const int status_bar_notification_info_overflow = 2131099677;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AlertDialog;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayout_LayoutParams;
			
			public static int[] AppCompatTextView;
			
			public static int[] CardView;
			
			public static int[] CirclePageIndicator;
			
			public static int[] CollapsingAppBarLayout_LayoutParams;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CompoundButton;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_LayoutParams;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] FloatingActionButton;
			
			public static int[] LinePageIndicator;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] MediaRouteButton;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] NavigationView;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] ProgressWheel;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Params;
			
			public static int[] SearchView;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] SwitchCompat;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] Theme;
			
			public static int[] TitlePageIndicator;
			
			public static int[] Toolbar;
			
			public static int[] UnderlinePageIndicator;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewPagerIndicator;
			
			public static int[] ViewStubCompat;
			
			public static int[] com_facebook_like_view;
			
			public static int[] com_facebook_login_view;
			
			public static int[] com_facebook_profile_picture_view;
			
		}
	}
}
#pragma warning restore 1591
