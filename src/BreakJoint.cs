/*
 * A hidden trigger that strips the SpringJoint from any object entering it. With explodeOnBreak
 * set, the freed body loses its constraints and is launched with a velocity change and random
 * spin. After that it is pushed along z by an impulse every frame.
 */
using UnityEngine;

public class BreakJoint : MonoBehaviour {

	public bool explodeOnBreak;
	float explodeSpeed = 10f;
	GameObject keepPushing;

	// Use this for initialization
	void Start () {
		renderer.enabled = false;
		}
	
	
	void OnTriggerEnter(Collider other) {
		if(other.GetComponent<SpringJoint>()) {
			BreakTheJoint(other.gameObject);
			Debug.Log("Break");
			}
		}
	
	// Update is called once per frame
	void Update () {
		
		
		if(keepPushing != null) {
			keepPushing.rigidbody.AddForce(new Vector3(0, 0, explodeSpeed/6f), ForceMode.Impulse);
			}
		}
	
	
	void BreakTheJoint(GameObject g) {
		
		Destroy(g.GetComponent<SpringJoint>());
		
		if(explodeOnBreak) {
			
			g.rigidbody.constraints = RigidbodyConstraints.None;
			
			g.rigidbody.AddForce(new Vector3(-2, 8, explodeSpeed), ForceMode.VelocityChange);  
			g.rigidbody.AddTorque(new Vector3(Random.Range(0f,180f), Random.Range(0f,180f), Random.Range(0f,180f))); 
			
			// Only the latest broken object is kept and pushed.
			keepPushing = g;
			}
		
		
		}
	
	
	
	}
