/*
 * Lists the kinds of UI assets with explicit values 0 to 5, and in FenvaNix the atlas categories.
 */
using UnityEngine;

public enum UIAssetType
{
    Panel = 0,
    UIFont = 1,
    Component = 2,
    Atlas = 3,
    UIEffect = 4,
    Texture = 5,
}

namespace FenvaNix {
    public enum EAtlasType
    {
        book,           //chinabook
        help,           //教学面
        pan,            //评级面
        scroller,       //scroller
        sprite2dui,     //动画ui
        word,
    }
}
