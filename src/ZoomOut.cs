/*
 * At start, sets the camera's field of view to startFOV, then after delay seconds eases it back to
 * its original value over time seconds.
 */
using UnityEngine;

public class ZoomOut : MonoBehaviour 
{
	float targetFOV;
	
	public float startFOV;
	public float origFOV;
	
	public float time = 1.25f;
	
	public float delay = 1f;

	// Use this for initialization
	void Start()
	{
		origFOV = camera.fieldOfView;
		targetFOV = startFOV;
		
		camera.fieldOfView = targetFOV;
		
		Zoom();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void Zoom()
	{
		targetFOV = origFOV;
		// iTween calls FOVUpdate with each eased value.
		iTween.ValueTo(gameObject, iTween.Hash("delay", delay, "from", camera.fieldOfView, "to", targetFOV, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "FOVUpdate", "time", time));
	}
	
	void FOVUpdate(float input)
	{
		camera.fieldOfView = input;
	}
}
