/*
 * Fills one level card in a collection view with a title, thumbnail images and a button tinted by
 * progress. Prepare loads each image for the level, fits it to 200 by 200 and tints it by whether
 * the level is solved or the image's subject was found. Both flags come from PlayerPrefs. It then
 * colours the button green, cyan or red and moves the card to the given x. CopyY and SetY copy the
 * three row heights of a 3 by 3 grid between cards.
 */
using UnityEngine;

public class WidgetCollection: MonoBehaviour
{
    public tk2dSprite      button;
    public tk2dSprite[]    images;
    public tk2dTextMesh    title;
    private static Color colorEnabled   = new Color(1, 1, 1, 1);
    /// <summary>
    /// Dark tint at about 75% opacity for subjects not yet found.
    /// </summary>
    private static Color colorDisabled  = new Color(0, 0, 0, 190.0f / 255.0f);
    private static Color colorSolved    = new Color(0, 1, 0, 1);
    private static Color colorProcess   = new Color(0, 1, 1, 1);
    private static Color colorUnsolved  = new Color(1, 0, 0, 1);

    /// <summary>
    /// Takes the y of the first image in each row (indices 0, 3 and 6) as x, y and z of a Vector3.
    /// </summary>
    public Vector3 CopyY() {
        return new Vector3(images[0].transform.localPosition.y,
                           images[3].transform.localPosition.y,
                           images[6].transform.localPosition.y);
    }

    /// <summary>
    /// Applies the three heights to images 0 to 2, 3 to 5 and 6 to 8, leaving x and z as they were.
    /// </summary>
    public void SetY(Vector3 copyY) {
        for (int i = 0; i < 3; i ++) {
            Vector3 p                               = images[i].gameObject.transform.localPosition;
            p.y                                     = copyY[0];
            images[i].gameObject.transform.localPosition = p;
        }
        
        for (int i = 3; i < 6; i ++) {
            Vector3 p                               = images[i].gameObject.transform.localPosition;
            p.y                                     = copyY[1];
            images[i].gameObject.transform.localPosition = p;
        }
        
        for (int i = 6; i < 9; i ++) {
            Vector3 p                               = images[i].gameObject.transform.localPosition;
            p.y                                     = copyY[2];
            images[i].gameObject.transform.localPosition = p;
        }
    }
    
    public void Prepare(int levelNo, int offset) {
        title.text                  = Texts.Get(Texts.LevelName[levelNo]);
        title.Commit();
        
            /// Не выбранные изображения затемняем.
        bool solved                 = PlayerPrefs.GetInt("level_solved_" + levelNo, 0) == 1;
        // Provisional colour; the block after the loop sets the final one.
        button.color                = solved ? colorSolved : colorUnsolved;

        int foundCount              = 0;
        for (int i = 0; i < images.Length; i ++) {
            // The subject from GeneratorSubject chooses both the image path and the found flag's
            // key below.
            int subject             = GeneratorSubject.GetSubject(levelNo, i);

            Utils.Load(images[i], "Level_" + levelNo + "/Original/" + subject);
            images[i].scale         = new Vector3(1, 1, 1);
            
                                                    /// Размер и масштаб
            Bounds trimmed = images[i].GetUntrimmedBounds();
            // Fits inside 200 by 200 without enlarging: 400 by 250 gives 0.5.
            float scale = Mathf.Min(
                Mathf.Min(200 / trimmed.size.x, 200 / trimmed.size.y),
                1);
            images[i].scale         = new Vector3(scale, scale, scale);
            
            // A solved level lights every image and skips the count.
            if (solved) {
                images[i].color     = colorEnabled;
            } else {
                bool found = PlayerPrefs.GetInt("subject_finded_" + levelNo + "_" + subject, 0) == 1;
                if (found) {
                    images[i].color = colorEnabled;
                } else {
                    images[i].color = colorDisabled;
                }
                
                if (found) {
                    foundCount ++;
                }
            }
        }

        if (solved) {
            button.color            = colorSolved;
        } else {
            // Unsolved with at least one subject found is cyan; with none, red.
            if (foundCount == 0) {
                button.color        = colorUnsolved;
            } else {
                button.color        = colorProcess;
            }
        }
        
        // The offset becomes the card's local x.
        Vector3 p                   = transform.localPosition;
        p.x                         = offset;
        transform.localPosition     = p;
    }
}
