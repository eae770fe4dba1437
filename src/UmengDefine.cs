/// <summary>
/// Collects string constants named as keys, such as purchase, hint, rating, video and shop-opening
/// ones, plus a purchase ID prefix and a maximum count.
/// </summary>
public static class UmengDefine
{
    /// <summary>
    /// The value ends in an underscore, as do the values of key_lv, key_purchase_click_ and
    /// key_Buy_XX. Any suffix appended to one of them stays separated by that underscore, so key_lv
    /// + 3 gives "level_3".
    /// </summary>
    public const string pay_id_prefix = "test_";
    public const int pay_id_max = 6;
    public const string key_lv = "level_";
    public const string key_purchase_click_ = "purchase_click_";
    public const string key_purchase_fail = "purchase_fail";
    public const string key_hint_click = "hint_click";
    public const string key_hint_fail = "hint_fail";
    public const string key_result_quit = "result_quit";
    public const string key_result_next = "result_next";
    public const string key_Upper_4_rate = "Upper_4_rate";
    public const string key_Lower_4_rate = "Lower_4_rate";
    public const string key_Rate_close = "Rate_close";
    public const string key_Interstitial_AD = "Interstitial_AD";
    public const string key_Free_coins_video = "Free_coins_video";
    public const string key_Free_coins_video_play = "Free_coins_video_play";
    public const string key_Shop_video = "Shop_video";
    public const string key_Buy_XX = "Buy_";
    public const string key_Game_start = "Game_start";
    public const string key_Game_end = "Game_end";
    public const string key_open_home = "";
    public const string key_open_biglv = "";
    public const string key_open_midlv = "";
    public const string key_open_rate = "";
    public const string key_open_setting = "";
    public const string key_open_howtoplay = "";
    public const string key_open_billing_lv = "";
    public const string key_open_billing_butter = "";
    public const string key_open_billing_home = "";
    /// <summary>
    /// The shop keys share the open_shop stem, and open_shop_place is extended with menu, biglevel,
    /// midlevel, game and hint, one for each place.
    /// </summary>
    public const string key_open_shop = "open_shop";
    public const string key_open_shop_level = "open_shop_level";
    public const string key_open_shop_place = "open_shop_place";
    public const string key_open_shop_place_menu = "open_shop_place_menu";
    public const string key_open_shop_place_biglevel = "open_shop_place_biglevel";
    public const string key_open_shop_place_midlevel = "open_shop_place_midlevel";
    public const string key_open_shop_place_game = "open_shop_place_game";
    public const string key_open_shop_place_hint = "open_shop_place_hint";
    public const string key_open_tip = "";
    public const string key_home_play = "";
    public const string key_home_setting = "";
    public const string key_home_rating = "";
    public const string key_biglv_btn_left = "";
    public const string key_biglv_btn_right = "";
    public const string key_biglv_btn_close = "";
    public const string key_midlv_close = "";
    public const string key_main_btn_close = "";
    public const string key_main_shuffle = "";
    public const string key_main_hints = "";
    public const string key_billing_lv_close = "";
    public const string key_billing_lv_next = "";
    public const string key_billing_butter_close = "";
    public const string key_billing_butter_next = "";
    public const string key_billing_home_close = "";
    public const string key_billing_home_next = "";
    public const string key_setting_close = "";
    public const string key_setting_sound = "";
    public const string key_setting_music = "";
    public const string key_setting_howtoplay = "";
    public const string key_setting_rateus = "";
    public const string key_howtoplay_close = "";
    public const string key_howtoplay_next = "";
    public const string key_howtoplay_ok = "";
    public const string key_rating_rateus = "";
    public const string key_rating_ihaveanidea = "";
    public const string key_rating_nothanks = "";
}
