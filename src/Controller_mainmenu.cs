/*
 * Draws the main menu on every OnGUI call. It shows a name field whose text is written to
 * PlayerPrefs under pname, a title label, and buttons that load scene 5, load scene level_number
 * or quit. Each call also sets the static total_score to 0.
 */
using UnityEngine;

[System.Serializable]
public class Controller_mainmenu : MonoBehaviour
{
	public GUISkin theme;
    public string playername;
    public static string mainmenu_message;
	public static int total_score;

	public int level_number;
	
	public virtual void OnGUI ()
	{
		// no points left
		total_score = 0;

        float button_point_x;
        float button_point_y;
        
        // depend the position of the button on the screen
        button_point_x = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x;
        button_point_y = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y;
        
        GUI.skin = theme;

        playername = GUI.TextField(new Rect(button_point_x-145, button_point_y-260, 200, 25), playername);
        // The name is written on every GUI call, so a later save reads whatever the field last
        // held.
        PlayerPrefs.SetString("pname", playername);

        GUI.backgroundColor = Color.yellow;
        // A null message shows the welcome text; any other mainmenu_message replaces it.
        if(mainmenu_message == null)
            GUI.Label(new Rect(button_point_x-180, button_point_y-300, 350, 30), "Welcome to Breakout!");
        else
            GUI.Label(new Rect(button_point_x-180, button_point_y-300, 350, 30), mainmenu_message);
		
		if (GUI.Button(new Rect(button_point_x-300, button_point_y+90, 150, 50), "High Scores"))
			Application.LoadLevel(5);

		GUI.backgroundColor = Color.green;
		if (GUI.Button(new Rect(button_point_x-140, button_point_y+90, 150, 50), "New Game!"))
			Application.LoadLevel(level_number);
		
		GUI.backgroundColor = Color.red;
		if (GUI.Button(new Rect(button_point_x+20, button_point_y+90, 150, 50), "Quit"))
			Application.Quit();	
	}

	public virtual void Start ()
	{
			
	}
	
	public virtual void Update ()
	{
			
	}

    public virtual void Main ()
    {
        playername = "Please enter your name";
    }
}
