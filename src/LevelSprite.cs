/*
 * Level-select tile that shows a level's name, an icon and a corner badge for its quest, or a
 * locked look with a shadow. The unlock flag is kept in PlayerPrefs under "level_no_" plus the
 * level number. Awake reads that flag, and SetQuest then draws the tile. OnClick passes the tile
 * to the controller set by Init(controller), using the locked or unlocked callback.
 */
using System;
using UnityEngine;

public class LevelSprite : MonoBehaviour
{
    /// <summary>
    /// Mode used when there is no quest; it makes the badge load the sprite "mode6".
    /// </summary>
    public const int MODE_NONE = 6;
    public int levelNo;
    public int mode = MODE_NONE;
    public GameObject shadow;
    public GameObject cornerLeft;
    public GameObject cornerRight;
    public tk2dSprite modeLeftSprite;
    public tk2dSprite modeRightSprite;
    public tk2dSprite levelIconSprite;
    public tk2dTextMesh levelNameTextSprite;
    public GameObject arrow;
    GameController controller;

    Scaler scaler = new Scaler();

    public Quest quest;
    public int side;
    bool unlocked;

    Rect rect;

    void Awake()
    {
        unlocked = PlayerPrefs.GetInt("level_no_" + levelNo, 0) == 1;
        // The hit rect is built once from the position at Awake, so moving the tile later leaves
        // it behind; at local (500, 200) it spans x 357 to 643 and y 106 to 295.
        rect = new Rect(transform.localPosition.x - 143, transform.localPosition.y - 94, 286, 189);
        
        if (levelNo == 1)
            unlocked = true;
        // Starts with no quest, which picks a random corner and the no-quest mode.
        SetQuest(null);
    }

    public void OnTouchDown()
    {
        scaler.Set(transform.localScale);
        transform.localScale = new Vector3(scaler.x - 0.05f, scaler.y - 0.05f, 1f);
    }

    public bool Contains(Vector2 position)
    {
        return rect.Contains(position);
    }

    public void OnTouchUp()
    {
        transform.localScale = new Vector3(scaler.x, scaler.y, 1f);
    }

    void RNDSide()
    {
        // Range(0, 1000) yields 0 to 999, so 499 values (501 to 999) give side 1 and the other 501
        // give side 2.
        side = UnityEngine.Random.Range(0, 1000) > 500 ? 1 : 2;
        mode = MODE_NONE;
    }

    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Tiles without an arrow skip setting the name and icon.
        if (arrow != null)
        {
            DeActivate();

            levelNameTextSprite.text = Texts.Get(Texts.LevelName[levelNo]);
            levelNameTextSprite.Commit();

            // Icon sprites are named by the bare level number, e.g. "3" for level 3.
            levelIconSprite.SetSprite("" + levelNo);
        }
    }

    public void Init(GameController controller)
    {
        this.controller = controller;
    }

    /// <summary>
    /// Copies level number, quest, side and mode from the given tile but not its unlock state, so
    /// the badge is drawn even for a locked level; a side other than 1 or 2 leaves both corners as
    /// they were.
    /// </summary>
    public void PrepareForDialog(LevelSprite level)
    {
        levelIconSprite.SetSprite("" + level.levelNo);

        quest = level.quest;
        if (quest != null)
        {
            side = quest.side;
            mode = quest.mode;
        }
        else
        {
            side = level.side;
            mode = MODE_NONE;
        }

        if (side == 1)
        {
            if(mode == 5)
            {
                // Here the mode 5 sprite name carries the GL_VERSION value as a suffix, e.g.
                // "mode5_1" when it is 1.
                modeLeftSprite.SetSprite("mode5_" + Constants.GL_VERSION);
            }
            else
            {
                modeLeftSprite.SetSprite("mode" + mode);
            }
            modeLeftSprite.scale = new Vector3(1, 1, 1);
            cornerLeft.SetActive(true);
            cornerRight.SetActive(false);
        }
        else if (side == 2)
        {
            if (mode == 5)
            {
                modeRightSprite.SetSprite("mode5_" + Constants.GL_VERSION);
            }
            else
            {
                modeRightSprite.SetSprite("mode" + mode);
            }
            
            // On the right corner, modes 1, 2 and 5 are mirrored by a negative x scale.
            if (mode == 1 || mode == 2 || mode == 5)
                modeRightSprite.scale = new Vector3(-1, 1, 1);
            else
                modeRightSprite.scale = new Vector3(1, 1, 1);
            cornerRight.SetActive(true);
            cornerLeft.SetActive(false);
        }
    }

    public void SetQuest(Quest quest)
    {
        this.quest = quest;
        if (quest != null)
        {
            side = quest.side;
            mode = quest.mode;
        }
        else
        {
            RNDSide();
        }

        // Unlocked tiles show exactly one corner for side 1 or 2, hide the shadow and show the
        // name; locked tiles do the reverse.
        if (unlocked)
        {
            if (side == 1)
            {
                if(mode == 5 && Constants.GL_VERSION > 1)
                {
                    modeLeftSprite.SetSprite("mode5_2");
                }
                else
                {
                    modeLeftSprite.SetSprite("mode" + mode);
                }
                
                modeLeftSprite.scale = new Vector3(1, 1, 1);
                cornerLeft.SetActive(true);
                cornerRight.SetActive(false);
            }
            else if (side == 2)
            {
                if (mode == 5 && Constants.GL_VERSION > 1)
                {
                    modeRightSprite.SetSprite("mode5_2");
                }
                else
                {
                    modeRightSprite.SetSprite("mode" + mode);
                }
                
                if (mode == 1 || mode == 2 || mode == 5)
                    modeRightSprite.scale = new Vector3(-1, 1, 1);
                else
                    modeRightSprite.scale = new Vector3(1, 1, 1);
                cornerRight.SetActive(true);
                cornerLeft.SetActive(false);
            }

            if (shadow != null)
                shadow.SetActive(false);
            if(levelNameTextSprite != null)
                levelNameTextSprite.gameObject.SetActive(true);
        }
        else
        {
            cornerLeft.SetActive(false);
            cornerRight.SetActive(false);
            if (shadow != null)
                shadow.SetActive(true);
            if (levelNameTextSprite != null)
                levelNameTextSprite.gameObject.SetActive(false);
        }
    }

    public void Activate()
    {
        arrow.SetActive(true);
    }

    public void DeActivate()
    {
        if(arrow != null)
            arrow.SetActive(false);
    }

    public void OnClick()
    {
        // Clicks before Init(controller) are ignored.
        if (controller == null)
            return;
        
        if (unlocked)
            controller.OnLevelClick(this);
        else
            controller.OnLockedLevelClick(this);
    }

    public void Unlock()
    {
        unlocked = true;
        // Saving the flag means later Awake calls read the level as unlocked.
        PlayerPrefs.SetInt("level_no_" + levelNo, 1);
        Init();

        // Redraws the tile as unlocked, with no quest and a fresh random corner.
        SetQuest(null);
    }
}
