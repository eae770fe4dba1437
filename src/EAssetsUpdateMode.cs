/// <summary>
/// Enum define that which Network is fit to patch assets
/// 资源更新方式
/// </summary>
public enum EAssetsUpdateMode
{
	/// <summary>
	/// Update mode read from config.
	/// </summary>
	Request = 0,            //检查请求,依赖用户是否点击更新按钮
	Auto = 1,               //自动跟新
	Wifi = 2,               //只有wifi下自动更新
	Off = 3                //在配置文件中关闭更新
}
