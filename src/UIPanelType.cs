/// <summary>
/// Panel (view) names; each value is its own name.
/// </summary>
public static class UIPanelType
{
    public const string Panel_Rate = "Panel_Rate";
    public const string Panel_Rate_Star = "Panel_Rate_Star";
    public const string Panel_Rate_Thanks = "Panel_Rate_Thanks";
    public const string Panel_SelectLevel = "Panel_SelectLevel";
}
