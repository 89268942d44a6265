/*
 * Shows the garden's fairy plants and sets the tiers of two trees from the number of unlocked
 * fairies. Init gives each of the ten plants its index and refreshes at once; RefreshPlant runs
 * the refresh as a coroutine after the given delay and reads PlayerData.unlockFairyCount each
 * time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlantManager : MonoBehaviour {
    public Tree treeL;
    public Tree treeR;

    public FairyPlant[] plants = new FairyPlant[10];
    public GameObject[] treePrefab = new GameObject[5];

    public void Init ()
    {
        for(int i= 0; i < 10; i++)
        {
            // Requires all ten plant slots to be assigned.
            plants[i].SetIndex(i);
        }

        RefreshPlant(0f, false);
    }

    public void RefreshPlant(float timer, bool animating)
    {
        StartCoroutine(RefreshRoutine(timer, animating));
    }

    IEnumerator RefreshRoutine(float timer, bool animating)
    {
        yield return new WaitForSeconds(timer);

        //요정 유무 새로고침
        for (int i = 0; i < PlayerData.unlockFairyCount; i++)
        {
            // Plants are only switched on here, never off, so a lower count leaves plants that are
            // already shown active.
            if (!plants[i].gameObject.activeSelf)
            {
                plants[i].gameObject.SetActive(true);
            }
        }

        //나무 새로고침
        int treeTier = PlayerData.unlockFairyCount / 2;

        // On odd counts the left tree is one tier ahead: a count of 5 gives treeTier 2, so treeL
        // gets tier 3 and treeR tier 2, while a count of 4 gives both trees tier 2.
        if (PlayerData.unlockFairyCount % 2 == 0)
        {
            treeL.SetTier(treePrefab[treeTier], treeTier, animating);
        }
        else
        {
            treeL.SetTier(treePrefab[treeTier + 1], treeTier + 1, animating);
        }

        treeR.SetTier(treePrefab[treeTier], treeTier, animating);

    }
}
