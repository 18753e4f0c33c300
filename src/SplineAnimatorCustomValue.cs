using UnityEngine;

/// <summary>
/// An empty menu path keeps this out of the Add Component menu.
/// </summary>
[AddComponentMenu("")]
[RequireComponent(typeof(MeshRenderer))]
public class SplineAnimatorCustomValue : MonoBehaviour {
    public Spline spline;
    public float offSet;
    public float passedTime = 0; // Time Passed Since Start (in seconds)
    public WrapMode wrapMode = WrapMode.Once;
    public float speed = 1; // Speed modifier for animation

    void Update() {
        passedTime += Time.deltaTime * speed; // increase time

        float param = WrapValue(passedTime + offSet, 0, 1, wrapMode); // normalize the passed time to a value between 0 and 1 using the wrapValue function (takes in a value, start, end, and wrapMode as arguments)
        // Sampled at the same wrapped param as the position, so the color and the place stay in
        // step.
        float customValue = spline.GetCustomValueOnSpline(param); // returns the interpolated value of the custom values on the nodes
        transform.position = spline.GetPositionOnSpline(param); // set position of gameobject using spline.GetPositionOnSpline()
        transform.rotation = spline.GetOrientationOnSpline(param); // set rotation of gameobject using spline.GetOrientationOnSpline()

        // Custom value 0 gives pure red, 1 gives pure blue, and 0.25 gives (0.75, 0, 0.25).
        // Reading renderer.material gives this object its own material instance, so other objects
        // sharing the material keep their color.
        this.renderer.material.color = Color.red * (1 - customValue) + Color.blue * customValue; // lerp from red to blue using the custom value
    }

    float WrapValue(float v, float start, float end, WrapMode wMode) { // same as SplineAnimator.cs
        switch (wMode) {
            case WrapMode.Once:
                return Mathf.Clamp(v, start, end); // CLAMP
            case WrapMode.ClampForever:
                return Mathf.Clamp(v, start, end); // CLAMP

            case WrapMode.Default:
            case WrapMode.Loop:
                return Mathf.Repeat(v, end - start) + start; // REPEAT

            case WrapMode.PingPong:
                return Mathf.PingPong(v, end - start) + start; // PINGPONG
            default:
                return v;
        }
    }
}
