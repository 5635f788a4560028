/*
 * Builds the block layout when the scene starts. Start calls generateBlocks, which picks a pattern
 * from Controller_player.level and hands each position to placeBlock. placeBlock clones the block
 * prefab, places it and adds one to Controller_player.blocks_counter.
 */
using UnityEngine;


[System.Serializable]
public class Controller_generate_blocks : MonoBehaviour
{
	public Rigidbody block;
	
	private int amountToMoveH;
	private int amountToMoveV;
	
	private bool moveright;
	private bool moveleft;
	private bool movedown;
	
	private int row;

	// Block materials
	public Material[] block_materials;
	
	public Controller_generate_blocks () {}
	
	public virtual void Start ()
	{
		amountToMoveH = 2;
		amountToMoveV = 2;
		
		moveright = true;
		moveleft =  false;

		row = 1;

		generateBlocks();
		
		gameObject.renderer.material = block_materials[2];
	}
	
	public virtual void Update ()
	{
	}
	
	
	public virtual void generateBlocks ()
	{
        // Level 1 fills only the even rows 6 and 8, with seven blocks each at x -9 to 9 in steps
        // of 3, giving 14 blocks.
        if(Controller_player.level == 1) {
			for(int rows = 5 ; rows < 9 ; rows++) {
				if(rows % 2 == 0) {
					for(int i = -3; i < 4; i++) {
						placeBlock(rows,i*3);
					}
				}
			}
		}

		// Level 2 fills the even rows 4, 6 and 8, with eleven blocks each at x -15 to 15, giving
		// 33 blocks.
		if(Controller_player.level == 2) {
			for(int rows = 3 ; rows < 9 ; rows++) {
				if(rows % 2 == 0) {
					for(int i = -5; i < 6; i++) {
						placeBlock(rows,i*3);
					}
				}
			}
		}

		// Level 3 fills every row from 5 to 8, with fifteen blocks each at x -14 to 14 in steps of
		// 2, giving 60 blocks.
		if(Controller_player.level == 3) {
			for(int rows = 5 ; rows < 9 ; rows++) {
				for(int i = -7; i < 8; i++) {
					placeBlock(rows,i*2);
				}
			}
		}
	}
	
	public virtual void placeBlock (int rowlevel, int xposition)
	{
		// Each clone starts at the generator's transform. It is then moved to the given x, to the
		// row as y and to z 5, and made a child of this object.
		Rigidbody new_block = (Rigidbody) Instantiate(block, transform.position, transform.rotation);
			
			Vector3 blockPosition = new_block.gameObject.transform.position;
			blockPosition.x = xposition;
	 		new_block.gameObject.transform.position = blockPosition;
			
			blockPosition = new_block.gameObject.transform.position;
			blockPosition.y = rowlevel;
	 		new_block.gameObject.transform.position = blockPosition;
		
			blockPosition = new_block.gameObject.transform.position;
			blockPosition.z = 5; // the block will always be sitting on the same z-axis
	 		new_block.gameObject.transform.position = blockPosition;
	 	  	new_block.gameObject.transform.parent = this.transform; // make it a child of blockGenerator
			
		// Placing a block adds one to this count, and it is compared with the score to tell when
		// the level is cleared.
		Controller_player.blocks_counter++;
	}
	
}
