using UnityEngine;

public class AddRandomTorque : MonoBehaviour {
	
	float speed = 5f;

	// Use this for initialization
	void Start () {
	
		// Each axis gets its own torque in [-speed, speed], applied once in local space.
		rigidbody.AddRelativeTorque(new Vector3(Random.Range(-speed, speed), Random.Range(-speed, speed), Random.Range(-speed, speed)));
	
		}
	
	// Update is called once per frame
	void Update () {
	
		}
	}
