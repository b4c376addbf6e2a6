/*
 * Spawns short text pop-ups through the instance registered in Awake; until one has run, the
 * static Show does nothing. Awake also copies destructTime into the static DURATION, which callers
 * read to know how long a pop-up lives.
 */
using UnityEngine;

public class Toast : MonoBehaviour {
    public GameObject prefab;      /// Префаб всплывашки.
    public static float DURATION;  /// Длительность жизни всплывашки.

    public static Toast instance = null;
    
    public float      destructTime = 3;

    private void Awake() {
        instance = this;
        DURATION = destructTime;
    }

    public static void Show(GameObject parent, string text, Vector3 position) {
        if (instance != null) {
            instance.Show_(parent, text, position);
        }
    }

    private void Show_(GameObject parent, string text, Vector3 position) {
        GameObject notice   = (GameObject) Instantiate(prefab);
        notice.transform.parent             = parent.transform;
        notice.transform.localPosition      = position;

        // Parenting only places it relative to parent; detaching keeps that world position, so the
        // pop-up stays put if the parent moves or is destroyed.
        notice.transform.parent             = null;
        
        ToastSprite ts      = notice.GetComponent<ToastSprite>();
        
        ts.textSprite.text  = text;
        ts.textSprite.Commit();

        // A destructTime of zero or less leaves the pop-up on screen.
        if (destructTime > 0) {
            ts.Kill(destructTime);
        }
    }
}
