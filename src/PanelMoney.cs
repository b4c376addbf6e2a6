/*
 * Keeps the coin balance in a static field saved under current_money and shows it in a text mesh
 * with thousands separators. The live instance registers itself in Awake and clears itself in
 * OnDestroy, so the static Change and ChangeAnimated redraw only when one exists. Change applies a
 * sum at once. ChangeAnimated saves the new total at once, but UpdateCounter moves the shown money
 * toward moneyTo every tenth of a second until they meet.
 */
using UnityEngine;

public class PanelMoney : MonoBehaviour
{
    public static int          money = 0;
    public tk2dTextMesh        text;        
    public GameObject          animePrefab;  
    public static int          moneyTo;

    private static PanelMoney instance;

    /// <summary>
    /// Walks the digits from the right and puts a comma before every fourth, so 1234567 becomes
    /// 1,234,567 and 0 stays 0.
    /// </summary>
    public static string Format(int value) {
        // Форматируем деньги, чтобы 10000 было 10,000
        string digits = string.Empty + value;
        string result = string.Empty;
        int groupDigits = 0;
        for (int i = digits.Length - 1; i >= 0; i--) {
            if (groupDigits == 3) {
                result = "," + result;
                groupDigits = 0;
            }
            result = digits.Substring(i, 1) + result;
            groupDigits++;
        }

        return result;
    }

    private void Awake() {
        instance = this;
    }

    private void Start() {
        // Defaults to 100 when nothing is saved; moneyTo starts equal, so no count is pending.
        money = PlayerPrefs.GetInt("current_money", 100);
        moneyTo = money;
        
        Refresh(false);
    }

    public void Refresh(bool animated) {
        if (text != null) {
            text.text       = Format(money);
            text.Commit();
            // Past 8 digits the label draws at 0.9, past 9 digits at 0.8.
            if (money > 99999999) {
                text.scale = new Vector3(0.8f, 0.8f, 1);
            } else if (money > 9999999) {
                text.scale = new Vector3(0.9f, 0.9f, 1);
            } else {
                text.scale = new Vector3(1, 1, 1);
            }

            // The animation prefab becomes a child in front at z -10.
            if (animated && animePrefab != null) {
                GameObject anime = (GameObject) Instantiate(animePrefab);
                anime.transform.parent = this.gameObject.transform;
                anime.transform.localPosition = new Vector3(0, 0, -10);
                SoundManager.PlayFairyFinish();
            }
        }
    }

    private void OnDestroy() {
        instance = null;
    }

    public static void Change(int value) {
        // Reloads the stored value first, so an animated count still in progress is discarded in
        // favour of the saved total, and its target with it.
        money        = PlayerPrefs.GetInt("current_money", 100);
        money       += value;
        moneyTo      = money;
        PlayerPrefs.SetInt("current_money", money);
        
        if (instance != null) {
            // Only gains play the animation and sound.
            instance.Refresh(value > 0);
        }
        
    }
    
    /// <summary>
    /// The target is saved at once, so the stored total is final even while the shown value is
    /// still counting; with no instance the shown value jumps straight there.
    /// </summary>
    public static void ChangeAnimated(int value) {
        int stored   = PlayerPrefs.GetInt("current_money", 100);
        moneyTo      = stored + value;
        PlayerPrefs.SetInt("current_money", moneyTo);

        if (instance != null) {
            instance.InvokeRepeating("UpdateCounter", 0.1f, 0.1f);
            instance.AnimeUpdate();
        } else {
            money = moneyTo;
        }
    }

    public void UpdateCounter() {
        if (moneyTo != money) {                     /// Еще не достигли финишной прямой    
            // Step is the largest of 10000, 1000, 100 or 10 that is below the gap, or else 1, so
            // it never overshoots. A gap of 2500 takes two steps of 1000, four of 100, nine of 10,
            // then ten of 1.
            int steps = Mathf.Abs(moneyTo - money);

            int change = 0;
            if (steps > 10000) {
                change = 10000;
            } else if (steps > 1000) {
                change = 1000;
            } else if (steps > 100) {
                change = 100;
            } else if (steps > 10) {
                change = 10;
            } else {
                change = 1;
            }

            if (moneyTo > money) {
                money += change;
            } else {
                money -= change;
            }

            Refresh(false);
        } else {
            CancelInvoke("UpdateCounter");
        }
    }
    
    /// <summary>
    /// Plays the same animation and sound as Refresh(true) without touching the label.
    /// </summary>
    public void AnimeUpdate() {
        if (animePrefab != null) {
            GameObject anime = (GameObject) Instantiate(animePrefab);
            anime.transform.parent = this.gameObject.transform;
            anime.transform.localPosition = new Vector3(0, 0, -10);
            SoundManager.PlayFairyFinish();
        }
    }
}
