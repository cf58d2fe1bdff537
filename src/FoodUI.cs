/*
 * Drags a food or medicine item using a separate image, _rectTransform. On press, that image
 * copies this item's size and sprite and jumps to the pointer. While dragging it follows the
 * pointer and grows to three times its size when the mouse is inside rect. On release it is
 * hidden, and if the last drag ended inside rect, a message for pT is logged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class FoodUI : DragBaseUI
{
    private Image _image;
    public RectTransform _rectTransform, rect;
    private Vector3 globalMousePos;
    private bool isUI;
    public propType pT;
    private void Awake()
    {
        // _rectTransform is a public field read in Awake, so it must be assigned before this
        // object wakes.
        _image = _rectTransform.GetComponent<Image>();
    }

    public override void OnPointerDown(PointerEventData eventData)
    {  
        base.OnPointerDown(eventData);
        // Reset on every press, so a press with no drag never counts as a drop on rect.
        isUI = false;
        _rectTransform.sizeDelta = GetComponent<RectTransform>().sizeDelta;   
        _rectTransform.localScale = Vector2.one;     
        _image.sprite = GetComponent<Image>().sprite;    
        // Maps the pointer onto the plane of the dragged image. If that fails, the image stays
        // where it was.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_rectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            _rectTransform.position = globalMousePos;
        }

    }
    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);     
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_rectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {

            _rectTransform.position = globalMousePos;
        }
        // Called without a camera, this check treats rect as an overlay canvas in screen space.
        isUI = RectTransformUtility.RectangleContainsScreenPoint(rect, Input.mousePosition);
        if (isUI)
        {

            _rectTransform.localScale = Vector2.one*3;

            
        }
        else
        {
            _rectTransform.localScale = Vector2.one;

        }
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        // Zero scale hides the dragged image whether or not it was dropped inside rect.
        _rectTransform.localScale = Vector2.zero;
        if (isUI)
        {
            switch (pT)
            {
                case propType.Food:
                    print("到了主角范围,并且食物-1");
                    break;
                case propType.Medicine:
                    print("到了主角范围,并且药品-1");
                    break;
                default:
                    break;
            }
        }
    }
}
