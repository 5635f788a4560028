using UnityEngine;

[System.Serializable]
public class Controller_bonus : MonoBehaviour
{
	public int bonus_type;
	public int rnd_bonus_material;

	public Material fire_player;
	public Material[] bonuses_materials;

	public Rigidbody bonus_type_object;
	

	public Controller_bonus () {}
	
	/// <summary>
	/// Picks a random effect and one of two looks when the bonus appears.
	/// </summary>
	public virtual void Start ()
	{
		// The possible options are 1, 2, 3, and 4
		bonus_type = Random.Range(1,5);
		
		// After the bonus has been created randomly assign it one of the first two bonus materials
		rnd_bonus_material = Random.Range(0,2);
		gameObject.renderer.material = bonuses_materials[rnd_bonus_material];
	}
	
	public virtual void Update ()
	{
		
		// Fixed step per frame, so the fall speed depends on frame rate.
		transform.Translate(Vector3.down*0.08f);
	}
	
	// Called when the bonus runs into another object
	public virtual void OnTriggerEnter (Collider otherObject)
	{
			if(otherObject.gameObject.tag == "player") {
				// Destroy takes effect at the end of the frame, so the code below still runs.
				Destroy (gameObject);
				
				if (bonus_type == 1) {
					Controller_player.fireOn = true;
					// Bullets stack: each fire bonus adds five to whatever is left.
					Controller_player.bullets_amount = Controller_player.bullets_amount + 5;
					otherObject.gameObject.renderer.material = fire_player;
					Controller_display_bonus.bonus_message = "+5 Bullets";
					Controller_display_bonus.message_color = Color.green;
					Instantiate (bonus_type_object, transform.position, transform.rotation);
				}
				
				if (bonus_type == 2) {
					Controller_player.playerBigger = true;
					Controller_display_bonus.bonus_message = "Big Paddle Bonus";
					Controller_display_bonus.message_color = Color.green;
					Instantiate (bonus_type_object, transform.position, transform.rotation);
				}
				
				if (bonus_type == 3) {
					Controller_player.playerSmaller = true;
					Controller_display_bonus.bonus_message = "Small Paddle";
					Controller_display_bonus.message_color = Color.red;
					Instantiate (bonus_type_object, transform.position, transform.rotation);
				}
				
				if (bonus_type == 4) {
					// An extra life adds to the count the ball checks on reaching the bottom
					// border.
					Controller_player.lives = Controller_player.lives + 1;
					Controller_display_bonus.bonus_message = "+1 Live";
					Controller_display_bonus.message_color = Color.green;
					Instantiate (bonus_type_object, transform.position, transform.rotation);
				}

			}
		
	}
	
	// When the bonus is no longer rendered by the camera, meaning it went off of the screen
	public virtual void OnBecameInvisible ()
	{
		Destroy(gameObject);
	}
}
