/*
 * Keeps a lookup from each EAtlasType value to the WAtlas component of its loaded prefab, on top
 * of the loading done by WAtlasPool. PreloadUGUIAtlas and PreloadAllAtlas turn enum values into UI
 * atlas paths and ask the pool to load them. When a load finishes, OnAssetLoadBack parses the
 * asset name back into the enum and stores the component. GetAtlas and GetSprite only read that
 * dictionary, so they return null until the matching load callback has run.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace FenvaNix
{
    /// <summary>
    /// 图集对象池。
    /// </summary>
    public class GameAtlasPool : WAtlasPool
    {
        /// <summary>
        /// 全部根据类型取图集。
        /// </summary>
        private Dictionary<EAtlasType, WAtlas> _etype2Atlas = new Dictionary<EAtlasType, WAtlas>();

        /// <summary>
        /// 对象池老构造函数。
        /// </summary>
        public GameAtlasPool()
        {
        }

        /// <summary>
        /// 资源加载回调。如果是图集，根据名字缓存图集到Dictionary。
        /// </summary>
        /// <param name="interim">中间路径。</param>
        /// <param name="asset">资源本体。</param>
        protected override void OnAssetLoadBack(string interim, UnityEngine.Object asset)
        {
            // The base call runs for every loaded asset; the atlas registration below applies only
            // to GameObject assets.
            base.OnAssetLoadBack(interim, asset);

            if (asset is GameObject)
            {
                WAtlas wa = ((GameObject) asset).GetComponent<WAtlas>();
                if (wa != null)
                {
                    // Enum.Parse is case-sensitive and throws if the prefab name is not an
                    // EAtlasType member, so each atlas prefab must be named exactly after its enum
                    // value.
                    EAtlasType srctakeeT =
                        (EAtlasType) Enum.Parse(typeof (EAtlasType), asset.name);
                    // On a duplicate name the first atlas stays registered and the later one is
                    // only logged.
                    if (!_etype2Atlas.ContainsKey(srctakeeT))
                    {
                        _etype2Atlas.Add(srctakeeT, wa);
                    }
                    else
                    {
                        Debug.LogWarning("重名的UGUI图集?" + asset.name);
                    }
                }
                else
                {
                    // A prefab without WAtlas is not cached, so later GetAtlas calls for its type
                    // log a warning and return null.
                    Debug.LogError("图集 " + interim + " 加载完成，但是没有图集UGUIAtlas组件!");
                }
            }
        }

        /// <summary>
        /// 预先加载一个图集。
        /// </summary>
        /// <param name="aType">图集型别。</param>
        public void PreloadUGUIAtlas(EAtlasType aType)
        {
            this.Preload(WEntry.instance.GetManager<WUIManager>().GetUIAssetShortPath(aType.ToString(), UIAssetType.Atlas), 1);
        }

        /// <summary>
        /// 预先加载全部图集。
        /// </summary>
        public void PreloadAllAtlas()
        {
            //遍历全部图集
            foreach (EAtlasType tp in Enum.GetValues(typeof(EAtlasType)))
            {
                //预加载这个图集
                this.Preload(WEntry.instance.GetManager<WUIManager>().GetUIAssetShortPath(tp.ToString(), UIAssetType.Atlas), 1);
            }
        }

        /// <summary>
        /// 取得图集。需要先释放。
        /// </summary>
        /// <param name="atlasType">图集型别。</param>
        /// <returns>如果结果不为空，请及时释放。</returns>
        public WAtlas GetAtlas(EAtlasType atlasType)
        {
            WAtlas rst = null;
            // A missing key leaves rst null, and callers get that null after the warning.
            if (!this._etype2Atlas.TryGetValue(atlasType, out rst))
            {
                Debug.LogWarning("未加载或不存在图集:" + atlasType.ToString());
            }
            return rst;
        }

        /// <summary>
        /// 获取能为Image使用的Sprite
        /// </summary>
        /// <param name="atlasType"></param>
        /// <param name="spriteName"></param>
        /// <returns></returns>
        public Sprite GetSprite(EAtlasType atlasType, string spriteName)
        {
            WAtlas tem = GetAtlas(atlasType);
            // When the atlas is missing, null is returned without looking up the sprite name.
            if (tem != null)
            {
                return tem.GetSpriteByName(spriteName);
            }
            else
            {
                return null;
            }
        }
    }
}
