/*
 * Holds const event-name strings for task-window statistics, of the kind StatisticalWindowEvent
 * passes on as its type; like TaskEnterType, it holds constants only.
 */
using UnityEngine;

public class TaskWindowEventType
{

	public const string UN_KONW = "unKnow";

	public const string PRE_SHOW_WINDOW = "Pre_ShowWindow";          //(预量)用户未点击Offer按钮或道具墙按钮，弹出任务框的次数【无任务弹窗的次数】

	public const string PRE_CLICK_VIDEO = "Pre_ClickVideo";         //(预量)用户点击视频按钮

	public const string PRE_CLICK_OFFER = "Pre_ClickOffer";         //(预量)用户点击任务按钮

	public const string PRE_CLICK_CLOSE = "Pre_ClickClose";         //(预量)用户点击关闭按钮

	public const string PRE_SHOW_WINDOW_NO_TASK = "Pre_ShowWindow_NoTask";          //【弃用】(预量)用户未点击Offer按钮或道具墙按钮，弹出任务框的次数,最后统计出来数比PRE_SHOW_WINDOW 多

}
