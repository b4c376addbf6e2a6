/*
 * Read-only mirror of PanelEnergy's static energy and infinite flag, checked every 0.1 s and
 * redrawn when either one changes.
 */
using UnityEngine;

public class PanelEnergyShow : MonoBehaviour
{
    public tk2dTextMesh text;

    bool infinite_mode = false;

    Color colorEnabled;
    Color colorBonus;

    int energy = -1;

    void Awake()
    {
        float R = 230.0f / 255.0f;
        float G = 255.0f / 255.0f;
        float B = 0.0f / 255.0f;
        // The text colour is set only here and does not change with the mode.
        text.color = new Color(R, G, B, 1);
    }

    void Start()
    {
        infinite_mode = PanelEnergy.infinite_mode;
        CheckOut();

        InvokeRepeating("Refresh", 0.1f, 0.1f);
    }

    public void Refresh()
    {
        if (infinite_mode != PanelEnergy.infinite_mode)
        {
            infinite_mode = PanelEnergy.infinite_mode;
            CheckOut();
        }

        // The field starts at -1, which a clamped count cannot equal, so the first Refresh always
        // redraws.
        if (energy != PanelEnergy.energy)
        {
            energy = PanelEnergy.energy;
            CheckOut();
        }
    }

    void CheckOut()
    {
        if (infinite_mode)
        {
            text.text = Texts.Get(Texts.INFINITE);
            text.Commit();
        }
        else
        {
            text.text = "" + PanelEnergy.energy + "/" + PanelEnergy.total_energy;
            text.Commit();
        }
    }
}
