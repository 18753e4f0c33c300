/*
 * Turns key presses into a decaying direction vector. Each key has a fixed 2D offset, laid out
 * roughly by its place on the keyboard, and each new press adds that offset to the x and z of dir.
 * Every frame dir shrinks, so it fades back toward zero. Other code reads it through GetDir, and
 * the gizmo draws it in the editor.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalogKeyboard : MonoBehaviour {
	
	Vector3 dir = new Vector3();
	Dictionary<KeyCode, Vector2> keys = new Dictionary<KeyCode, Vector2>();

	// Use this for initialization
	void Start () {
	
		RM.AK = this;		// Make us accessible
		
		PopulateQwerty();
	
		}
	
	public Vector3 GetDir() {
		return dir;
		}
	
	
	/// <summary>
	/// Dictionary.Add throws on a repeated key, so this must run only once; Start is its only
	/// caller.
	/// </summary>
	void PopulateQwerty() {
		
		keys.Add(KeyCode.Q, new Vector2(-0.75f, 0.25f));
		keys.Add(KeyCode.W, new Vector2(-0.5f, 0.5f));
		keys.Add(KeyCode.E, new Vector2(-0.5f, 0.75f));
		keys.Add(KeyCode.R, new Vector2(-0.25f, 1f));
		keys.Add(KeyCode.T, new Vector2(0, 1f));
		keys.Add(KeyCode.Y, new Vector2(0, 1f));
		keys.Add(KeyCode.U, new Vector2(0.25f, 0.75f));
		keys.Add(KeyCode.I, new Vector2(0.5f, 0.5f));
		keys.Add(KeyCode.O, new Vector2(0.5f, 0.25f));
		keys.Add(KeyCode.P, new Vector2(0.75f, 0.2f));
		keys.Add(KeyCode.LeftBracket, new Vector2(0.75f, 0.2f));
		keys.Add(KeyCode.RightBracket, new Vector2(0.75f, 0.1f));
		keys.Add(KeyCode.A, new Vector2(-1f, 0f));
		keys.Add(KeyCode.S, new Vector2(-0.75f, 0));
		keys.Add(KeyCode.D, new Vector2(-0.5f, 0));
		keys.Add(KeyCode.F, new Vector2(-0.25f, 0));
		keys.Add(KeyCode.G, new Vector2(0f, 0));
		keys.Add(KeyCode.H, new Vector2(0.25f, 0));
		keys.Add(KeyCode.J, new Vector2(0.5f, 0));
		keys.Add(KeyCode.K, new Vector2(0.75f, 0));
		keys.Add(KeyCode.L, new Vector2(1f, 0));
		keys.Add(KeyCode.Colon, new Vector2(1f, 0f));
		keys.Add(KeyCode.Z, new Vector2(-0.75f, -0.25f));
		keys.Add(KeyCode.X, new Vector2(-0.5f, -0.5f));
		keys.Add(KeyCode.C, new Vector2(-0.5f, -0.75f));
		keys.Add(KeyCode.V, new Vector2(-0.25f, -1f));
		keys.Add(KeyCode.B, new Vector2(0f, -1f));
		keys.Add(KeyCode.N, new Vector2(0.25f, -1f));
		keys.Add(KeyCode.M, new Vector2(0.5f, -0.75f));
		keys.Add(KeyCode.Comma, new Vector2(0.5f, -0.5f));
		keys.Add(KeyCode.Period, new Vector2(0.75f, -0.25f));
		keys.Add(KeyCode.Slash, new Vector2(0.75f, 0f));
		
		}
	
	
	void Update () {
	
		// Scales by 0.9 per frame, so a single W press (z 0.5) falls to about 0.17 after ten idle
		// frames.
		dir *= 0.9f;					// Decay!
		
		foreach (KeyValuePair<KeyCode, Vector2> entry in keys) {
			if(Input.GetKeyDown(entry.Key)) {
				dir.x += entry.Value.x;
				dir.z += entry.Value.y;
				}
			}
		
		}
	
	
	void OnDrawGizmos() {
		
		Gizmos.DrawRay(transform.position, dir);
		}
	
	}
