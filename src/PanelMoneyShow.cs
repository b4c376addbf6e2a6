/*
 * Mirrors PanelMoney.money in a second label, polling every tenth of a second and redrawing only
 * when the value changed, with the same format and size rules as PanelMoney.Refresh.
 */
using UnityEngine;

public class PanelMoneyShow : MonoBehaviour {
    public tk2dTextMesh text;
    /// <summary>
    /// Starting value differs from the default balance, so the first poll draws the label.
    /// </summary>
    private int money = -999999;

    private void Awake() {
        text.color = new Color(230.0f / 255.0f, 255.0f / 255.0f, 0.0f, 1);
    }

    private void Start() {
        InvokeRepeating("Refresh", 0.1f, 0.1f);
    }

    public void Refresh() {
        if (money != PanelMoney.money) {
            money = PanelMoney.money;
            if (text != null) {
                text.text = PanelMoney.Format(PanelMoney.money);
                text.Commit();
                if (PanelMoney.money > 99999999) {
                    text.scale = new Vector3(0.8f, 0.8f, 1);
                } else if (PanelMoney.money > 9999999) {
                    text.scale = new Vector3(0.9f, 0.9f, 1);
                } else {
                    text.scale = new Vector3(1, 1, 1);
                }
            }
        }
    }
}
