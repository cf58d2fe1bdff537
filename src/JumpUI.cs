/*
 * Press-and-hold control on a slider: the public isJump flag is true while the pointer is down and
 * false after release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class JumpUI : DragBaseUI
{
    Slider sli;
    public bool isJump, isDown;

    protected override void OnStart()
    {
        base.OnStart();
        sli = GetComponent<Slider>();
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        isJump = true;
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        isJump = false;
    }
}
