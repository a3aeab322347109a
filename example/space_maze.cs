// Host of level space_maze, in place of the engine and its scene, which cannot be had here: it creates
// the level's objects with the real scripts, runs frames and turns typed lines into what Ethan does.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stands in for the engine and scene: it holds the level's trigger state between frames and turns
/// each typed line into Ethan's moves, frames and printed output.
/// </summary>
public class space_maze {
	// The triggers Ethan is inside, and those he entered or left since the last frame.
	static List<GameObject> inside = new List<GameObject> ();
	static List<GameObject> entering = new List<GameObject> ();
	static List<GameObject> leaving = new List<GameObject> ();

	const string help = "type: click TEXT | enter NAME | exit NAME | hit | wait N | show NAME";

	/// <summary>
	/// Reads lines until input ends, when ReadLine returns null; each line is handled by play.
	/// </summary>
	public static void Main () {
		load ();
		Console.WriteLine (help);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			play (line);
		}
	}

	// Creates the level's objects with the fields the scene would set, then sends them Start.
	public static void load () {
		// Clearing the level first matters when LoadLevel reloads: Find returns the first match in
		// creation order, so old objects left in the list would shadow the new ones.
		GameObject.level.Clear ();
		inside.Clear ();
		entering.Clear ();
		leaving.Clear ();
		Application.loadedLevelName = "space_maze";
		Application.loadedLevel = 0;
		// Without resetting this to -1, every later frame would reload the level again.
		Application.levelToLoad = -1;

		GameObject explosion = new GameObject ("explosion");
		// The explosion is kept out of the level, so it gets no messages and Find misses it;
		// Instantiate can still copy it into a live "explosion(Clone)".
		GameObject.level.Remove (explosion);
		// Ethan's own Collider keeps isTrigger false; touch checks only the other object's
		// collider.
		new GameObject ("Ethan", typeof (Collider), typeof (ThirdPersonUserControl), typeof (player_health)).GetComponent<player_health> ().destroy_player = explosion;
		new GameObject ("char_ethan_body").transform.position = new Vector3 (0, 1, 0);
		new GameObject ("menu", typeof (generalscript));
		foreach (string name in new string[] { "yellow_card", "green_card", "blue_card", "red_card", "ship_card" }) {
			trigger (name, typeof (Renderer), typeof (card));
		}
		string[] doors = { "y_door", "g_door", "b_door", "r_door", "w_door_entry", "w_door_midway", "w_door_exit" };
		for (int count = 0; count < doors.Length; count++) {
			// Door k moves between (10k, 0, 20) and (10k, 3, 20); b_door, at index 2, spans (20,
			// 0, 20) to (20, 3, 20).
			trigger (doors [count], typeof (open_door)).GetComponent<open_door> ().movePoints = points (new Vector3 (10 * count, 0, 20), new Vector3 (10 * count, 3, 20));
		}
		// ship_shield and t_door start solid, so play refuses to walk into them until some script
		// sets isTrigger.
		new GameObject ("ship_shield", typeof (Collider));
		new GameObject ("t_door", typeof (Collider));
		foreach (string name in new string[] { "tunnel1_groundfire", "tunnel1_largeflame", "Spurt", "Flame Enchant 1", "Flame Enchant 2", "Flame Enchant 3", "Flame Enchant 4", "Fire Spray", "submerged_water_tile", "Fluffy Smoke", "finish_cube" }) {
			trigger (name);
		}
		trigger ("Medipack", typeof (Renderer));
		patrol laser = trigger ("red_laser", typeof (patrol)).GetComponent<patrol> ();
		laser.patrolPoints = points (new Vector3 (0, 1, 10), new Vector3 (4, 1, 10));
		laser.moveSpeed = 10;
		// Start goes out only after every object exists, so any script can Find the others there.
		send ("Start");
	}

	static GameObject trigger (string name, params Type[] scripts) {
		// The Collider comes after the given scripts, so it is always present and set to trigger
		// below.
		GameObject created = new GameObject (name, new List<Type> (scripts) { typeof (Collider) }.ToArray ());
		created.GetComponent<Collider> ().isTrigger = true;
		return created;
	}

	static Transform[] points (Vector3 first, Vector3 second) {
		// Bare Transforms, attached to no object, that carry positions only.
		return new Transform[] { new Transform { position = first }, new Transform { position = second } };
	}

	static void send (string message) {
		// The snapshot is needed because handlers may Destroy or Instantiate, which would change
		// the list mid-loop; an object destroyed earlier in this pass then gets nothing, since
		// SendMessage checks level membership.
		foreach (GameObject target in GameObject.level.ToArray ()) {
			target.SendMessage (message, null);
		}
	}

	// Trigger messages, Update, OnGUI, then the level asked for by LoadLevel.
	static void frame () {
		GameObject ethan = GameObject.Find ("Ethan");
		foreach (GameObject other in leaving) {
			touch (ethan, other, "OnTriggerExit");
		}
		foreach (GameObject other in inside) {
			// "enter X" then "wait 2" sends Enter in the first frame and Stay in the next two.
			touch (ethan, other, entering.Contains (other) ? "OnTriggerEnter" : "OnTriggerStay");
		}
		// Cleared here so each Enter and Exit is sent in one frame only.
		entering.Clear ();
		leaving.Clear ();
		send ("Update");
		// Cleared before OnGUI so drawn holds only this frame's lines.
		GUI.drawn.Clear ();
		send ("OnGUI");
		// A click no button took is dropped, not carried to later frames.
		GUI.click = null;
		if (Application.levelToLoad >= 0) {
			load ();
		}
	}

	// A solid collider gets no trigger messages, and a destroyed Ethan none at all.
	static void touch (GameObject ethan, GameObject other, string message) {
		// An object turned solid while Ethan is inside stops getting messages; a destroyed Ethan
		// is null because Find no longer sees him.
		if (ethan != null && other.GetComponent<Collider> ().isTrigger) {
			ethan.SendMessage (message, other.GetComponent<Collider> ());
			other.SendMessage (message, ethan.GetComponent<Collider> ());
		}
	}

	// Runs what one typed line asks for, then prints what OnGUI drew in its last frame.
	public static void play (string line) {
		// At most two parts, so names with spaces such as "Flame Enchant 1" or "Main Menu | Play
		// Again" stay whole.
		string[] words = line.Trim ().Split (new char[] { ' ' }, 2);
		string name = words.Length > 1 ? words [1] : string.Empty;
		GameObject ethan = GameObject.Find ("Ethan");
		GameObject other = GameObject.Find (name);
		// Every accepted command except wait and show runs exactly one frame.
		int frames = 1;
		switch (words [0]) {
		case "click":
			GUI.click = name;
			break;
		case "enter":
			string refusal = ethan == null ? "Ethan is gone"
				: !ethan.GetComponent<ThirdPersonUserControl> ().enabled ? "Ethan can't move"
				: other == null || other.GetComponent<Collider> () == null ? "there is no " + name + " to walk into"
				: !other.GetComponent<Collider> ().isTrigger ? name + " blocks the way" : null;
			if (refusal != null) {
				Console.WriteLine (refusal);
				return;
			}
			// Entering an object already inside adds nothing, but the frame still sends it Stay.
			if (!inside.Contains (other)) {
				inside.Add (other);
				entering.Add (other);
			}
			break;
		case "exit":
			// An unknown name gives a null other, which Remove cannot find, so no frame runs.
			if (!inside.Remove (other)) {
				Console.WriteLine ("Ethan is not in " + name);
				return;
			}
			leaving.Add (other);
			break;
		case "hit":
			if (ethan == null) {
				Console.WriteLine ("Ethan is gone");
				return;
			}
			ethan.SendMessage ("OnParticleCollision", null);
			break;
		case "wait":
			// "wait 0" or a negative count runs no frame and reprints the last frame's drawing.
			if (!int.TryParse (name, out frames)) {
				goto default;
			}
			break;
		case "show":
			// show runs no frame.
			show (name, other);
			return;
		default:
			Console.WriteLine (help);
			return;
		}
		for (int count = 0; count < frames; count++) {
			frame ();
		}
		// After several frames, only the last one's drawing is printed.
		foreach (string drawn in GUI.drawn) {
			Console.WriteLine (drawn);
		}
	}

	/// <summary>
	/// Prints, for example, "b_door at (20, 0, 20), trigger".
	/// </summary>
	static void show (string name, GameObject shown) {
		if (shown == null) {
			Console.WriteLine (name + " is gone");
			return;
		}
		Collider collider = shown.GetComponent<Collider> ();
		Renderer renderer = shown.GetComponent<Renderer> ();
		Console.WriteLine (name + " at " + shown.transform.position
			+ (collider == null ? string.Empty : collider.isTrigger ? ", trigger" : ", solid")
			+ (renderer == null ? string.Empty : renderer.enabled ? ", shown" : ", hidden"));
	}
}
