/// <summary>
/// Node names in the panel views; each value is its own name.
/// </summary>
public static class UIDefine
{
    /// <summary>
    /// A lookup by name compares the whole string, case included, as the host's tap command does
    /// with Transform.name, so a constant only reaches a node whose name is exactly this text.
    /// </summary>
    public const string Button_Back = "Button_Back";
    public const string Button_Play = "Button_Play";
    public const string Button_idear = "Button_idear";
    public const string Button_no = "Button_no";
    public const string Button_ok = "Button_ok";
    public const string Button_rate = "Button_rate";
    public const string Button_star_1 = "Button_star_1";
    public const string Button_star_2 = "Button_star_2";
    public const string Button_star_3 = "Button_star_3";
    public const string Button_star_4 = "Button_star_4";
    public const string Button_star_5 = "Button_star_5";
    /// <summary>
    /// Image_coins_box, Text_coins_box and Text_coins_box_num are three separate names; the last
    /// differs from the second only by its _num suffix.
    /// </summary>
    public const string Image_coins_box = "Image_coins_box";
    public const string ScrollView_Level = "ScrollView_Level";
    public const string Text_coins_box = "Text_coins_box";
    public const string Text_coins_box_num = "Text_coins_box_num";
    public const string Text_desc = "Text_desc";
    public const string Text_level_name_box = "Text_level_name_box";
    public const string Text_title = "Text_title";
}
