using UnityEngine;

/// <summary>
/// Horizontal input from the UIJoystick beside it.
/// </summary>
public class MoveUI : MonoBehaviour
{
    public float H
    {
        get { return GetComponent<UIJoystick>().position.x; }
    }
}
