using UnityEngine;

/// <summary>
/// Other scripts create this with new only to read playerName, which must match the player object's
/// name.
/// </summary>
public class player_profile : MonoBehaviour {
	public string playerName = "Ethan";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
