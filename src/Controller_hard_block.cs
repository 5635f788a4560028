/*
 * Moves a hard block back and forth at 0.1 units per frame. It turns around 3 units short of the x
 * positions of the objects tagged leftborder and rightborder, which are read once in Start. While
 * heading toward a border, it is green between 3 and 15 units from that border and black
 * elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class Controller_hard_block : MonoBehaviour
{
	public bool moveleft;
	public bool moveright;
	
	public float leftmost;
	public float rightmost;
	
	// Hard Block's materials: Green and Black
	public Material green_material;
	public Material black_material;
	
	public Controller_hard_block () {}
	
	public virtual void Start ()
	{
		moveleft = true;
		moveright = false;
		
		// check the position in which you need to move the hard blocks
		leftmost = GameObject.FindGameObjectWithTag("leftborder").transform.position.x;
		rightmost =	GameObject.FindGameObjectWithTag("rightborder").transform.position.x;
		
	}
	
	public virtual void Update ()
	{
		if (moveleft) {
				transform.Translate (Vector3.left*0.1f);
				
				// For example, with leftmost at -20 the block turns back once x drops below -17.
				// While moving left it is green for x between -17 and -5.
				if (transform.position.x < leftmost +3) {
					moveleft = false;
					moveright = true;
				}
				
				if(transform.position.x < leftmost + 15 && transform.position.x > leftmost + 3 )
					gameObject.renderer.material = green_material;
				else
					gameObject.renderer.material = black_material;
			}
			
			if (moveright) {
				transform.Translate (Vector3.right*0.1f);
				
				if (transform.position.x > rightmost-3) {
					moveleft = true; 
					moveright = false;
				}
				
				if(transform.position.x > rightmost - 15 && transform.position.x < rightmost - 3 )
					gameObject.renderer.material = green_material;
				else
					gameObject.renderer.material = black_material;
	
			}
	}
}
