using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Raises click with the object and the pointer event when the object is clicked.
/// </summary>
public class TriggerEvent : MonoBehaviour, IPointerClickHandler
{
    public Action<GameObject, PointerEventData> click;

    /// <summary>The object's TriggerEvent, added when it has none.</summary>
    public static TriggerEvent Get(GameObject go)
    {
        TriggerEvent trigger = go.GetComponent<TriggerEvent>();
        if (trigger == null)
        {
            trigger = go.AddComponent<TriggerEvent>();
        }
        return trigger;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (click != null)
        {
            click(gameObject, eventData);
        }
    }
}
