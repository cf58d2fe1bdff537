/*
 * Short message popup. show sets the text, and Close makes the panel close half a second later
 * through its own GameTimer, which Update moves on by the frame time. A Message set before OnStart
 * becomes the first text shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageUI : UIBase
{
    GameTimer gameTimer;
    Text t;
    public string Message = string.Empty;

    private void Update()
    {
        // gameTimer is created in OnAwake, and callbacks fire from here once their time is up.
        gameTimer.update(Time.deltaTime);
    }
    protected override void OnAwake()
    {
        base.OnAwake();
        t = bind.GetUI<Text>(0);
        gameTimer = new GameTimer();
    }
    protected override void OnStart()
    {
        base.OnStart();
        t.text = Message;
    }
    public void show(string message)
    {      
        t.text = message;  
    }
    private static CallBack0.EventHandler bk;
    public void Close()
    {
        gameTimer.register(0.5f, new CallBack0(delegate
        {
            Manager.Instance.CloseUI("MessageUI");

        }));
    }
}
