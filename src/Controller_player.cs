/*
 * Drives the paddle: each frame it moves with the horizontal axis, is clamped between the objects
 * tagged leftborder and rightborder, fires bullets while fire is enabled and ammo remains, and
 * takes its width from the bigger or smaller flags. Awake resets the static game state that other
 * scripts read and change, such as the falling block taking lives. OnGUI shows that state as a row
 * of labels.
 */
using UnityEngine;

[System.Serializable]
public class Controller_player : MonoBehaviour {

	public float leftmost;
	public float rightmost;
	public float initial_leftmost;
	public float initial_rightmost;
	public int speed;
	public int level_number;
    [System.NonSerialized] public static int blocks_counter;

    [System.NonSerialized]// accessible in other files
	public static int score;

    [System.NonSerialized]// accessible in other files
	public static int lives;

    [System.NonSerialized]// accessible in other files
	public static int level;

	[System.NonSerialized] // allow fire at key press
	public static bool fireOn;

    [System.NonSerialized] // amount of bullets fired or picked up
	public static int bullets_amount;

	[System.NonSerialized]
	public static bool playerBigger;

	[System.NonSerialized]
	public static bool playerSmaller;

	public bool moveleft;
	public bool moveright;
	public Rigidbody bullet;
	public Material normal_player;
	public GUISkin theme;

	public void Awake () {

		blocks_counter =0;
		score = 0;
		lives = 3;
		// The HUD level comes from this instance's inspector value, not from
		// Controller_settings.level.
		level = level_number;
		bullets_amount = 0;
		fireOn = false;
		playerBigger = false;
		playerSmaller = false;
		moveright = true;
		moveleft = true; 

		Vector3 temp_pos = transform.position; 
		// Puts the paddle at the world height of a point 30 pixels above the screen bottom, 5
		// units from the camera.
		temp_pos.y = Camera.main.ScreenToWorldPoint(new Vector3(0, 30, 5)).y; 
		transform.position = temp_pos;

		initial_leftmost = GameObject.FindGameObjectWithTag("leftborder").transform.position.x;
		initial_rightmost = GameObject.FindGameObjectWithTag("rightborder").transform.position.x;

		// These use the full width as margin; Update recomputes both limits every frame with half
		// the width.
		leftmost = GameObject.FindGameObjectWithTag("leftborder").transform.position.x +  transform.localScale.x;
		rightmost = GameObject.FindGameObjectWithTag("rightborder").transform.position.x - transform.localScale.x;

		// A name equal to the placeholder prompt becomes guest plus a number from 100 to 998, as
		// Random.Range excludes the int upper bound.
		if(PlayerPrefs.GetString("pname") == "Please enter your name"){
			int name_number = Random.Range(100, 999);
			PlayerPrefs.SetString("pname", "guest"+ name_number);
		}
	}
	public void Update () {

		float x = Input.GetAxis ("Horizontal") * Time.deltaTime * speed;
		transform.Translate (Vector3.right * x);

		// boost player speed
		if (Input.GetKey(KeyCode.LeftShift)) {
			x = Input.GetAxis ("Horizontal") * Time.deltaTime * speed * 1.5f;
			transform.Translate (Vector3.right * x);
		}

		// Half the width keeps the paddle's edge at the border, and recomputing means a width
		// change below takes effect next frame.
		leftmost = GameObject.FindGameObjectWithTag("leftborder").transform.position.x +  transform.localScale.x/2;
		rightmost = GameObject.FindGameObjectWithTag("rightborder").transform.position.x - transform.localScale.x/2;

			if (transform.position.x < leftmost) {
				Vector3 temp_pos = transform.position; 
				temp_pos.x = leftmost; 
				transform.position = temp_pos;
			} 

	if (transform.position.x > rightmost) {
			Vector3 temp_pos = transform.position; 
			temp_pos.x = rightmost; 
			transform.position = temp_pos;
		}

		if (Input.GetKeyDown(KeyCode.Space) && fireOn == true && bullets_amount > 0) {			
			Instantiate(bullet, transform.position, transform.rotation);	
			bullets_amount -=1;
			// Spending the last bullet restores the normal material; fireOn itself stays set.
			if(bullets_amount ==0)
				gameObject.renderer.material = normal_player;
		}

		// Reapplied every frame; if both flags are true, the width of 3 wins because it is set
		// last.
		if (playerBigger == true) {
			Vector3 scale = transform.localScale; 
			scale.x = 6; 
			transform.localScale = scale;
		}
		if (playerSmaller == true) {
			Vector3 scale = transform.localScale; 
			scale.x = 3; 
			transform.localScale = scale;
		}
	}
	public void OnGUI () { 
				GUI.skin = theme; 
				float temp_x = GameObject.FindGameObjectWithTag("leftborder").transform.position.x;
				temp_x+= 70;
			GUI.contentColor = Color.yellow;
				GUI.Label (new Rect (temp_x, 5, 175, 100), "Current Score: " + score + "/"+blocks_counter); 
			GUI.contentColor = Color.yellow;
				GUI.Label (new Rect (temp_x+160, 5, 150, 100), "Current Lives: " + lives); 
			GUI.contentColor = Color.yellow;
				GUI.Label (new Rect (temp_x+300, 5, 150, 100), "Level: " + level); 
			GUI.contentColor = Color.yellow;
				GUI.Label (new Rect (temp_x+375, 5, 150, 100), "Bullets: " + bullets_amount); 
			GUI.contentColor = Color.yellow;
				GUI.Label (new Rect (temp_x+475, 5, 450, 100), "Player Name: " + PlayerPrefs.GetString("pname")); 
			GUI.contentColor = Color.yellow;
				GUI.Label (new Rect (temp_x+675, 5, 150, 100), "Total Score: " + Controller_mainmenu.total_score); 
	}			 
}
