/// <summary>
/// Audio sheet ids the play scene plays by name.
/// </summary>
public static class AudioEnum
{
    public const int BACKGROUND_AUDIO = AudioDefine.Audio_ID_17;
    public const int SELECTED_PAN_NOTSTAINED = AudioDefine.Audio_ID_7;
}
