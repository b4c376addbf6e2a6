/*
 * In Awake each entry in childs is switched off by chance, so a scene shows a different set of
 * children each time.
 */
using UnityEngine;

public class MechnizmParent : MonoBehaviour
{
    public GameObject[] childs;

    void Awake()
    {
        for (int i = 0; i < childs.Length; i++)
        {
            // Rolls below 30 switch the child off, which is roughly a 30 percent chance.
            if(RND.Range(1, 100)<30)
            {
                childs[i].SetActive(false);
            }
        }
    }
}
