/*
 * Shows the player's level and experience, restores both from PlayerPrefs when it starts, and then
 * grants at most one pending level-up or offers a daily or ten-game bonus. Start reads the saved
 * values, gets the next threshold from GeneratorExp and picks at most one dialog. That dialog
 * opens a tenth of a second later through Invoke, after Start has returned. The level and
 * experience live in public static fields, and Change adds to exp and saves it at once. OnClick
 * reports the experience still missing in a toast, and disableToast throttles it.
 */
using System;
using UnityEngine;

public class PanelExperience : MonoBehaviour {
    public tk2dTextMesh        text;        
    public tk2dTextMesh        textLevel;
    public tk2dSlicedSprite    progressor;  
    public DialogLevelUp       levelUpDialog;
    public DialogBonus         bonusDialog;
    public float               progressMax = 185;
    public static int          player_level;
    public static int          exp;          // Текущий опыт
    public static int          prev_exp;    
    public static int          next_exp;    
    /// <summary>
    /// Set while a toast is showing, so repeated clicks within Toast.DURATION do not stack toasts;
    /// EnabledToast clears it.
    /// </summary>
    private bool               disableToast = false;

    public DialogCollections   dialogCollections;

    private void Start() {
        player_level    = PlayerPrefs.GetInt("player_level", 1);
        exp             = PlayerPrefs.GetInt("current_exp", 0);

        textLevel.text = string.Empty + player_level;
        textLevel.Commit();
        
        // Shrinks the level label for long numbers: 100 to 999 draw at 0.75, 1000 and up at 0.5.
        if (player_level > 999) {
            textLevel.scale = new Vector3(0.5f, 0.5f, 1);
        } else if (player_level > 99) {
            textLevel.scale = new Vector3(0.75f, 0.75f, 1);
        } else {
            textLevel.scale = new Vector3(1, 1, 1);
        }

        next_exp = GeneratorExp.GetNextExpCount(player_level);

        // A negative saved value is clamped to zero and written back.
        if (exp < 0) {
            exp = 0;
            PlayerPrefs.SetInt("current_exp", exp);
        }

        if (exp >= next_exp && levelUpDialog != null) {                                         // Если достигли нового уровня, показываем диалог.
            // Subtracts one level's worth; if the remainder still reaches the new level's
            // threshold, it is dropped to zero, so only one level is gained per start.
            Change(-next_exp);
            if (exp >= GeneratorExp.GetNextExpCount(player_level + 1)) {
                exp = 0;
                PlayerPrefs.SetInt("current_exp", exp);
            }

            player_level ++;
            PlayerPrefs.SetInt("player_level", player_level);

            // Local copy of the threshold just crossed, shadowing the static prev_exp; it is
            // handed to the level-up dialog.
            int prev_exp = next_exp;
            next_exp = GeneratorExp.GetNextExpCount(player_level);
            
            // After the increment, player_level - 1 is the level just left.
            levelUpDialog.Prepare(player_level, prev_exp, GeneratorExp.GetEnergyCount(player_level - 1));
            Invoke("ShowLevelUp", 0.1f);
        } else {                                                                                // Или бонус.
            int last_played_day = PlayerPrefs.GetInt("last_played_day", DateTime.Now.DayOfYear);    // Если устанавливают время без указания игры, то
                                                                                                    // бонусов не дает.

            if (last_played_day != DateTime.Now.DayOfYear) {                                // Бонус первый на дню.
                // Storing today's day number before the bonus means a second start on the same day
                // falls through to the ten-games check.
                PlayerPrefs.SetInt("last_played_day", DateTime.Now.DayOfYear);
                Invoke("ShowBonus", 0.1f);
            } else {
                int games_played = PlayerPrefs.GetInt("GAMES_PLAYED", 0);                   // Прошло 10 игр - это безусловно бонус.
                if (games_played >= 10) {
                    // The counter is reset before the dialog, so ten more games are needed for the
                    // next one.
                    PlayerPrefs.SetInt("GAMES_PLAYED", 0);
                    Invoke("ShowBonus10Times", 0.1f);
                }
            }
        }


        // Label reads exp over threshold, e.g. "40/150".
        text.text       = string.Empty + exp + "/" + next_exp;
        text.Commit();

        float needed = next_exp;
        float xp      = exp;
        // When the values don't form a fraction from 0 to 1, the bar falls back to half full: 185
        // * 50 / 100 = 92.5. This includes exp above the threshold, which stays so when no
        // level-up dialog is assigned.
        if (needed < 0 || xp < 0 || xp > needed) {
            needed = 100;
            xp = 50;
        }
        // Width scales progressMax by the fraction, e.g. 60 of 120 exp gives 92.5; height stays
        // 48.
        Vector2 dim   = new Vector2(progressMax * xp / needed, 48);
        progressor.dimensions = dim;
    }
    
    public void OnClick() {
        SoundManager.PlayClick();
        
        if (!disableToast) {
            int needExpForNextLevel = next_exp - exp;

            // E.g. exp 30 with next_exp 100 shows 70 between the two texts.
            Toast.Show(this.gameObject, Texts.Get(Texts.EXP_1) + needExpForNextLevel + Texts.Get(Texts.EXP_2), new Vector3(55, -140, -1));
            disableToast = true;
            Invoke("EnabledToast", Toast.DURATION);
        }
    }

    public void EnabledToast() {
        disableToast = false;
    }

    /// <summary>
    /// The level label is rewritten here because Start drew it before incrementing player_level, so
    /// the new number appears only when the dialog opens.
    /// </summary>
    public void ShowLevelUp() {
        SoundManager.PlayBonus();
        
        levelUpDialog.Show();
        textLevel.text = string.Empty + player_level;
        textLevel.Commit();
    }

    /// <summary>
    /// Random.Next excludes its upper bound, so index is 1 to 7.
    /// </summary>
    public void ShowBonus() {
        System.Random rnd = new System.Random();
        int index = rnd.Next(1, 7 + 1);
        
        if (index >= 1 && index <= 7) {
            SoundManager.PlayBonus();
            bonusDialog.Prepare(index, 1);
            bonusDialog.Show();
        }
    }

    /// <summary>
    /// Same as ShowBonus except that it passes 2 instead of 1 as the second argument to Prepare.
    /// </summary>
    public void ShowBonus10Times() {
        System.Random rnd = new System.Random();
        int index = rnd.Next(1, 7 + 1);

        if (index >= 1 && index <= 7) {
            SoundManager.PlayBonus();
            bonusDialog.Prepare(index, 2);
            bonusDialog.Show();
        }
    }

    /// <summary>
    /// Value may be negative; the total is saved at once, but no label is redrawn here.
    /// </summary>
    public static void Change(int value) {
        exp         += value;
        PlayerPrefs.SetInt("current_exp", exp);
    }
}
