using UnityEngine;

[System.Serializable]
public class Controller_bullet : MonoBehaviour
{
	public Rigidbody bonus;

	// Material instance of the green color
	public Material greenMaterial;
	
	public Controller_bullet () {}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
		// Moves one unit up per frame regardless of frame time.
		transform.Translate(Vector3.up);
				
	}
	
	public virtual void OnTriggerEnter (Collider otherObject)
	{
		// Destroying the normal block
		if(otherObject.gameObject.tag == "block") {
			// The bullet is used up on any block hit.
			Destroy (gameObject);
			Destroy (otherObject.gameObject);
			
			Controller_player.score++;
			Controller_mainmenu.total_score++;
		
			// Increment to the next level if player has finished the current one
			if(Controller_player.score == Controller_player.blocks_counter) {
				print(Controller_settings.level);
				Application.LoadLevel(4);
			}
		}
		
		// Hard block check
		if(otherObject.gameObject.tag == "hardblock") {
			
			/*
			Get the hard block material color and compare it to the
			green material color to check if it's green.
			Then create the bonus depending on the color.
			*/
			if(otherObject.gameObject.renderer.sharedMaterial.ToString().ToLower() == 
						greenMaterial.ToString().ToLower())
				Instantiate (bonus, transform.position, transform.rotation);
			
				// The bullet is destroyed on a hard block whatever its colour.
				Destroy(gameObject);
		}
		
	}
	
	// When the bullet is no longer rendered by the camera, meaning it went off of the screen
	public virtual void OnBecameInvisible ()
	{
		Destroy(gameObject);
	}
}
