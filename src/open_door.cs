/*
 * Slides a door from movePoints[0] toward movePoints[1] once the player enters its trigger holding
 * the matching card. Start snaps the door to the first point. OnTriggerEnter checks this object's
 * name against a card flag, sets active and advances currentPoint from 0 to 1, and Update then
 * moves the door each frame. isInDoorTrigger shows a notice while something is inside the trigger
 * of a door that has not opened.
 */
using UnityEngine;

public class open_door : MonoBehaviour {
	/// <summary>
	/// Needs at least two points: index 0 is the closed position and index 1 the open one, because
	/// currentPoint never goes past 1.
	/// </summary>
	public Transform[] movePoints;
	public int active;
	private int currentPoint;
	private int isInDoorTrigger;
	private player_profile playerObj = new player_profile ();

	/// <summary>
	/// Units per second; at 60 fps a value of 100 moves about 1.67 units per frame.
	/// </summary>
	public float  moveSpeed = 100.0F;
	
	int width = Screen.width / 2;
	int positionLeft = Screen.width / 4;
	int height = Screen.height / 2;
	int positionTop = Screen.height / 4;
	
	// Use this for initialization
	void Start () {
		transform.position = movePoints [0].position;
		currentPoint = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (active == 1) {
			// MoveTowards stops at the target instead of overshooting, so the door settles on
			// movePoints[1] and stays there.
			transform.position = Vector3.MoveTowards	(	transform.position, movePoints [currentPoint].position, 
			                                        		moveSpeed * Time.deltaTime
			                                        	);
		}
	}

	void OnGUI() {
		if (isInDoorTrigger == 1 && active == 0) {
			GUI.Box (new Rect (positionLeft, 0, width, 30), "You Need Appropriate Card to open this Door");
		}
	}

	void  OnTriggerEnter (Collider other) {
		if (other.name == playerObj.playerName) {
			if (collider.name == "y_door" && card.yellowCard == 1) {
				active = 1;
				// The guard keeps the index at 1 when the player re-enters a door that is already
				// open.
				if (currentPoint == 0) {
					currentPoint++;
				}
			} 
			if (collider.name == "g_door" && card.greenCard == 1) {
				active = 1;
				if (currentPoint == 0) {
					currentPoint++;
				}
			} 
			if (collider.name == "b_door" && card.blueCard == 1) {
				active = 1;
				if (currentPoint == 0) {
					currentPoint++;
				}
			}
			if (collider.name == "r_door" && card.redCard == 1) {
				active = 1;
				if (currentPoint == 0) {
					currentPoint++;
				}
			}
			if (collider.name == "w_door_entry" && card.shipCard == 1) {
				active = 1;
				if (currentPoint == 0) {
					currentPoint++;
				}
				// While a player goes through the door, The enviornment trigger stops against the door
				// because it then interprets that the door is blocked. 
				// To resolve this, we remove collision of the trigger while the door is open.
				GameObject.Find("ship_shield").transform.collider.isTrigger = true;
				GameObject.Find("t_door").transform.collider.isTrigger = true;
			}
			// Passing the midway or exit door with the ship card makes the two colliders solid
			// again after the entry door turned them into triggers.
			if (collider.name == "w_door_midway" || collider.name == "w_door_exit") {
				if(card.shipCard == 1) {
					active = 1;
					if (currentPoint == 0) {
						currentPoint++;
					}
					GameObject.Find("ship_shield").transform.collider.isTrigger = false;
					GameObject.Find("t_door").transform.collider.isTrigger = false;
				}
			}
		}
		// Set for any collider that enters, whichever object it is; OnTriggerExit clears it.
		isInDoorTrigger = 1;
	}
	
	void OnTriggerStay(Collider other) {
		
	}
	void OnTriggerExit(Collider other) {
		isInDoorTrigger = 0;
	}
}
