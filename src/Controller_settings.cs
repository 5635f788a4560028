/*
 * Runs the screen between levels: Start advances the static level and picks a message, and OnGUI
 * shows it with a button that loads the scene at that build index and a Save button for high
 * scores.
 */
using UnityEngine;

[System.Serializable]
public class Controller_settings : MonoBehaviour {

	public GUISkin theme;

    [System.NonSerialized]
	public static string mainmenu_message;
	public int level_number;

    [System.NonSerialized]
	public static int level;
	public  void Start () {
	
		// Traced: 0 becomes 1 then 2, showing completed level 1; 3 becomes 4, showing the final
		// message and wrapping to 1.
		if (level == 0)
						level = 1;
				level ++;
				if (level >1)
						mainmenu_message = "You have completed level " + (level-1);
				else
						mainmenu_message = "Click to Start Play";

				if (level >3) {
						mainmenu_message = "Congratulations You Have Completed All Levels";						
						level=1;
				}

	}
	public  void OnGUI(){ 
		float origin_x= Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x;
		float origin_y= Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y;
		GUI.skin = theme;
		if(mainmenu_message != null)
		GUI.Label (new Rect (origin_x-150, origin_y-280, 800, 30), mainmenu_message); 
		GUI.backgroundColor = Color.green; 
		if (GUI.Button(new Rect(origin_x-140, origin_y+90, 150, 50), "Start Level "+ level)) { 
			Application.LoadLevel (level);
		} 

		GUI.backgroundColor = Color.yellow; 
		if (GUI.Button(new Rect(origin_x+20, origin_y+90, 150, 50), "Save")) { 
			Controller_highscores.SaveScores();
		} 
	}
	public  void Update () {
	
	}
}
