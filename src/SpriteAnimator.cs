using UnityEngine;

/// <summary>
/// Plays Frames on the SpriteRenderer beside it, looping at fps; nameS is the name of the sprite
/// shown. No frames, or a missing sprite, show nothing.
/// </summary>
public class SpriteAnimator : MonoBehaviour
{
    public Sprite[] Frames;
    public float fps = 10;
    public string nameS;
    SpriteRenderer sr;
    float time;

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        if (Frames == null || Frames.Length == 0)
        {
            return;
        }
        time += Time.deltaTime;
        sr.sprite = Frames[(int)(time * fps) % Frames.Length];
        nameS = sr.sprite == null ? null : sr.sprite.name;
    }
}
