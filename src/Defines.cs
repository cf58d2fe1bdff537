/*
 * Shared string names for mouse down, move and up events, plus an item key.
 */
using UnityEngine;

public class Defines
{
    public static string OnMouseDownEvent = "OnMouseDownEvent";
    public static string OnMouseMoveEvent = "OnMouseMoveEvent";
    public static string OnMouseUpEvent = "OnMouseUpEvent";

    public static string Item = "item";
}
