/*
 * Forwards Unity UI pointer clicks on its GameObject to onClick, passing that GameObject; Get
 * reuses a listener already on the object, so assigning onClick replaces any handler set before.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 点击监听。
/// </summary>
public class WEventTriggerListener : MonoBehaviour, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static WEventTriggerListener Get(GameObject go)
    {
        WEventTriggerListener listener = go.GetComponent<WEventTriggerListener>();
        if (listener == null)
            listener = go.AddComponent<WEventTriggerListener>();
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject);
    }
}
