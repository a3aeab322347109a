/*
 * Runs the start menu and the end screens for the scene. Start turns off the player's
 * ThirdPersonUserControl while playNow is 0; the Play button sets playNow to 1, and Update turns
 * control back on once and moves playNow to 2. OnGUI also shows the game-over and level-complete
 * screens, which are driven by the player_health statics. Their button reloads the scene, and
 * resetVariables clears the static state that the reload leaves untouched.
 */
using UnityEngine;

public class generalscript : MonoBehaviour {
	
	public int playNow;

	/// <summary>
	/// Computed once when the component is created: buttons are half the screen wide and a quarter
	/// high, a quarter in from the left; 1920x1080 gives width 960, left 480, height 270, top 540.
	/// </summary>
	int width = Screen.width / 2;
	int positionLeft = Screen.width / 4;
	int height = Screen.height / 4;
	int positionTop = Screen.height / 2;
	
	
	// Use this for initialization
	void Start () {
		// 0 means the menu is showing, so the player cannot move until Play is pressed.
		if (playNow == 0) {
			GameObject.Find ("Ethan").GetComponent<ThirdPersonUserControl> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (playNow == 1) {
			GameObject.Find ("Ethan").GetComponent<ThirdPersonUserControl> ().enabled = true;
			// Moving to 2 stops this branch from repeating every frame, and it also hides the
			// menu, which draws only at 0.
			playNow = 2;
		}
	}
	
	void OnGUI() {
		if (Application.loadedLevelName == "space_maze" && playNow == 0) {	
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
			if (GUI.Button (new Rect (positionLeft, 10, width, height), "Play Game")) {
				playNow = 1;
			}
			// These two buttons serve as text panels, and their clicks are ignored.
			GUI.Button (new Rect (positionLeft, height+10, width, height), "OBJECTIVE\nFind your way to your Space Rocket Ship\nthrough the burning space station and escape into the Galaxy");
			GUI.Button (new Rect (positionLeft, 2*height+10, width, height), "Controls\nMove Forward  W or Up Arrow Key\nMove Backward  S or Down Arrow Key\nMove Right  D or Right Arrow Key\nMove Left  A or Left Arrow Key\nCrouch  C\nJump  Space");
			
			if (GUI.Button (new Rect (positionLeft, 3*height+10, width/2, height), "Game Developer: Jordan Vale")) {
				Application.OpenURL ("http://jordanvale.example/");
			}
			if (GUI.Button (new Rect (positionLeft+width/2, 3*height+10, width/2, height), "Company: Brightfield Labs")) {
				Application.OpenURL ("http://brightfieldlabs.example/");
			}
		}
		
		if (player_health.healthOver == 1) {
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "\n\nGame Over\n" + player_health.gameOverMessage);
			if (GUI.Button (new Rect (positionLeft, positionTop, width, height), "Main Menu | Play Again")) {
				// The statics have to be cleared as well, because a reload does not reset them;
				// with healthOver still 1, the game-over screen would appear again.
				Application.LoadLevel (Application.loadedLevel);
				resetVariables();
			}
		}

		if (player_health.game_status == "level one complete") {
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "\n\nLevel 1 Complete\nLevel 2 Coming Soon");
			if (GUI.Button (new Rect (positionLeft, positionTop, width, height), "Main Menu | Play Again")) {
				Application.LoadLevel (Application.loadedLevel);
				resetVariables();
			}
		}
	}

	void resetVariables() {
		player_health.healthOver = 0;
		player_health.game_status = string.Empty;
		player_health.gameOverMessage = string.Empty;
		card.yellowCard = 0;
		card.greenCard = 0;
		card.blueCard = 0;
		card.redCard = 0;
		card.shipCard = 0;
	}
}
