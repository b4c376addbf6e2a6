/*
 * On click, switches off every active object tagged "Menu" and then switches on the assigned menu,
 * so only that menu stays visible.
 */
using UnityEngine;

public class OpenMenu : MonoBehaviour
{
    public GameObject menu;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnClick()
    {
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Menu");

        foreach(GameObject menuObject in objects)
        {
            NGUITools.SetActive(menuObject, false);
        }

        // This comes after the loop, so the chosen menu ends up active even if it carries the
        // "Menu" tag itself.
        NGUITools.SetActive(menu, true);
    }
}
