// The jobs of shared/jobs.md, played through the host with the lines a player types. The scripts'
// statics live on between tests as in the engine, so the tests stay in one class, run one by one.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class jobs {
	/// <summary>
	/// Holds what Console prints once the constructor redirects it.
	/// </summary>
	StringWriter output = new StringWriter ();

	public jobs () {
		// Statics survive level loads and tests alike, so each test zeroes them before building
		// its level.
		card.yellowCard = card.greenCard = card.blueCard = card.redCard = card.shipCard = 0;
		player_health.healthOver = 0;
		player_health.game_status = player_health.gameOverMessage = string.Empty;
		Console.SetOut (output);
		space_maze.load ();
	}

	// What the lines printed.
	string play (params string[] lines) {
		// Cleared so the result holds only these lines' output.
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			space_maze.play (line);
		}
		return output.ToString ();
	}

	void start () {
		// The click line's own frame lets the menu's button take the click; "wait 1" runs one
		// more.
		play ("click Play Game", "wait 1");
	}

	static player_health ethan () {
		return GameObject.Find ("Ethan").GetComponent<player_health> ();
	}

	static Vector3 position (string name) {
		return GameObject.Find (name).transform.position;
	}

	static bool trigger (string name) {
		return GameObject.Find (name).GetComponent<Collider> ().isTrigger;
	}

	[Fact]
	public void main_menu_holds_ethan_until_play_game () {
		// A fresh frame is needed because GUI.drawn still holds whatever the last frame drew.
		string menu = play ("wait 1");
		Assert.Contains ("[button] Play Game", menu);
		Assert.Contains ("[button] Company: Brightfield Labs", menu);
		// The host refuses because the menu keeps ThirdPersonUserControl off.
		Assert.Contains ("Ethan can't move", play ("enter yellow_card"));
		play ("click Play Game");
		Assert.DoesNotContain ("Play Game", play ("wait 1"));
		Assert.True (GameObject.Find ("Ethan").GetComponent<ThirdPersonUserControl> ().enabled);
	}

	[Fact]
	public void links_open_the_developer_and_company_pages () {
		// Button matches the click by prefix, so the button's leading words are enough; OpenURL
		// prints instead of opening.
		Assert.Contains ("OpenURL http://jordanvale.example/", play ("click Game Developer"));
		Assert.Contains ("OpenURL http://brightfieldlabs.example/", play ("click Company"));
	}

	[Fact]
	public void cards_are_taken_and_hidden () {
		start ();
		string[] cards = { "yellow_card", "green_card", "blue_card", "red_card", "ship_card" };
		foreach (string name in cards) {
			// Each card gets an Enter frame, then an Exit frame.
			play ("enter " + name, "exit " + name);
			Assert.False (GameObject.Find (name).GetComponent<Renderer> ().enabled);
		}
		Assert.Equal (new int[] { 1, 1, 1, 1, 1 }, new int[] { card.yellowCard, card.greenCard, card.blueCard, card.redCard, card.shipCard });
	}

	[Fact]
	public void hud_shows_health_oxygen_wallet_and_objective () {
		start ();
		string hud = play ("enter green_card", "hit");
		Assert.Contains ("[label white] Player Health: 98/100", hud);
		// The trailing newline makes the bar count exact, not a prefix of a longer bar: 49 bars
		// for 98 health, 50 for 200 oxygen.
		Assert.Contains ("[label red] " + new string ('|', 49) + Environment.NewLine, hud);
		Assert.Contains ("[label white] Player Oxyzen: 200/200", hud);
		Assert.Contains ("[label blue] " + new string ('|', 50) + Environment.NewLine, hud);
		// The untaken yellow card shows in black; the taken green card shows in its own colour.
		Assert.Contains ("[label black] Yellow Card", hud);
		Assert.Contains ("[label green] Green Card", hud);
		Assert.Contains ("[label white] Objective", hud);
	}

	[Fact]
	public void doors_open_with_their_cards_and_stay_open () {
		start ();
		string[] cards = { "yellow_card", "green_card", "blue_card", "red_card", "ship_card" };
		string[] doors = { "y_door", "g_door", "b_door", "r_door", "w_door_entry" };
		for (int count = 0; count < doors.Length; count++) {
			play ("enter " + cards [count], "enter " + doors [count], "wait 5", "exit " + doors [count], "wait 5");
			// The door stays at its open point after Ethan leaves and five more frames pass.
			Assert.Equal (new Vector3 (10 * count, 3, 20), position (doors [count]));
		}
	}

	[Fact]
	public void patrol_moves_back_and_forth () {
		// The two points are 4 apart; the test expects 20 frames to reach one end and 20 more to
		// return.
		play ("wait 20");
		Assert.Equal (new Vector3 (4, 1, 10), position ("red_laser"));
		play ("wait 20");
		Assert.Equal (new Vector3 (0, 1, 10), position ("red_laser"));
	}

	[Fact]
	public void hazards_cost_health_and_oxygen_while_inside () {
		start ();
		// Each of the nine obstacles is inside for one frame, its Enter frame, then sends Exit;
		// the test expects 100 to fall to 91.
		string[] obstacles = { "tunnel1_groundfire", "tunnel1_largeflame", "Spurt", "Flame Enchant 1", "Flame Enchant 2", "Flame Enchant 3", "Flame Enchant 4", "red_laser", "Fire Spray" };
		foreach (string name in obstacles) {
			play ("enter " + name, "exit " + name);
		}
		Assert.Equal (91, ethan ().currentHealth);
		// Spurt is inside for three frames, Enter and two Stay, before the hit; 91 is expected to
		// fall to 86.
		play ("enter Spurt", "wait 2", "exit Spurt", "wait 2", "hit");
		Assert.Equal (86, ethan ().currentHealth);
		// Water is inside for three frames, then the exit frame runs, then smoke is inside for
		// three frames; 195 oxygen is expected.
		play ("enter submerged_water_tile", "wait 2", "exit submerged_water_tile", "enter Fluffy Smoke", "wait 2");
		Assert.Equal (195, ethan ().currentOxyzen);
		// The exit frame and three waits, four frames in all, are expected to bring 195 up to 199.
		play ("exit Fluffy Smoke", "wait 3");
		Assert.Equal (199, ethan ().currentOxyzen);
	}

	[Fact]
	public void medipack_heals_and_turns_hidden_and_solid () {
		start ();
		// Thirty frames in Spurt, the Enter frame and 29 waits, come before the Medipack; 90
		// health is expected after it.
		play ("enter Spurt", "wait 29", "exit Spurt", "enter Medipack");
		Assert.Equal (90, ethan ().currentHealth);
		Assert.False (GameObject.Find ("Medipack").GetComponent<Renderer> ().enabled);
		// Once solid, the Medipack gets no more trigger messages.
		Assert.False (trigger ("Medipack"));
	}

	[Fact]
	public void game_over_explodes_ethan_and_play_again_clears () {
		start ();
		// The red card is taken first so the reset checked below has a count to clear; Spurt then
		// stays inside for 100 frames.
		string over = play ("enter red_card", "enter Spurt", "wait 99");
		Assert.Contains ("[box] Game Over / You ran out of Health", over);
		Assert.Null (GameObject.Find ("Ethan"));
		// (0, 1, 0) is the position load gives char_ethan_body.
		Assert.Equal (new Vector3 (0, 1, 0), position ("explosion(Clone)"));
		play ("click Main Menu | Play Again");
		Assert.Contains ("[button] Play Game", play ("wait 1"));
		Assert.Equal (0, card.redCard);
		Assert.Equal (0, player_health.healthOver);
	}

	[Fact]
	public void level_complete_and_play_again () {
		start ();
		Assert.Contains ("[box] Level 1 Complete / Level 2 Coming Soon", play ("enter finish_cube"));
		play ("click Main Menu | Play Again");
		string menu = play ("wait 1");
		Assert.Contains ("[button] Play Game", menu);
		Assert.DoesNotContain ("Level 1 Complete", menu);
	}

	// The rules the jobs rest on.

	[Fact]
	public void door_without_its_card_hints_and_an_open_door_never_closes () {
		start ();
		// b_door is index 2, so its closed point is (20, 0, 20).
		Assert.Contains ("[box] You Need Appropriate Card to open this Door", play ("enter b_door", "wait 5"));
		Assert.Equal (new Vector3 (20, 0, 20), position ("b_door"));
		Assert.DoesNotContain ("You Need", play ("exit b_door"));
		// Leaving and entering again after opening must not close it.
		play ("enter blue_card", "enter b_door", "wait 5", "exit b_door", "enter b_door", "wait 5");
		Assert.Equal (new Vector3 (20, 3, 20), position ("b_door"));
	}

	[Fact]
	public void ship_doors_make_shield_passable_and_solid_again () {
		start ();
		// Without the ship card, the shield stays solid and the host refuses.
		Assert.Contains ("ship_shield blocks the way", play ("enter w_door_entry", "enter ship_shield"));
		play ("exit w_door_entry", "enter ship_card", "enter w_door_entry");
		Assert.True (trigger ("ship_shield") && trigger ("t_door"));
		play ("enter w_door_midway");
		Assert.False (trigger ("ship_shield") || trigger ("t_door"));
		play ("exit w_door_entry", "enter w_door_entry", "enter w_door_exit");
		// After the exit door, t_door is expected to be solid again.
		Assert.Contains ("t_door blocks the way", play ("enter t_door"));
	}

	[Fact]
	public void medipack_caps_health_at_100 () {
		start ();
		// Two hits leave less missing health than the Medipack restores, so the result tests the
		// cap.
		play ("hit", "hit", "enter Medipack");
		Assert.Equal (100, ethan ().currentHealth);
	}

	[Fact]
	public void game_over_tells_oxygen_and_both () {
		start ();
		// Two hundred frames inside the smoke, its Enter frame and 199 waits.
		Assert.Contains ("You ran out of Oxyzen", play ("enter Fluffy Smoke", "wait 199"));
		play ("click Main Menu | Play Again", "click Play Game", "wait 1");
		// Water stays inside for 100 frames; Spurt is then inside for 51 while the water still is.
		string over = play ("enter submerged_water_tile", "wait 99", "enter Spurt", "wait 50");
		Assert.Contains ("[box] Game Over / You ran out of Health and Oxyzen", over);
	}
}
