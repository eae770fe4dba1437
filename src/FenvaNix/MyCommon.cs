using System.Xml.Serialization;
using Protocol;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using DG.Tweening;


namespace FenvaNix
{
	/// <summary>
///	一些常用的工具类
/// </summary>
    public class MyCommon
    {

        /// <summary>
        /// 获取Transform下所有物体的边界
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="ignoreDisactive">是否忽略隐藏的物体</param>
        /// <returns></returns>
        public static Bounds GetTransfromBounds(Transform tf, bool ignoreDisactive = false)
        {
            // The center is the average of renderer centers, so the initial zero-size box lies
            // inside the final bounds before growing.
            Vector3 center = Vector3.zero;
            // Passing !ignoreDisactive includes inactive children only when they are not ignored.
            Renderer[] rens = tf.GetComponentsInChildren<Renderer>(!ignoreDisactive);
           
            foreach (var ren in rens)
            {
                center += ren.bounds.center;
            }
            // With no renderers the center stays zero, giving an empty box there.
            if (rens.Length > 0)
            {
                center /= rens.Length;
            }
            Bounds bounds = new Bounds(center, Vector3.zero);
            foreach (var ren in rens)
            {
                bounds.Encapsulate(ren.bounds);
            }

            return bounds;
        }

	}
}
