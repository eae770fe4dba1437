using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Xml.Serialization;
using FenvaNix;

namespace FenvaNix
{
    /// <summary>
    /// 一些常用工具
    /// </summary>

    public static class MyTools
    {
    }
}
