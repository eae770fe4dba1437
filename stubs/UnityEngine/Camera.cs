// Stand-in for Unity: Camera projecting onto a 720x1280 screen.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3 }

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		/// <summary>
		/// A plain field fixed at 720/1280 here, while Unity's aspect follows the screen until it
		/// is set.
		/// </summary>
		public float aspect = 720f / 1280f;

		// Half the view's height at distance z in front of the camera.
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, local.z);
			return new Vector3(Screen.width / 2f * (1 + local.x / (h * aspect)), Screen.height / 2f * (1 + local.y / h), local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x / (Screen.width / 2f) - 1) * h * aspect, (position.y / (Screen.height / 2f) - 1) * h, position.z);
			return transform.position + transform.rotation * local;
		}
	}
}
