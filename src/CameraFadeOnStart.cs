using UnityEngine;

/// <summary>
/// Fades from Awake, so the fade starts before any Start method in the scene runs.
/// </summary>
public class CameraFadeOnStart : MonoBehaviour 
{
    //Are we going to fade in when the scene starts?
    public bool fadeInWhenSceneStarts = true;

    //Color and fade time to use when fading in.
    public Color fadeColor = Color.black;

    public float fadeTime = 5.0f;

    //Automatically fade the camera in during the Awake function.
    void Awake()
    {
        //Start fading effect?
        if (fadeInWhenSceneStarts)
            Fade();
    }

    //Fade in helper function making it easy to call this function from an animation sequence.
    public void Fade()
    {
        CameraFade.StartAlphaFade(fadeColor, true, fadeTime);
    }   
}
