/// <summary>
/// Playback states of an audio item, numbered 0 to 6 explicitly.
/// </summary>
public enum EAudioPlayState
{
    Loading = 0,
    Ready = 1,
    Playing = 2,
    Pausing = 3,
    Stoping = 4,
    InsideSleeping = 5,
    Sleeping = 6,
}
