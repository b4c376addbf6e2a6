/*
 * Fades a pop-up's background sprite and text in together over a quarter second on Start, and out
 * together in Hide. Kill schedules Hide half a second before destruction, so the 0.25 s fade ends
 * before the object is removed.
 */
using UnityEngine;

public class ToastSprite : MonoBehaviour {
    public tk2dTextMesh textSprite;
    public tk2dSprite   sprite;

    private void Start () {
        TweenAlpha t        = TweenAlpha.Create(sprite.gameObject);
        t.fromAlpha         = 0;
        t.toAlpha           = 1;
        t.duration          = 0.25f;
        t.Play();
        
        TweenAlphaText tt   = TweenAlphaText.Create(textSprite.gameObject);
        tt.fromAlpha        = 0;
        tt.toAlpha          = 1;
        tt.duration         = 0.25f;
        tt.Play();
    }

    public void Hide () {
        TweenAlpha t        = TweenAlpha.Create(sprite.gameObject);
        t.fromAlpha         = 1;
        t.toAlpha           = 0;
        t.duration          = 0.25f;
        t.Play();
        
        TweenAlphaText tt   = TweenAlphaText.Create(textSprite.gameObject);
        tt.fromAlpha        = 1;
        tt.toAlpha          = 0;
        tt.duration         = 0.25f;
        tt.Play();
    }

    public void Kill(float time) {
        // For time 3, Hide runs at 2.5 s and the object is destroyed at 3 s.
        Invoke("Hide", time - 0.5f);
        Destroy(gameObject, time);
    }
}
