/*
 * Extends WUIManager with three things: a UI camera that the canvas renders through, made in
 * Initialize after base.Initialize; the StreamingAssets path scheme for each kind of UI asset; and
 * a reflection sweep that makes every concrete panel class without opening it.
 */
using System;
using UnityEngine;

namespace FenvaNix
{
    /// <summary>
    /// 游戏的UI管理：UI资源路径、UI相机、预先创建全部面板。
    /// </summary>
    public class UIManager : WUIManager
    {
        private Camera _camera;

        /// <summary>
        /// UI相机。
        /// </summary>
        public Camera camera
        {
            get { return _camera; }
        }

        public override void Initialize()
        {
            base.Initialize();

            // Orthographic, 100 pixels a unit over the 1280 high screen, looking at the canvas.
            GameObject go = new GameObject(WDefine.UI_CAMERA_NAME);
            // DontDestroyOnLoad keeps the UI camera across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(go);
            go.transform.position = new Vector3(0, 0, -10);
            _camera = go.AddComponent<Camera>();
            _camera.orthographic = true;
            _camera.orthographicSize = 640;
            // Depth 1 draws after cameras with lower depth, and clearing only depth keeps their
            // image underneath, so the UI lies over the game view.
            _camera.depth = 1;
            _camera.clearFlags = CameraClearFlags.Depth;
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = _camera;
        }

        /// <summary>
        /// UI资源在StreamingAssets下的路径。
        /// </summary>
        public override string GetUIAssetShortPath(string name, UIAssetType type)
        {
            string folder;
            switch (type)
            {
                case UIAssetType.Panel:
                    folder = WDefine.panel_prefab_root;
                    break;
                case UIAssetType.Component:
                    folder = WDefine.component_prefab_root;
                    break;
                case UIAssetType.Atlas:
                    folder = WDefine.atlas_prefab_root;
                    break;
                case UIAssetType.UIEffect:
                    folder = WDefine.two_d_effect_prefab_root;
                    break;
                default:
                    folder = WDefine.two_d_texture_root;
                    break;
            }
            // Only the folder and name are lowercased, not the prefix or suffix; for example, a
            // Panel named Panel_Rate maps to prefix + "/" + the lowercased panel root +
            // "/panel_rate.prefab" + BUNDLE_SUFFIX, and any type not listed falls back to the
            // texture root.
            return WTools.GetAssetPathPrefix(EResourcesProject.Resources) + "/" + (folder + "/" + name).ToLower() + ".prefab" + WDefine.BUNDLE_SUFFIX;
        }

        /// <summary>
        /// 预先创建游戏中的全部面板（不打开）。
        /// </summary>
        public void PreLoadAllPanel()
        {
            // IsSubclassOf is true for any ancestor, so indirect WPanel subclasses are made too;
            // the order follows GetTypes, which has no set order.
            foreach (Type t in typeof(UIManager).Assembly.GetTypes())
            {
                if (t.IsSubclassOf(typeof(WPanel)) && !t.IsAbstract)
                    MakePanel(t);
            }
        }
    }
}
