/*
 * Marks a key card as collected when the player walks into it: the pickup sets the static flag
 * matching its own object name to 1 and hides its renderer, and doors and the HUD read those
 * flags.
 */
using UnityEngine;

public class card : MonoBehaviour {
	/// <summary>
	/// Static, so they keep their values across a scene reload until generalscript.resetVariables
	/// sets them back to 0.
	/// </summary>
	public static int yellowCard = 0;
	public static int greenCard = 0;
	public static int blueCard = 0;
	public static int redCard = 0;
	public static int shipCard = 0;
	
	private player_profile playerObj = new player_profile ();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.name == playerObj.playerName) {
			if (collider.name == "yellow_card") {
				yellowCard = 1;
				renderer.enabled = false;
			}
			if (collider.name == "green_card") {
				greenCard = 1;
				renderer.enabled = false;
			}
			if (collider.name == "blue_card") {
				blueCard = 1;
				renderer.enabled = false;
			}
			if (collider.name == "red_card") {
				redCard = 1;
				renderer.enabled = false;
			}
			if (collider.name == "ship_card") {
				shipCard = 1;
				renderer.enabled = false;
			}
		}
	}
}
