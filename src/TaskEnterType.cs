/*
 * Groups fixed string values of the kind ShowTaskOffer takes as enterType. Each is a const, so its
 * value is copied into every use at compile time, and the class holds nothing else.
 */
using UnityEngine;

public class TaskEnterType
{
    public const string UN_KNOW = "un_know";
    public const string OFFER = "offer";
    public const string MORE = "more";
    public const string ONE_TASK = "oneTask";
    public const string SDK_ICON = "skd_icon";

    public const string GAME_OVER = "gameover";
    public const string GAME_START = "gamestart";

    public const string SHOP = "shop";

    public const string SDK_NATIVE  = "sdk_native";
    public const string SDK_BANNER  = "sdk_banner";
    public const string SDK_INTERSTITIAL = "sdk_interstitial";

    public const string OFFER_ON_MORE  = "offer_on_more";
    public const string OFFER_ON_GAME_OVER  = "offer_on_gameover";
    public const string OFFER_ON_GAME_START  = "offer_on_gamestart";
    public const string OFFER_ON_SHOP  = "offer_on_shop";
}
