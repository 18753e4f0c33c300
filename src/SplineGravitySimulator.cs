using UnityEngine;

[AddComponentMenu("SuperSplines/Animation/Gravity Animator")]
public class SplineGravitySimulator : MonoBehaviour {
    public Spline spline;
    public float gravityConstant = 9.81f;
    public int iterations = 5; // The amount of "test" iterations to find the closest point. the higher the resolution the higher the precision.

    void Start() {
        // Unity's built-in gravity is turned off so the pull toward the spline is the only
        // gravity.
        rigidbody.useGravity = false; // disable Unity's gravity simulation
    }

    void FixedUpdate() { // FixedUpdate for physics calculations
        if (rigidbody == null || spline == null) return; // if no rigidbody or no spline return

        Vector3 closestPoint = spline.GetPositionOnSpline(spline.GetClosestPointParam(rigidbody.position, iterations, 0, 1, 0.01f)); // get closest point from rigidbody position
        Vector3 direction = closestPoint - rigidbody.position; // calculate direction
        // direction / |direction|^3 makes an inverse-square pull toward the nearest spline point.
        // At distance 2 the force is gravityConstant * mass / 4.
        Vector3 force = direction * Mathf.Pow(direction.magnitude, -3) * gravityConstant * rigidbody.mass; // apply gravity formula
        rigidbody.AddForce(force); // add gravity force to rigidbody
    }
}
