using UnityEngine;

/// <summary>
/// Holds an angle that no method reads yet.
/// </summary>
public class front_doors : MonoBehaviour {
	
	int angle=-50;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
