/*
 * Shows the static bonus_message in the static message_color as GUI text. It starts at x 0.45 and
 * y 0.12, then drifts upward until it is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Controller_display_bonus : MonoBehaviour
{
	public static string bonus_message;
	public static Color message_color;
	
	public Controller_display_bonus () {}
	
	public virtual void Start ()
	{
		guiText.text = bonus_message;
		guiText.material.color = message_color;
		Vector3 messagePosition = transform.position;
		messagePosition.x = 0.45f;
		transform.position = messagePosition;
		
		messagePosition = transform.position;
		messagePosition.y = 0.12f;
		transform.position = messagePosition;
	}
	
	public virtual void Update ()
	{
		
		// It rises 0.001 each frame from y 0.12 and is destroyed once it reaches 0.18, which takes
		// about 60 frames.
		if (transform.position.y >= 0.18f)
			Destroy (gameObject);
		else
			transform.Translate(Vector3.up*0.001f);
	}
}
