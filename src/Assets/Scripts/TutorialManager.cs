using UnityEngine;

/// <summary>
/// instance is null when no tutorial runs
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public static TutorialManager instance;

	//========================================================================================
	void Awake()
	{
		instance = this;
	}

	//========================================================================================
	// combining two hearts is the last step: the tutorial ends
	public void CombineSuccess()
	{
		instance = null;
		Destroy(gameObject);
	}
}
