/*
 * Debug text that shows, each frame, the role's IdlePath followed by the player's PlayerControl sa
 * object, its nameS and its frame count. It also forces its own layout to rebuild at start and
 * whenever A is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    private Manager m;
    Vector2 p;
    bool isdown;
    bool isup;
    float lastPosY;
    bool isMax;

    Text t;
    private void Awake()
    {
        m = Manager.Instance;
        t = GetComponent<Text>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Rebuilds now rather than waiting for the end-of-frame layout pass.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);
    }

    // Update is called once per frame
    void Update()
    {
        t.text = m.Role.IdlePath + m.player.GetComponent<PlayerControl>().sa + m.player.GetComponent<PlayerControl>().sa.nameS + m.player.GetComponent<PlayerControl>().sa.Frames.Length;

        if (Input.GetKeyDown(KeyCode.A))
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);



            print("??/");
        }
    }
}
