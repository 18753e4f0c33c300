using UnityEngine;

public class BumpAround : MonoBehaviour {

	public float minForce;
	public float maxForce;
	public float minTime;
	public float maxTime;
	public bool manualMode;						// Only bump when I tell you to!
	
	// Use this for initialization
	void Start () {
	
		if(!manualMode) {
			// Starts a self-repeating chain, because each Bump schedules the next one.
			Invoke("Bump", GetRandomTime());  
			}
	
		}
	
	// Update is called once per frame
	void Update () {
		}
	
	
	public void Bump() {
		
		rigidbody.AddForce(0, Random.Range(minForce, maxForce), 0, ForceMode.Impulse);
	
		if(!manualMode) {
			// In manual mode each Bump fires once and schedules nothing further.
			Invoke("Bump", GetRandomTime()); 
			}
		}
	
	
	float GetRandomTime() {
		return Random.Range(minTime, maxTime);
		}
	
	
	
	}
