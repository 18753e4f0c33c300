/*
 * Grows a spline as a trail behind a player-steered pilot. Each physics step turns input into a
 * force on the pilot, snaps the pilot just above the ground, and moves the newest spline node onto
 * it. Once that node is nodeDist from the previous one, a new node is appended after it and
 * becomes the one that moves.
 */
using UnityEngine;

public class TongueController : MonoBehaviour 
{
	public Spline spline;
	
	public SplineMesh mesh;
	
	public Transform pilot;
	
	Transform node;
	Transform lastNode;
	
	bool start;
	
	float nodeDist = 1f;
	
	int segIndex = 2;
	
	float navOffset = 0.15f;
	
	void Awake()
	{
		// FixedUpdate does nothing until SetNode runs and sets start.
		Invoke("SetNode", 0.1f);
	}
	
	void SetNode()
	{
		lastNode = spline.SplineNodes[0].transform;
		node = spline.SplineNodes[1].transform;
		start = true;
	}
	
	void AddNode()
	{
		lastNode = node;
		SplineNode lastSplineNode = lastNode.GetComponent<SplineNode>();
		node = spline.AddSplineNode(lastSplineNode).transform;
		// The new node starts 0.001 below the last one, far inside nodeDist.
		node.position = lastNode.position - new Vector3(0f, 0.001f, 0f);
		node.parent = transform;
		segIndex++;
		node.name = "tongueSeg" + segIndex;
	}
	
	void FixedUpdate()
	{
		if (start)
		{
			GetNodeMovement();
			
			if (IsNodeOutOfRange())
			{
				AddNode();
			}
		}
	}
	
	void GetNodeMovement()
	{
		float force = 15f;
		Vector3 movement = new Vector3(0f, 0f, 0f);
		
		if (Input.GetButton("Up"))
		{
			movement.z = force;
		}
		if (Input.GetButton("Down"))
		{
			movement.z = -force;
		}
		if (Input.GetButton("Right"))
		{
			movement.x = force;
		}
		if (Input.GetButton("Left"))
		{
			movement.x = -force;
		}
		
		pilot.rigidbody.AddRelativeForce(movement);
		
		int layerMask = 1 << 9;
		RaycastHit hit;
		if (Physics.Raycast(pilot.position, -Vector3.up, out hit, 20f, layerMask))
		{
			pilot.position = hit.point + new Vector3(0f, navOffset, 0f);
		}
		
		node.position = pilot.position;
	}
	
	bool IsNodeOutOfRange()
	{
		float distance = Vector3.Distance(lastNode.position, node.position);
		if (distance >= nodeDist)
		{
			return true;
		}
		return false;
	}
}
