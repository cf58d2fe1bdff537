using UnityEngine.UI;

/// <summary>
/// The bells (Manager.RingSum) on the home screen.
/// </summary>
public class TopUI : UIBase
{
    protected override void Refresh()
    {
        base.Refresh();
        refresh();
    }

    public void refresh()
    {
        bind.GetUI<Text>(0).text = Manager.Instance.RingSum.ToString();
    }
}
