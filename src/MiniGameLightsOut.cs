/*
 * Runs a 5x5 lights-out grid. Awake fills the grid from lampsArray, RestartGame loads the stored
 * level through LevelFactory and stores a random next one, and each click inverts a cross of lamps
 * until every lamp is off.
 */
using UnityEngine;

public class MiniGameLightsOut : MonoBehaviour
{
    private const string NEXT = "lights_out_next_level";

    public GameController controller;

    public Lamp[] lampsArray;

    private bool isFinished;

    private Lamp[,] lamps = new Lamp[5, 5];

    void Awake()
    {
        for (int r = 0; r < 5; ++r)
        {
            for (int c = 0; c < 5; ++c)
            {
                // Row-major order: lamp (2, 3) takes lampsArray[13], so lampsArray needs 25 lamps
                // in that order.
                int id = r * 5 + c;
                lamps[r, c] = lampsArray[id];
            }
        }

    }

    private void RestartGame()
    {
        isFinished = false;

        int level = PlayerPrefs.GetInt(NEXT, 1);
        LevelFactory.loadLevel(level, lamps);

        rndLevel();
    }

    public void OnLampClick(Lamp lamp)
    {
        if (isFinished)
        {
            return;
        }

        SoundManager.PlayTouch();

        lamp.invert();

        // Bounds checks drop neighbours outside the grid, so clicking (0, 0) inverts only itself,
        // (1, 0) and (0, 1).
        if (lamp.row > 0)
        {
            lamps[lamp.row - 1, lamp.col].invert();
            
        }
        if (lamp.row < 4)
        {
            lamps[lamp.row + 1, lamp.col].invert();
            
        }
        if (lamp.col > 0)
        {
            lamps[lamp.row, lamp.col - 1].invert();
            
        }
        if (lamp.col < 4)
        {
            lamps[lamp.row, lamp.col + 1].invert();
            
        }

        // Any lamp not off ends the click here; once isFinished is set, later clicks are ignored.
        for (int r = 0; r < 5; ++r)
        {
            for (int c = 0; c < 5; ++c)
            {
                if (!lamps[r, c].isOff())
                { 
                    return;
                }
            }
        }
        
        isFinished = true;
        controller.SuccessMiniGame();
    }


    private void rndLevel()
    {
        PlayerPrefs.SetInt(NEXT, RND.Range(2, 52));
    }
}
