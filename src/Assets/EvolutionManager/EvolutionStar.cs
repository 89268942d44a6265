/*
 * A draggable merge piece. Picking it up starts its trail particles and draws it above the other
 * stars. On release it merges with an overlapping star of the same level into a higher-level
 * prefab. The trigger callbacks keep a list of overlapping stars. OnMouseUp walks that list, rolls
 * a jump of one to three levels, spawns the result at the midpoint, updates PlayerData and
 * EvolutionSystem, then destroys both stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class EvolutionStar : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private ParticleSystem trailParticle;

    /// <summary>
    /// Merge tier; it is also the offset into EvolutionSystem.starPrefabs, so the result prefab is
    /// starPrefabs[level + jump].
    /// </summary>
    public int level = 0;

    private bool isSelected = false;
    public bool IsSelected
    {
        get { return isSelected; }
    }

    /// <summary>
    /// Stars whose colliders tagged "EvolutionHeart" currently overlap this one; filled by
    /// OnTriggerEnter2D and emptied by OnTriggerExit2D.
    /// </summary>
    private List<EvolutionStar> collisionList = new List<EvolutionStar>();

	void Awake()
	{
        spriteRenderer = GetComponent<SpriteRenderer>();
        trailParticle = GetComponentInChildren<ParticleSystem>();
        trailParticle.Stop();
	}

    /// <summary>
    /// Drops entries whose objects were destroyed, such as stars already consumed by another merge.
    /// </summary>
    void ListRefresh()
    {
        for (int i=0;i< collisionList.Count; i++)
        {
            if (collisionList[i]==null)
            {
                collisionList.RemoveAt(i);
            }
        }
    }

	void OnMouseDown()
	{
        isSelected = true;
        trailParticle.Play();

        spriteRenderer.sortingOrder = 1;

        ListRefresh();
    }

	void OnMouseDrag()
	{
		// Adding 10 on z puts the point 10 units in front of the main camera.
		this.transform.localPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0,0,10));
	}

	void OnMouseUp()
	{
        isSelected = false;
        trailParticle.Stop();
        spriteRenderer.sortingOrder = 0;

        // Only the first qualifying partner is merged, because of the break at the end; stars at
        // level 30 or above never merge.
        for (int i = 0; i < collisionList.Count; i++)
        {
            if (collisionList[i] != null
                && collisionList[i].level == this.level
                && this.level < 30)
            {
                SoundManager.instance.PlayLowFrequencyFx(SoundManager.instance.sfx_EvolCombine);

                int upgradeEffectCount = 1;

                // A bonus jump is allowed only if the result would not pass the highest tier
                // already reached. So only a plain +1 merge can open a new tier. For example,
                // level 4 with highest tier 5 rules out a double jump (6 > 5).
                if ((level + 2) <= PlayerData.HeartHighestTier)
                {
                    if (PlayerData.GetUpgradeLevel(5) > 0)
                    {
                        if (Random.Range(0, 1f) < (1 / PlayerData.upgrade_DoubleEvolutionRate))
                        {
                            upgradeEffectCount = 2;
                        }
                    }
                }
                // Checked after the double roll, so a successful triple roll overrides a double.
                if ((level + 3) <= PlayerData.HeartHighestTier)
                {
                    if (PlayerData.GetUpgradeLevel(6) > 0)
                    {
                        if (Random.Range(0, 1f) < (1 / PlayerData.upgrade_TripleEvolutionRate))
                        {
                            upgradeEffectCount = 3;
                        }
                    }
                }

                if (TutorialManager.instance != null)
                {
                    TutorialManager.instance.CombineSuccess();
                }

                GameObject temp = Instantiate(
                    EvolutionSystem.instance.starPrefabs[this.level + upgradeEffectCount],
                    (this.transform.position + (Vector3)collisionList[i].transform.position) / 2,
                    Quaternion.identity) as GameObject;
                temp.transform.parent = this.transform.parent;
                temp.GetComponent<Animator>().Play("Bounce", 0, 0);

                EvolutionSystem.instance.EffectEvolution(temp.transform.position);

                // A new record tier: for example, two level-5 stars with highest tier 5 give 6, so
                // the tier becomes 6 and the new-tier action and sound play.
                if ((this.level + upgradeEffectCount) > PlayerData.HeartHighestTier)
                {
                    PlayerData.HeartHighestTier = (this.level + upgradeEffectCount);
                    EvolutionSystem.instance.NewAction(PlayerData.HeartHighestTier);
                    SoundManager.instance.PlayImportantFx(SoundManager.instance.sfx_EvolNew);
                }
                else
                {
					EvolutionSystem.instance.Sfx_Evolution();
                }

                PlayerData.StarEvolutionProcess(this.level, upgradeEffectCount);

	            EvolutionSystem.instance.RefreshStarTextAndButton();

                // Both inputs are destroyed after the new star exists; ListRefresh on the next
                // pickup clears these entries from other stars' lists.
                Destroy(collisionList[i].gameObject);
                Destroy(this.gameObject);
                break;
            }
        }
	}

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.tag == "EvolutionHeart")
        {
            this.collisionList.Add(c.GetComponent<EvolutionStar>());
        }
    }

    /// <summary>
    /// Finds the leaving object by instance id; if it is not in the list, i ends equal to Count and
    /// nothing is removed.
    /// </summary>
    void OnTriggerExit2D(Collider2D c)
    {

        if (c.tag == "EvolutionHeart")
        {
            int inId = c.gameObject.GetInstanceID();
            int i = 0;
            for (i = 0; i < collisionList.Count; i++)
            {
                if (inId == collisionList[i].gameObject.GetInstanceID())
                {
                    break;
                }
            }
            if (i != collisionList.Count)
			{
                collisionList.RemoveAt(i);
            }
        }
    }
}
