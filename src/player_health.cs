/*
 * Tracks the player's health and oxyzen, applies damage and recovery from triggers and particles,
 * and draws the HUD, including the card wallet. OnTriggerEnter sets the isInTrigger and isInWater
 * flags, and OnTriggerStay keeps draining while those flags are set. Update refills oxyzen outside
 * water and ends the game when either value runs out, setting the static healthOver and
 * gameOverMessage that generalscript reads. The finish_cube trigger sets the static game_status
 * that brings up the level-complete screen.
 */
using UnityEngine;

public class player_health : MonoBehaviour {
	public int maxHealth = 100;
	public int currentHealth = 100;
	
	public int healthDecreaseInTrigger = 1;
	/// <summary>
	/// Serves as both the drain step in water and the per-frame refill step in Update.
	/// </summary>
	public int oxyzenDecreaseInTrigger = 1;
	
	public int maxOxyzen = 200;
	public int currentOxyzen = 200;
	private int isInTrigger = 0;
	private int isInWater = 0;
	
	/// <summary>
	/// Built in Start and drawn in white beneath the coloured bars that show the current values.
	/// </summary>
	private string maxHealthBars = string.Empty;
	private string maxOxyzenBars = string.Empty;

	public static int healthOver = 0;
	
	public static string game_status = string.Empty;
	public static string gameOverMessage = string.Empty;
	
	public GameObject destroy_player;
	public Vector3 tmp1;

	/// <summary>
	/// Collider names matched exactly in OnTriggerEnter; touching any of them starts health damage.
	/// </summary>
	private string[] hurting_obstacle = new string[]{	"tunnel1_groundfire", 
														"tunnel1_largeflame", "Spurt",
														"Flame Enchant 1", "Flame Enchant 2", 
														"Flame Enchant 3", "Flame Enchant 4",
														"red_laser", "Fire Spray"
													};
	
	public int h;
	public int o;
	
	// Use this for initialization
	void Start () {
		// The 50 bars match the scaling in OnGUI, where full health 100/2 and full oxyzen 200/4
		// both give 50.
		for(int count = 1; count <= 50; count++) {
			maxHealthBars = maxHealthBars + "|";
			maxOxyzenBars = maxOxyzenBars + "|";
		}
	}

	// Update is called once per frame
	void Update () {
		// Refills one step per frame while out of water; with the defaults, going from 100 back to
		// 200 takes 100 frames.
		if (isInWater == 0 && currentOxyzen < maxOxyzen) {
			currentOxyzen += oxyzenDecreaseInTrigger;
		}
		if (currentOxyzen <= 0 || (currentHealth <= 0 && healthOver == 0) ) {
			healthOver = 1;
			destroy_player.transform.position = GameObject.Find ("char_ethan_body").transform.position;
			Instantiate (destroy_player);
			Destroy (gameObject);
			
			// Destroy takes effect at the end of the frame, so the message is still set here, and
			// running out of both wins over running out of either alone.
			if (currentOxyzen <= 0 && currentHealth <= 0) {
				gameOverMessage = "You ran out of Health and Oxyzen";
			} else if (currentOxyzen <= 0){
				gameOverMessage = "You ran out of Oxyzen";
			} else if (currentHealth <= 0){
				gameOverMessage = "You ran out of Health";
			}
		}
	}
	
	void OnGUI() {
		string h_bar = string.Empty;
		// Integer scaling to the 50-bar width: 73 health gives 36 bars, and 150 oxyzen gives 37.
		h = currentHealth / 2;
		o = currentOxyzen / 4;
		for(int count = 1; count <= h; count++) {
			h_bar = h_bar + "|";
		}
		GUI.Box (new Rect (10, 10, 170, 50), string.Empty);
		GUI.color = Color.white;
		GUI.Label (new Rect (15, 10, 170, 50), "Player Health: " + currentHealth + "/" + maxHealth);
		GUI.Label (new Rect (15, 30, 170, 50), maxHealthBars);
		GUI.color = Color.red;
		// Drawn in the same rect after the white full bar, so the red run overlays it and shows
		// what remains.
		GUI.Label (new Rect (15, 30, 170, 50), h_bar);
		
		string o_bar = string.Empty;
		for(int count = 1; count <= o; count++) {
			o_bar = o_bar + "|";
		}
		GUI.Box (new Rect (10, 70, 170, 50), string.Empty);
		GUI.color = Color.white;
		GUI.Label (new Rect (15, 70, 170, 50), "Player Oxyzen: " + currentOxyzen + "/" + maxOxyzen);
		GUI.Label (new Rect (15, 90, 170, 50), maxOxyzenBars);
		GUI.color = Color.blue;
		GUI.Label (new Rect (15, 90, 170, 50), o_bar);

		GUI.Box (new Rect (10, 130, 170, 120), string.Empty);
		GUI.color = Color.white;
		GUI.Label (new Rect (15, 130, 170, 30), "My Wallet");

		// Each card label is black until its flag in card is 1, and then it takes that card's
		// colour.
		GUI.color = Color.black;
		if (card.yellowCard == 1) {
			GUI.color = Color.yellow;
		}
		GUI.Label (new Rect (15, 150, 170, 30), "Yellow Card");

		GUI.color = Color.black;
		if (card.greenCard == 1) {
			GUI.color = Color.green;
		}
		GUI.Label (new Rect (15, 170, 170, 30), "Green Card");

		GUI.color = Color.black;
		if (card.blueCard == 1) {
			GUI.color = Color.blue;
		}
		GUI.Label (new Rect (15, 190, 170, 30), "Blue Card");

		GUI.color = Color.black;
		if (card.redCard == 1) {
			GUI.color = Color.red;
		}
		GUI.Label (new Rect (15, 210, 170, 30), "Red Card");

		GUI.color = Color.black;
		if (card.shipCard == 1) {
			GUI.color = Color.white;
		}
		GUI.Label (new Rect (15, 230, 170, 30), "Ship Card");

		GUI.Box (new Rect (10, 260, 170, 100), string.Empty);
		GUI.color = Color.white;
		GUI.Label (new Rect (15, 260, 170, 30), "Objective");
		GUI.Label (new Rect (15, 280, 170, 70), "Find your way to your Space Rocket Ship through the burning space station and escape into the Galaxy");

		if (healthOver == 1) {
			
		}
	}
	
	/// <summary>
	/// Entering costs one step; OnTriggerStay keeps draining while the flag holds.
	/// </summary>
	void  OnTriggerEnter (Collider other) {
		for(int count = 0; count < hurting_obstacle.Length; count++) {
			if (other.name == hurting_obstacle [count]) {
				isInTrigger = 1;
				currentHealth = currentHealth - healthDecreaseInTrigger;	
			}
		}
		if (other.name == "submerged_water_tile" || other.name == "Fluffy Smoke") {
			currentOxyzen = currentOxyzen - oxyzenDecreaseInTrigger;
			isInWater = 1;
		}
		
		if (other.name == "finish_cube") {
			game_status = "level one complete";
		}
		
		if (other.name == "Medipack") {
			other.renderer.enabled = false;
			other.isTrigger = false;
			// Heals 20, capped at maxHealth: 90 becomes 100 and 70 becomes 90; the pack was made
			// hidden and solid just above, so it stops firing trigger events.
			if (currentHealth + 20 <= maxHealth) {
				currentHealth += 20;
			} else {
				currentHealth = maxHealth;
			}
		}
	}
	
	/// <summary>
	/// Unity calls this for each overlapping trigger on every physics step, and each call drains
	/// one step while a flag is set.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if (isInTrigger == 1) {
			currentHealth -= healthDecreaseInTrigger;
		}
		if (isInWater == 1) {
			currentOxyzen -= oxyzenDecreaseInTrigger;
		}
	}
	
	/// <summary>
	/// Leaving any trigger clears both flags.
	/// </summary>
	void OnTriggerExit(Collider other) {
		isInTrigger = 0;
		isInWater = 0;
	}

	/// <summary>
	/// Each particle collision costs 2 health.
	/// </summary>
	void OnParticleCollision() {
		currentHealth -= 2;
	}
}
