using UnityEngine;

/// <summary>
/// Base of the screens: bind is the object's UIBind. Awake calls OnAwake; Start calls OnStart, then
/// Refresh. Show activates the screen and refreshes it; Close deactivates it.
/// </summary>
public class UIBase : MonoBehaviour
{
    public UIBind bind;

    private void Awake()
    {
        bind = GetComponent<UIBind>();
        OnAwake();
    }

    private void Start()
    {
        OnStart();
        Refresh();
    }

    protected virtual void OnAwake() { }
    protected virtual void OnStart() { }
    protected virtual void Refresh() { }

    public void Show()
    {
        gameObject.SetActive(true);
        Refresh();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
