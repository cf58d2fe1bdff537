/*
 * Main screen panel type, with no members beyond those of UIBase.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class MainUI : UIBase
{

}
