/// <summary>
/// 图集缓冲区。
/// </summary>
public class WAtlasPool : WObjectPool
{
}
