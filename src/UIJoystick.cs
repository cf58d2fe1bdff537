/*
 * Drag-driven joystick: each drag moves the target knob to the pointer, clamps its offset within
 * radius and exposes the scaled offset in position; ending a drag recenters the knob and zeroes
 * position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIJoystick : MonoBehaviour,IDragHandler,IEndDragHandler {
    //遥杆半径
    public float radius = 50;
    //需要操作的对象
    public Transform target;
    //遥杆中心的位置向量
    public Vector2 position;
    //遥杆的组件
    RectTransform thumb;

   void Start()
    {
        //遥杆
        thumb = target.GetComponent<RectTransform>();
    }

    #region IDraghandler接口
    public void OnDrag(PointerEventData data)
    {
        RectTransform rect = transform as RectTransform;
        Vector3 worldPos;
        //data.position 拖拽行为 ，鼠标坐标
        //从鼠标坐标转换到遥杆的父物体的世界坐标
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rect,data.position,data.pressEventCamera,out worldPos))
        {
            //世界坐标改变遥杆的父物体的位置
            //拖拽遥杆时，确定了遥杆的位置
            thumb.position = worldPos;
        }
        //遥杆的大小 magnitude
        float mag = target.localPosition.magnitude;
        // Keeps the knob inside the circle; position then becomes the offset divided by radius
        // times InverseLerp(radius, 2, 1), which is about 1.02 when radius is 50.
        if (mag >radius)
        {
            //ClampMagnitude 保证坐标向量的值不超过指定的值
            target.localPosition = Vector3.ClampMagnitude(target.localPosition, radius);
        }
        //转换数据
        position =  target.localPosition;
        //position返回遥杆与半径（背景）的比例值
        position = position / radius * Mathf.InverseLerp(radius, 2, 1);
    }
    #endregion

    #region IEndDraghandler接口
    /// <summary>
    /// 结束拖拽数据
    /// </summary>
    /// <param name="data"></param>
    public void OnEndDrag(PointerEventData data)
    {
        // Cleared before recentering so that anything reading position sees no input once the drag
        // ends.
        position = Vector2.zero;
        //遥杆重置到中心位置
        target.position = transform.position;

    }
    #endregion
    
}
