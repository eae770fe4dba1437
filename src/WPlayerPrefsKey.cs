using UnityEngine;

/// <summary>
/// Numeric values are stable settings keys; renumbering would orphan stored preferences.
/// </summary>
public enum WPlayerPrefsKey
{
   
	StartUpTimes						=0,//起动次数
    Global_volume                       =1,//总音量
	Music_volume						=2,//音乐音量
	Effect_volume						=3,//音效音量
	Pre_version_info_version_code		=4,//上一次程序依赖的安装包资源的版本
	Pre_manifest_version_code			=5,//上一次的manifest文件对应的版本号
	Valid_full_manifest_version_code          =6, //上一次完整的版本
    Pre_language                        =7,//游戏语言
}
