using UnityEngine;

public class FairyPlant : MonoBehaviour
{
	// the fairy that this plant belongs to
	public int index;

	//========================================================================================
	public void SetIndex(int index_)
	{
		index = index_;
	}
}
