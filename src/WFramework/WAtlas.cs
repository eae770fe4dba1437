/*
 * Gives sprites by name, but only for names listed in spriteNames: the first request makes a
 * sprite from Unity's 1×1 white texture and caches it, so later calls get the same object, while
 * an unlisted name gives null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图集：按名字取Sprite。
/// </summary>
public class WAtlas : MonoBehaviour
{
    public string[] spriteNames;

    private Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();

    public Sprite GetSpriteByName(string spriteName)
    {
        Sprite sprite;
        if (!_sprites.TryGetValue(spriteName, out sprite) && Array.IndexOf(spriteNames, spriteName) >= 0)
        {
            sprite = Sprite.Create(Texture2D.whiteTexture, new Rect(0, 0, 1, 1), Vector2.zero);
            sprite.name = spriteName;
            _sprites.Add(spriteName, sprite);
        }
        return sprite;
    }
}
