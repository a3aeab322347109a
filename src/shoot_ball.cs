using UnityEngine;

/// <summary>
/// Stores an input vector and a speed that no method uses yet.
/// </summary>
public class shoot_ball : MonoBehaviour {

	Vector3 input;
	float move_speed = 20f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
