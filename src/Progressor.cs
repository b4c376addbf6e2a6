/*
 * Sizes one or two bar sprites to a fraction of Max, either at once or by easing the width toward
 * a target each frame. SetProgress sets targetWidth. With delayMode on, Update moves the shared
 * dimens toward it; either way the same dimensions go to whichever sprites are assigned.
 */
using UnityEngine;

public class Progressor : MonoBehaviour {
    public tk2dTiledSprite progressor;
    public tk2dSlicedSprite progressor2;
    public int              Max;
    private Vector2         dimens;
    private float           targetWidth;
    private float           new_x;
    public bool             delayMode = true;

    /// <summary>
    /// Starting size comes from the sprites; if both are set, the second one's wins.
    /// </summary>
    private void Awake() {
        if (progressor != null) {
            dimens = progressor.dimensions;
        } 
        if (progressor2 != null) {
            dimens = progressor2.dimensions;
        } 
    }

    private void Update() {
        if (delayMode) {
            if (Mathf.Abs(dimens.x - targetWidth) > 1) {
                // Each frame closes a deltaTime * 2 share of the gap and stops once within 1 unit,
                // so the width may rest up to 1 short of the target.
                dimens.x    = Mathf.Lerp(dimens.x, targetWidth, Time.deltaTime * 2);
                if (progressor != null) {
                    progressor.dimensions = dimens;
                } 
                if (progressor2 != null) {
                    progressor2.dimensions = dimens;
                }
            }
        }
    }

    public void SetProgress(int count, int maxCount) {
        // Integer arithmetic: count 3 of 4 with Max 100 gives 75, while 1 of 3 gives 33, the
        // remainder dropped before conversion to float.
        targetWidth = (count * Max) / maxCount;

        if (!delayMode) {
            dimens.x = targetWidth;
            if (progressor != null) {
                progressor.dimensions = dimens;
            } 
            if (progressor2 != null) {
                progressor2.dimensions = dimens;
            }
        }
    }

    public void SetProgress(float count, float maxCount) {
        targetWidth = (count * Max) / maxCount;

        if (!delayMode) {
            dimens.x = targetWidth;
            if (progressor != null) {
                progressor.dimensions = dimens;
            } 
            if (progressor2 != null) {
                progressor2.dimensions = dimens;
            }
        }
    }
}
