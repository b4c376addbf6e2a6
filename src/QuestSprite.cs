/*
 * Displays one quest card, with its picture, prize and a countdown bar, in one of two side panels,
 * and moves it in, up and out with TweenPosition. Init must run first: it binds the controller and
 * quest, loads the art, places the card and starts UpdateTime. UpdateTime lowers the quest's time
 * by 0.1 every tenth of a second while no dialog is visible. Below 40 the quest becomes accepted
 * and its arrow fades. Clicks go to the controller; Kill slides the card out and destroys it a
 * second later.
 */
using UnityEngine;

public class QuestSprite : MonoBehaviour {
    public tk2dSprite spriteObject;
    public tk2dSprite spriteObjectShadow;
    public tk2dSprite spriteObjectExample;
    public tk2dTextMesh textPrize;
    public Progressor  progressor;
    private GameController controller;
    public Quest       quest;
    public GameObject arrowLeft;
    public GameObject arrowRight;
    
    public Quest GetQuest() {
        return quest;
    }

    public void Init(GameController controller, Quest quest, Transform parent, bool animated) {
        this.controller     = controller;
        this.quest          = quest;

        if (quest.isMinigame) {
            // Minigame quests use a sprite named by level minus 100, e.g. level 103 shows sprite
            // "3".
            spriteObject.SetSprite(string.Empty + (quest.level - 100));
        } else {
            var level = quest.level;
            var subject = quest.subject;

            // All three sprites load the same image from Level_<level>/Original/<subject>.
            Utils.Load(spriteObject, "Level_" + level + "/Original/" + subject);
            Utils.Load(spriteObjectShadow, "Level_" + level + "/Original/" + subject);
            Utils.Load(spriteObjectExample, "Level_" + level + "/Original/" + subject);

            Bounds trimmed = spriteObject.GetUntrimmedBounds();
            // Fits the art inside 50 by 50 without enlarging: 200 by 100 scales to 0.25, 40 by 30
            // stays at 1.
            float scale = Mathf.Min(
                Mathf.Min(50 / trimmed.size.x, 50 / trimmed.size.y),
                1);
            spriteObject.scale = new Vector3(scale, scale, scale);
            spriteObjectShadow.scale = new Vector3(scale, scale, scale);
            spriteObjectExample.scale = new Vector3(scale, scale, scale);
        }
        
        transform.parent        = parent;

        // Panel 2 sits at x 11, any other panel at -11.
        float gap = -11;
        if (quest.panel == 2) {
            gap = 11;
        }

        if (animated) {
            // Animated cards start far below at y -625 and ease up to their slot in 0.4 s.
            transform.localPosition = new Vector3(gap, -625, -10);

            TweenPosition tp = gameObject.GetComponent<TweenPosition>();
            if (tp == null) {
                tp                  = gameObject.AddComponent<TweenPosition>();
            }
            tp.Reset();
            tp.duration         = 0.4f;
            tp.method           = UITweener.Method.EaseIn;
            tp.from             = transform.localPosition;
            // Slot y is 360 minus 210 per quest the controller counts in this panel, e.g. a count
            // of 1 gives 150.
            tp.to               = new Vector3(gap, (360  - controller.GetQuestsCount(quest.panel) * 210), -10);
            tp.Play(true);
        } else {
            transform.localPosition = new Vector3(gap, (360  - controller.GetQuestsCount(quest.panel) * 210), -10);
        }
        
        // The example sprite is hidden while the main and shadow sprites show.
        spriteObject.gameObject.SetActive(true);
        if (spriteObjectShadow != null) {
            spriteObjectShadow.gameObject.SetActive(true);
        }
        if (spriteObjectExample != null) {
            spriteObjectExample.gameObject.SetActive(false);
        }
        
        // Minigames keep whatever prize text the label already had.
        if (!quest.isMinigame) {
            textPrize.text      = "$" + quest.money;
        }
        textPrize.Commit();

        // An unaccepted quest keeps only the arrow on its own side: left on panel 1, right
        // otherwise.
        if (quest.accepted) {
            arrowLeft.SetActive(false);
            arrowRight.SetActive(false);
        } else {
            if (quest.panel == 1) {
                arrowRight.SetActive(false);
            } else {
                arrowLeft.SetActive(false);
            }
        }

        // Kill cancels this repeat.
        InvokeRepeating("UpdateTime", 0, 0.1f);
    }

    public void Accept() {
        arrowLeft.SetActive(false);
        arrowRight.SetActive(false);
    }

    /// <summary>
    /// Moves the card to slot index with tighter spacing than Init: x is 5 or -5, and y is 325
    /// minus 200 per index, e.g. index 2 gives 75.
    /// </summary>
    public void Refresh(int index) {
        TweenPosition tp        = gameObject.GetComponent<TweenPosition>();
        if (tp == null) {
            tp                  = gameObject.AddComponent<TweenPosition>();
        }
        tp.Reset();
        tp.duration         = 0.4f;
        tp.method           = UITweener.Method.EaseIn;
        tp.from             = transform.localPosition;
        tp.to               = new Vector3((quest.panel == 1 ? -5 : 5), (325  - index * 200), -10);
        tp.Play(true);
    }

    private void UpdateTime() {
        if (controller.IsDialogVisible()) {         /// Диалоги — пауза.
            return;
        }

        if (!quest.accepted) {
            // On acceptance the arrow on the card's own side fades out over one second, and Accept
            // hides both arrows two seconds later.
            if (quest.time < 40) {
                quest.accepted  = true;
                
                TweenAlpha tw;
                if (quest.panel == 1) {
                    tw = TweenAlpha.Create(arrowLeft.gameObject);
                } else {
                    tw = TweenAlpha.Create(arrowRight.gameObject);
                }
                tw.fromAlpha = 1;
                tw.toAlpha   = 0;
                tw.duration  = 1;
                tw.Play();
                
                Invoke("Accept", 2);
            }
        }
        
        // Time drops in 0.1 steps until it is no longer positive, then the repeat stops. Float
        // rounding can leave it just below zero, and then the bar is not updated.
        if (quest.time > 0) {
            quest.time          -= 0.1f;
        } else {
            CancelInvoke("UpdateTime");
        }

        if (quest.time >= 0) {
            // The bar measures the remaining time against Quest.TIME.
            progressor.SetProgress(quest.time, Quest.TIME);
        }
    }

    public bool Contains(Quest q) {
        return quest == q;
    }

    public void OnClick() {
        controller.OnQuestClick(quest);
    }

    /// <summary>
    /// Slides the card 500 units outward, left on panel 1 and right otherwise, and destroys it
    /// after one second, long enough for the 0.4 s tween.
    /// </summary>
    public void Kill() {
        CancelInvoke("UpdateTime");
        TweenPosition tp        = gameObject.GetComponent<TweenPosition>();
        if (tp == null) {
            tp                  = gameObject.AddComponent<TweenPosition>();
        }
        tp.Reset();
        tp.duration         = 0.4f;
        tp.method           = UITweener.Method.EaseIn;
        tp.from             = transform.localPosition;
        Vector3 to          = transform.localPosition;
        if (quest.panel == 1) {
            to.x                -= 500;
        } else {
            to.x                += 500;
        }
        tp.to               = to;
        tp.Play(true);
            
        Destroy(gameObject, 1);
    }
}
