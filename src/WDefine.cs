/*
 * Central constants: file names and suffixes, special asset addresses, UI object names, editor
 * asset folders, layer numbers and panel state strings.
 */
using UnityEngine;


/// <summary>
/// 用于通用目的.后缀字符 和资源所在目录
/// </summary>
public static class WDefine
{

    //配置文件名称
    public const string config_file = "config.ini";
    //资源后缀
    public const string SHADER_SUFFIX = ".shader"; //shader文件后缀
    /// <summary>
    /// version_info_asset_bundle_name below already ends in this suffix.
    /// </summary>
    public const string BUNDLE_SUFFIX = ".bundle";  //unity3d文件后缀

    /// <summary>
    /// Shares the value 10001 with Audio_ID_1 and Langauge_ID_1, though all three are separate
    /// constants.
    /// </summary>
    public const int EmptySceneID = 10001;                                  //空场景的id

    //===========================================================
    public const string MODEL_RENDER2Texture_ASSET = "我是[特批]的ModelRenderPool允许的假资源地址~";       //会有一个默认的假资源通过系统的特批，ModelRenderPool可以随意加载该假资源
    public const string GAMEOBJECT_POOL_ASSET = "我是[特批]的TransfromPool允许的假资源地址~";                        //会有一个默认的假资源通过系统的特批，TransfromPool可以随意加载该假资源
    public const string FIRST_LOADING_PANEL = "first_loading_panel";                     //制作开机的面板的后缀
    public const string UI_CANVAS_NAME = "Canvas";                                 //  UI画布名称
    public const string OTHER_LOADING_PANEL = "other_loading_panel";                     //制作场景切换的面板的后缀
    public const string UI_CAMERA_NAME = "UICamera";                               //  UI摄像头名称
    public const string BG_CAMERA_NAME = "BGCamera";


    //资源更新文件夹
    public const string project_resources_bundle_folder_name = "bundle_resources";

    /// <summary>
    /// A lower-case path that ends with BUNDLE_SUFFIX.
    /// </summary>
    public const string version_info_asset_bundle_name = "assets/version.asset.bundle";                                //版本信息Asset的AssetBundle文件名称


    #region unity工程路径:(不允许变动)
    /// <summary>
    /// Project-relative folders; each one starts with "Assets/" except xlsx_file_folder, which is a
    /// bare folder name.
    /// </summary>
    public const string xlsx_asset_folder = "Assets/WXlsxAssets";                 //游戏配置文件路径  Asset目录
    public const string xlsx_file_folder = "WXlsx";  //Xlsx的文件放在的地方
    public const string sprite_floder_root = "Assets/WSprites";												//  Assets目录下Sprite文件夹路径
    public const string atlas_prefab_root = "Assets/WAtlases";                                                //图集预制的目录
    public const string two_d_texture_root = "Assets/W2DTextures";                                       //2d材质贴图目录
    public const string three_d_texture_root = "Assets/W3DTextures";                                                //3d材质贴图目录
    public const string audio_root = "Assets/WAudios";                                                //声音
    public const string model_prefab_root = "Assets/WModels";                                            //3D模型预制目录
    public const string effect_prefab_root = "Assets/WEffects";                                        //3D特效预制目录
    public const string two_d_effect_prefab_root = "Assets/W2DEffects";                                      //2D特效预制目录
    public const string panel_prefab_root = "Assets/WPanels";                                      //panel预制的目录
    public const string component_prefab_root = "Assets/WComponents"; //独立的ui预设,即挂载的所有gameobject均为ui个体

    public const string scene_root = "Assets/WScenes";                                                //场景目录
    /// <summary>
    /// Defined from xlsx_asset_folder, so changing that folder moves the sheet data root with it.
    /// </summary>
    public const string sheet_data_root = WDefine.xlsx_asset_folder;             //数据表目录
    #endregion

    #region 图层设定
    /// <summary>
    /// Unity has 32 layers, 0 to 31. Layers 0, 1, 2, 4 and 5 are its built-in Default,
    /// TransparentFX, Ignore Raycast, Water and UI. A layer becomes a mask bit as 1 &lt;&lt; layer,
    /// so Layer_Hide is bit 31.
    /// </summary>
    public const int Layer_Default = 0;
    public const int Layer_TransparentFX = 1;
    public const int Layer_IgnoreRaycast = 2;
    public const int Layer_Three = 3;
    public const int Layer_Water = 4;
    public const int Layer_UI = 5;
    public const int Layer_Six = 6;
    public const int Layer_Seven = 7;
    public const int Layer_Hide = 31;
    #endregion

    #region 面板状态提供
    /// <summary>
    /// Panel states are plain strings, so comparisons depend on these exact lowercase values;
    /// Opening and Closing sit between the settled Opened and Closed states.
    /// </summary>
    public const string Opened = "opened";  //活动
    public const string Opening = "opening";//打开中
    public const string Closed = "closed";//关闭
    public const string Closing = "closing";//关闭中,代表关闭动画正在做.
    #endregion
}
