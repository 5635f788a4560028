// Standard " import statements "
using UnityEngine;

// need to serialize the class for the Editor to work with it
// classes that derive from MonoBehaviour are serialized by default
[System.Serializable]
public class Controller_ball : MonoBehaviour
{
public 	Rigidbody bonus;
public 	int ballSpeed;

public 	bool top_left;
public 	bool top_right;
public 	bool bottom_left;
public 	bool bottom_right;

public 	Rigidbody hard_block_bullet;
public 	Rigidbody bonus_type_object;

	public Controller_ball () {}
	
	public virtual void Start ()
	{
		top_left = false;
		top_right = true;
		bottom_left = false;
		bottom_right = false;

        // Get a random number between -8 and 7 and assign it to the ball x-axis
        int randomPositionNum = Random.Range(-8,8);
		Vector3 ballPosition = transform.position;
		ballPosition.x = randomPositionNum;
		transform.position = ballPosition;
		
		
	}
	
	public virtual void Update ()
	{
				// Distance per frame scales with frame time, so ball speed stays the same at any
				// frame rate.
				float moveMore = ballSpeed*Time.deltaTime;

		// movin balls diagonally after collision with the paddle
			if (bottom_right) {
				transform.Translate (Vector3.down*moveMore);
				transform.Translate (Vector3.right*moveMore);
			}
			
			if (bottom_left) {
				transform.Translate (Vector3.down*moveMore);
				transform.Translate (Vector3.left*moveMore);
			}
			
			if (top_right) {
				transform.Translate (Vector3.up*moveMore);
				transform.Translate (Vector3.right*moveMore);
			}
			
			if (top_left) {
				transform.Translate (Vector3.up*moveMore);
				transform.Translate (Vector3.left*moveMore);
			}
	}
	
	// Called when an object runs into the ball or when the ball runs into another object
	public virtual void OnTriggerEnter (Collider otherObject)
	{
	// Paddle check 
				if (otherObject.gameObject.tag == "player") {
					// Half the paddle's x scale: how far each half reaches from the paddle centre.
					float halfWidth = otherObject.gameObject.transform.localScale.x/2;
					float paddleCentre = otherObject.gameObject.transform.position.x;
					// Ball x from the paddle centre up to half its width sets a rightward bounce.
					if( transform.position.x >= paddleCentre && transform.position.x < paddleCentre + halfWidth ) {
						// if ball is on the right bounce it to the right	
						bottom_right = true;
						bottom_left = false;
					}
				
					// Ball x from half the width left of the centre up to the centre sets a leftward
					// bounce; outside both ranges neither flag changes.
					if( transform.position.x >= paddleCentre - halfWidth && transform.position.x < paddleCentre) {
						// if ball is on the left bounce it to the left
						bottom_right = false;
						bottom_left = true;
					}

					// The bottom flags are only scratch values here: they choose the upward
					// direction and are cleared right after.
					if(bottom_right) {
						top_left = false;
						top_right = true;
					}

					if(bottom_left) {
						top_left = true;
						top_right = false;
					}

				bottom_left = false;
				bottom_right = false;
				}
	
	// Border check (Right and Left)

				if (otherObject.gameObject.tag == "rightborder") {
					// Only the horizontal half of the direction flips; vertical motion is kept.
					if( bottom_right ) {
						bottom_left =  true;
						bottom_right = false;
					}
					if( top_right ) {
						top_left = true;
						top_right = false;
					}
				}
				
				if (otherObject.gameObject.tag == "leftborder") {
					if( bottom_left ) {
						bottom_right =  true;
						bottom_left = false;
					}
					if( top_left ) {
						top_right = true;
						top_left = false;
					}
				}

// Upper border check
				
				if (otherObject.gameObject.tag == "topborder") {
					// Hitting the top keeps horizontal motion and turns the ball downward.
					if( top_left ) {
						bottom_left =  true;
						top_left = false;
					}
					if( top_right ) {
						bottom_right = true;
						top_right = false;
					}
				}
				
// Lower border check
				if (otherObject.gameObject.tag == "bottomborder") {
					// With lives left one is spent and the ball is put back at the paddle; at zero
					// the game ends.
					if(Controller_player.lives > 0) {
						Controller_player.lives--;
						
						//automatically move the ball to the player
						
						float playerX = GameObject.FindGameObjectWithTag("player").transform.position.x;
						Vector3 newPosition = transform.position;
						newPosition.x = playerX;
						transform.position = newPosition;
						float playerY = GameObject.FindGameObjectWithTag("player").transform.position.y;
						newPosition = transform.position;
						newPosition.y = playerY;
						transform.position = newPosition;
						// The ball is kept on the same z plane as the blocks.
						newPosition = transform.position;
						newPosition.z = 5;
						transform.position = newPosition;
						
						// and the direction back to up and right
						
						top_left = false; 
						top_right = true;
						bottom_left = false;
						bottom_right = false;

						// The display object reads these statics in its Start, so they must be set
						// before the Instantiate below.
						Controller_display_bonus.bonus_message = Controller_player.lives+" Lives Left";
						Controller_display_bonus.message_color = Color.red;
						Instantiate(bonus_type_object, transform.position, transform.rotation);
					} else {
							Destroy (gameObject);
							// Resetting the level and saving scores must happen before the menu
							// scene loads.
							Controller_settings.level = 1;
              Controller_highscores.SaveScores();
              Application.LoadLevel(0);
					}
	}
	
	
// Hard block check		
				if (otherObject.gameObject.tag == "hardblock") {
					// Vertical direction is flipped, horizontal kept; else-if prevents flipping
					// twice in one hit.
					if(top_left || top_right) {
						if(top_left) {
							bottom_left = true;
							top_left = false;
						}
						
						if(top_right) {
							bottom_right = true;
							top_right = false;
						}
					}
					
					else if(bottom_right || bottom_left) {
						if(bottom_right) {
							top_right = true;
							bottom_right = false;
						}

						if(bottom_left) {
							top_left = true;
							bottom_left = false;
						}
					}
					// Spawns the object assigned as hard_block_bullet at the ball's position on
					// every hard block hit.
					Instantiate (hard_block_bullet, transform.position, transform.rotation); 
					
				}
	
	
// Block check
				if (otherObject.gameObject.tag == "block") {
					// The level score and the running total both rise, so the total carries across
					// levels.
					Controller_player.score++;
          Controller_mainmenu.total_score++;
					if(top_left || top_right) {
						if(top_left) {
							bottom_left = true;
							top_left = false;
						}
						
						if(top_right) {
							bottom_right = true;
							top_right = false;
						}
					}
					
					else if(bottom_right || bottom_left) {
						if(bottom_right) {
							top_right = true;
							bottom_right = false;
						}

						if(bottom_left) {
							top_left = true;
							bottom_left = false;
						}
						
					}
					Destroy (otherObject.gameObject);
					
					//Bonus creation
                        if(Controller_player.score % 5 == 0) Instantiate (bonus, transform.position, transform.rotation);
					// When the score equals the number of generated blocks the level is over.
					if(Controller_player.score == Controller_player.blocks_counter)
						Application.LoadLevel(4);
				}
		
	}
}
