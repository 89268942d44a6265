/*
 * Keeps one copy of a tree prefab as a child and replaces it only when the tier changes,
 * optionally playing its Grow animation.
 */
using UnityEngine;

public class Tree : MonoBehaviour
{
	/// <summary>
	/// -1 makes the first SetTier call with any tier from 0 up create a tree.
	/// </summary>
	private int tier = -1;
	private GameObject currentTree;

	//========================================================================================
	public void SetTier(GameObject prefab, int tier_, bool animating)
	{
		// The same tier does nothing, even when the prefab passed is different.
		if (tier == tier_)
		{
			return;
		}
		tier = tier_;

		if (currentTree != null)
		{
			Destroy(currentTree);
		}
		currentTree = Instantiate(prefab, transform.position, Quaternion.identity) as GameObject;
		currentTree.transform.parent = transform;

		if (animating)
		{
			// The prefab must carry an Animator; Scene adds one to every tree template.
			currentTree.GetComponent<Animator>().Play("Grow");
		}
	}
}
