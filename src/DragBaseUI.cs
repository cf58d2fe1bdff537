/*
 * Base for draggable panels. It implements Unity's drag and pointer interfaces with virtual
 * methods that are empty unless noted, for subclasses to override. A press brings the object to
 * the front, and the start of a drag records offset for the moves that follow.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragBaseUI: UIBase,IDragHandler,IBeginDragHandler,IEndDragHandler,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler,IPointerEnterHandler,IPointerExitHandler
{
    /// <summary>
    /// Anchored position minus the pointer in parent-local space. For example, a panel at (100,50)
    /// grabbed at (80,40) stores (20,10), and adding this to later pointer points keeps the grab
    /// spot under the pointer.
    /// </summary>
    protected Vector2 offset;
    public virtual void OnDrag(PointerEventData eventData)
    {

    }

    //鼠标拖拽开始
    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        // If the screen point cannot be mapped onto the parent's plane, offset keeps its earlier
        // value.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, eventData.position, eventData.pressEventCamera, out Vector2 mousePos))
        {
            offset = transform.GetComponent<RectTransform>().anchoredPosition - mousePos;
        }
    }
    
    public virtual void OnEndDrag(PointerEventData eventData)
    {

    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        // The last sibling is drawn after the others, so it shows on top.
        transform.SetAsLastSibling();
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
    
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        
    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {

    }
}
