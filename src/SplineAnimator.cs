using UnityEngine;

[AddComponentMenu("SuperSplines/Animation/Regular Animator")]
public class SplineAnimator : MonoBehaviour {
    public Spline spline;
    public float offSet;
    public float passedTime = 0; // Time Passed Since Start (in seconds)
    public WrapMode wrapMode = WrapMode.Once;
    public float speed = 1; // Speed modifier for animation

    void Update() {
        passedTime += Time.deltaTime * speed; // increase time

        // With Once or ClampForever the object stops for good once passedTime + offSet reaches 1.
        // At speed 0.5 that takes 2 seconds. Only Loop and PingPong keep it moving.
        float param = WrapValue(passedTime + offSet, 0, 1, wrapMode); // normalize the passed time to a value between 0 and 1 using the wrapValue function (takes in a value, start, end, and wrapMode as arguments)
        transform.position = spline.GetPositionOnSpline(param); // set position of gameobject using spline.GetPositionOnSpline()
        transform.rotation = spline.GetOrientationOnSpline(param); // set rotation of gameobject using spline.GetOrientationOnSpline()
    }

    float WrapValue(float v, float start, float end, WrapMode wMode) {
        switch (wMode) { // do the corresponding wrap on the value based on the wrapmode
            case WrapMode.Once:
                return Mathf.Clamp(v, start, end); // CLAMP
            case WrapMode.ClampForever:
                return Mathf.Clamp(v, start, end); // CLAMP

            case WrapMode.Default:
            case WrapMode.Loop:
                // Example: 1.3 wraps to 0.3.
                return Mathf.Repeat(v, end - start) + start; // REPEAT

            case WrapMode.PingPong:
                // Example: 1.3 bounces back to 0.7.
                return Mathf.PingPong(v, end - start) + start; // PINGPONG
            default:
                return v; // shouldn't happen
        }
    }
}
