using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Controller_embedded_print_scores : MonoBehaviour
{
	public UnityScript.Lang.Array myArrayOfHighScores = new UnityScript.Lang.Array();
	
	public Controller_embedded_print_scores () {}
	
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
	
	/// <summary>
	/// Adds the current player name to the stored list if absent and keeps the higher of old and
	/// new score.
	/// </summary>
	public  virtual void SaveScores ()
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
  			
  			if(!playerDefined) {
  				// empty array?
  				if(namesArray.Length == 0) {
					namesArray = new string[1];
					namesArray[0] = playerNameToSave;
					PlayerPrefsX.SetStringArray("Names", namesArray);
				} else if (namesArray.Length > 0) {
	    			// Arrays are fixed size, so the list is copied into one a slot longer and the
	    			// name goes last.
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
  				// GetInt returns 0 for a name with no score yet, so any positive score is saved.
  				int prevScore = PlayerPrefs.GetInt(playerNameToSave);
  				if(totalScoreToBeSaved > prevScore)
  					PlayerPrefs.SetInt(playerNameToSave, totalScoreToBeSaved);
  			}
  		}
	}//savescores
}
