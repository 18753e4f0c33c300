/*
 * Each of the four direction buttons, on its first press, plays a click and shrinks its linked
 * object to zero scale; once all four are pressed, the screen fades, the music stops and the next
 * scene in build order loads.
 */
using UnityEngine;

public class ArrowKeyMenu : MonoBehaviour
{
	private bool pressedUp;
	private bool pressedDown;
	private bool pressedLeft;
	private bool pressedRight;

	public GameObject up;
	public GameObject down;
	public GameObject left;
	public GameObject right;

	/// <summary>
	/// Set once so NextScene runs a single time, although the all-pressed condition stays true on
	/// every later frame.
	/// </summary>
	private bool fading;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Each flag stops a button from replaying the click and tween.
		if(Input.GetButtonDown("Up") && !pressedUp)
		{
			pressedUp = true;
			Press(up);
		}

		if(Input.GetButtonDown("Down") && !pressedDown)
		{
			pressedDown = true;
			Press(down);
		}

		if(Input.GetButtonDown("Left") && !pressedLeft)
		{
			pressedLeft = true;
			Press(left);
		}

		if(Input.GetButtonDown("Right") && !pressedRight)
		{
			pressedRight = true;
			Press(right);
		}

		if(pressedUp && pressedDown && pressedLeft && pressedRight && !fading)
		{
			fading = true;
			NextScene();
		}
	}

	/// <summary>
	/// Duration in seconds of the shrink tween in Press.
	/// </summary>
	float shrinkTime = 0.4f;

	void NextScene()
	{
		CameraFadeOnStart cameraFade = GameObject.Find("_Game").GetComponent<CameraFadeOnStart>();

		// The next scene loads only from the fade's completion callback.
		CameraFade.StartAlphaFade (cameraFade.fadeColor, false, cameraFade.fadeTime, 0.3f, () => {
			Application.LoadLevel (Application.loadedLevel + 1);
		});
		// Music stops half a second before the fade ends, for example 1.5 s for a 2 s fade.
		AudioController.StopMusic (cameraFade.fadeTime - 0.5f);
	}

	void Load()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	void Press(GameObject g)
	{
		AudioController.Play ("Click");
		iTween.ScaleTo(g, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", shrinkTime, "easetype", iTween.EaseType.easeOutExpo));
	}
}
