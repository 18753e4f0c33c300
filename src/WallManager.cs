using UnityEngine;

public class WallManager : MonoBehaviour 
{
	public bool mouthUnlocked = false;
	
	public GameObject mouth;
	
	public GameObject hider;
	
	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start()
	{
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.BackQuote))
		{
			mouthUnlocked = !mouthUnlocked;
		}
		
		// Applied every frame, so mouth and hider always end up in opposite states.
		mouth.SetActive(mouthUnlocked);
		hider.SetActive(!mouthUnlocked);
	}

	void DropLeaves()
	{
	}
}
