/*
 * Shows the high-score screen and stores scores in PlayerPrefs. Names are kept as a string array
 * under the key Names, and each player's best total sits under a key equal to the name. Start
 * clears the static myOutput and calls PrintScores, which builds at most five lines ordered by
 * score for OnGUI to draw each frame. SaveScores adds the current pname to Names if it is absent,
 * then stores Controller_mainmenu.total_score when it beats the saved value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 

using UnityScript.Lang;

[System.Serializable]
public class Controller_highscores : MonoBehaviour
{
	public GUISkin theme;
    public UnityScript.Lang.Array myArrayOfHighScores = new UnityScript.Lang.Array();
	/// <summary>
	/// This is static, so its text outlives any one instance. Start resets it because PrintScores
	/// only appends.
	/// </summary>
	public  static string myOutput = string.Empty;

	// Use this for initialization
	public virtual void Start ()
	{		
		myOutput = string.Empty;

		PrintScores ();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin = theme;
		GUI.Label (new Rect(150, 50, 500, 30), "HIGH SCORES");
		GUI.Label (new Rect (150, 150, 2000, 600), myOutput);
		
		if (GUI.Button(new Rect(150, 500, 150, 50), "Main Menu"))
			Application.LoadLevel(0);
	}
	
	// Calls the embedded class
	public virtual void SaveScore ()
	{
		Controller_embedded_print_scores embeddedScores = Camera.main.gameObject.GetComponent(typeof(Controller_embedded_print_scores)) as Controller_embedded_print_scores;
		embeddedScores.SaveScores();
	}
	
	public virtual void PrintScores ()
	{		
		Hashtable dicScores = new Hashtable();
		UnityScript.Lang.Array sortedValues = new UnityScript.Lang.Array();
		
		foreach(string name in PlayerPrefsX.GetStringArray("Names")) {
			int value = PlayerPrefs.GetInt(name);
									
			dicScores.Add(name, value);
			sortedValues.Push(value);
		}
	    // Sorting and then reversing leaves the scores in descending order.
	    sortedValues.sort();
		sortedValues.reverse();
		
		// For each score, every name holding it is added. If two names share 10, both lines are
		// added twice, and the Contains check below keeps one copy of each.
		foreach (int valueGot in sortedValues) {				
			foreach (DictionaryEntry pair in dicScores) {
			   				
				if (pair.Value.Equals(valueGot)) {
					myArrayOfHighScores.Push(pair.Key + " Scored: " + valueGot);
				} 
			} 
		}//foreach

		List<string> values=new List<string>();
		foreach(string line in myArrayOfHighScores) {
			if(!values.Contains(line)) {
				values.Add(line);
			}
		}//foreach
		
		// Output is capped at five lines; with three saved names, only three are shown.
		int maxNames = 0;
		if(values.Count > 5)
			maxNames = 5;
		else
			maxNames = values.Count;
		
		for(int i=0; i < maxNames; i++)
			myOutput += values[i] + "\n\n";
		
		print(myOutput);
		
	}//printscores
	
	public static void SaveScores ()
	{
		string[] namesArray = PlayerPrefsX.GetStringArray("Names");
  		int totalScoreToBeSaved = Controller_mainmenu.total_score;
  		string playerNameToSave = PlayerPrefs.GetString("pname");
  		bool playerDefined = false;
  		int counter = 0;

  		// make sure the name is not an Empty one
  		if(playerNameToSave != string.Empty) {
  			// if there's name array then already add the name
  			// and update the highscores values

  			foreach(string name in PlayerPrefsX.GetStringArray("Names")) {
				if(name == playerNameToSave) 
					playerDefined = true; 
			}
  			
  			// A new name goes into a fresh array one longer than the old one. The old names are
  			// copied in first and the new name is placed last.
  			if(!playerDefined) {
  				// empty array?
  				if(namesArray.Length == 0) {
					namesArray = new string[1];
					namesArray[0] = playerNameToSave;
					PlayerPrefsX.SetStringArray("Names", namesArray);
				} else if (namesArray.Length > 0) {
	    			string[] newNamesArray=new string[namesArray.Length+1];
					
					foreach(string name in namesArray){
						newNamesArray[counter]=name;
						counter++;
					}
					
					newNamesArray[counter] = playerNameToSave;
					PlayerPrefsX.SetStringArray("Names", newNamesArray);
				}
  			}

  			// update the highscores
  			if(PlayerPrefs.HasKey("pname")) {
  				// GetInt returns 0 for a name never saved, so any positive total is stored on the
  				// first save.
  				int prevScore = PlayerPrefs.GetInt(playerNameToSave);
  				if(totalScoreToBeSaved > prevScore)
  					PlayerPrefs.SetInt(playerNameToSave, totalScoreToBeSaved);
  			}
  		}
	}//savescores
	
}
