using UnityEngine;


[System.Serializable]
public class Controller_special_block_bullet : MonoBehaviour {

	public Rigidbody bonus_type_object;
	public void Start () {
			
	}
	
	public void Update () {
		
		transform.Translate (Vector3.down*.2f);
	}
	public void OnTriggerEnter(Collider otherObject){
		// This else belongs to the lives check, so only a hit on the paddle with no lives left
		// ends the game.
		if(otherObject.gameObject.tag =="player")		
		if(Controller_player.lives > 0){
			Controller_player.lives -=1;
			Destroy (gameObject);					
			
			// Show the remaining lives in red and spawn the bonus object where the projectile hit.
			Controller_display_bonus.bonus_message = Controller_player.lives+ " Lives Left";
			Controller_display_bonus.message_color = Color.red;
			Instantiate(bonus_type_object, transform.position, transform.rotation);
		}
		else{
			print ("GAME OVER");
			Destroy (gameObject);					
			Controller_settings.level =1;
			Application.LoadLevel(0);
		}

	} 

	/// <summary>
	/// Remove projectiles that leave the camera view so they do not pile up.
	/// </summary>
	public void OnBecameInvisible()
	{
		Destroy (gameObject);
	}
}
