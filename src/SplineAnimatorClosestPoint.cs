using UnityEngine;

[AddComponentMenu("SuperSplines/Animation/Closest Point Animator")]
public class SplineAnimatorClosestPoint : MonoBehaviour {
    public Spline spline;
    public Transform target;
    public float offset;
    public WrapMode wMode = WrapMode.Once;

    /// <summary>
    /// Passed to GetClosestPointParam every frame, so raising it costs time in each Update.
    /// </summary>
    public int iterations = 5; // The amount of "test" iterations to find the closest point. the higher the resolution the higher the precision.
    public float diff = 0.5f; // spacing between iterations

    void Update() {
        // Checked every frame, so either reference can be assigned or cleared at runtime.
        if (target == null || spline == null) return; // if there is no target or a spline return

        // The search covers the whole spline, parameter 0 to 1. The offset then slides the result
        // along it, and wMode decides what happens past either end.
        float param = WrapValue(spline.GetClosestPointParam(target.position, iterations, 0, 1, 0.01f) + offset, 0, 1, wMode); // get the closest point param and shift it by the offset (slide value up and down)
        transform.position = spline.GetPositionOnSpline(param); // set position of gameobject using spline.GetPositionOnSpline()
        transform.rotation = spline.GetOrientationOnSpline(param); // set rotation of gameobject using spline.GetOrientationOnSpline()
    }

    float WrapValue(float v, float start, float end, WrapMode wMode) { // see SplineAnimator.cs for comments (identical method)
        switch (wMode) {
            case WrapMode.Once:
                return Mathf.Clamp(v, start, end);
            case WrapMode.ClampForever:
                return Mathf.Clamp(v, start, end);

            case WrapMode.Default:
            case WrapMode.Loop:
                // Example: closest param 0.9 plus offset 0.2 gives 0.1, so the object jumps back
                // near the start.
                return Mathf.Repeat(v, end - start) + start;

            case WrapMode.PingPong:
                return Mathf.PingPong(v, end - start) + start;
            default:
                return v;
        }
    }
}
