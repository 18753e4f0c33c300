/*
 * Loops an object along its local z. After a random 0.5 to 4 second wait it moves carSpeed plus up
 * to one unit of jitter per frame, and once past z 19 it resets and waits again.
 */
using UnityEngine;

public class CarShadows : MonoBehaviour {
	
	public float carSpeed;
	Vector3 startPos;
	
	bool driving = false;
	
	
	// Use this for initialization
	void Start () {
		
		startPos = transform.localPosition;
		NextDrive();
		
		}
	
	// Update is called once per frame
	void Update () {
	
		if(driving) {
			transform.Translate(0, 0, carSpeed + Random.Range(-1f,1f), Space.Self);
			if(transform.localPosition.z > 19f) {
				driving = false;
				transform.localPosition = startPos;
				NextDrive();
				}
			}
		}
	
	
	
	void NextDrive() {
		
		Invoke("Drive", Random.Range(0.5f, 4f));
		
		}
	
	void Drive() {
		driving = true;
		}
	
	
	
	
	}
