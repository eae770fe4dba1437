/*
 * Wraps one orthographic camera on its own GameObject, which the constructor makes and DoDestroy
 * destroys; isDestroyed then tells holders the wrapper is spent, and the host's Swipe turns wheel
 * tile positions into screen points through this camera.
 */
using UnityEngine;

namespace FenvaNix
{
    /// <summary>
    /// 游戏相机：正交相机，框住单词格子和转盘（场景把它们放在z 10处）。
    /// </summary>
    public class GamingCamera
    {
        private Transform _transform;
        private Camera _camera;
        private bool _isDestroyed;

        public Transform transform
        {
            get { return _transform; }
        }

        public Camera camera
        {
            get { return _camera; }
        }

        public bool isDestroyed
        {
            get { return _isDestroyed; }
        }

        public GamingCamera(WScene scene)
        {
            GameObject go = new GameObject("GamingCamera");
            _transform = go.transform;
            _camera = go.AddComponent<Camera>();
            // 100 pixels a unit over the 1280 high screen.
            _camera.orthographic = true;
            // orthographicSize is half the view height in world units, so the view is 12.8 units
            // tall, and 1280 pixels / 12.8 gives the 100 pixels per unit.
            _camera.orthographicSize = 6.4f;
        }

        public void DoDestroy()
        {
            Object.Destroy(_transform.gameObject);
            // Object.Destroy only queues the removal until the end of the frame, so isDestroyed is
            // the flag to check right away.
            _isDestroyed = true;
        }
    }
}
