/*
 * Draws the level-select menu. On start it requests an ad, waits briefly, then makes sure one
 * persistent user-data object exists. Each frame, Escape loads MainScene. OnGUI draws a box of
 * icon buttons whose lock state comes from the Level value in PlayerPrefs: zero-based level i
 * opens once the stored level reaches 8*i+1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable][ExecuteInEditMode()]
public class Lobby : MonoBehaviour {

public GUISkin menuSkin ;
	public GameObject userData;
	public LevelInfo[] slotData;
	public Vector2 buttonSize;
	public Texture lockTexture;
	public Vector2 lockSize;
	public Vector2 lockOffset;
	private int menuNumber = 0 ;
	public GUIStyle guiStyle;
	private float pageOffset =0f;
	private float pageNumber=0;


	IEnumerator  Start (){
		GameObject.Find ("AdsManager").SendMessage("ShowGameplayAd");
		yield return new WaitForSeconds(0.1F);
		
		GameObject data = null;
		GameObject levelCompleteText = null; 
		// UserData keeps itself across scene loads, so an existing clone is reused instead of a
		// second one being spawned.
		if (GameObject.Find ("UserData(Clone)")) {
			data = GameObject.Find ("UserData(Clone)");
			levelCompleteText = GameObject.FindGameObjectWithTag("LevelCompleteText");
			if(levelCompleteText != null)
				levelCompleteText.SetActive(false);
		}
		if (data == null)
			Instantiate (userData, transform.position, transform.rotation);
	}

	void  Update (){
        if(Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("MainScene");
	}
	
	void  OnGUI (){
        GUI.skin=menuSkin;

		if (slotData.Length > 0) {
			// Calculate the total width of all the buttons
			float menutotalwidth = ((4 )* buttonSize.x) + 30 ;
			GUI.BeginGroup (new Rect (Screen.width / 2 - menutotalwidth / 2, Screen.height / 2, menutotalwidth , buttonSize.y + 10),string.Empty, "Box");
				// Loop through all the levels
				for (int i = 0; i < slotData.Length; i++) {
					// Create a Vector2 to more easily store the current button
					Vector2 thismenubutton = new Vector2 (buttonSize.x * i + 5 + (i * 5), 5);
					
					// Each page shifts the buttons left by one group width less 5 units; page 0
					// shifts nothing.
					float pageShift =(menutotalwidth * pageNumber -(pageNumber*5f));
					Rect buttonRect = new Rect (thismenubutton.x - pageShift, thismenubutton.y, buttonSize.x, buttonSize.y);
					// Check if there is an icon to use
					if (slotData [i].Icon) {
						// GUI.Button returns true if the button is clicked
						if (GUI.Button (buttonRect, slotData [i].Icon)) {
							// Button 0 needs level 1 and button 2 needs level 17; a ComingSoon
							// Logo icon never loads and gets no lock.
							if(8*i+1<=PlayerPrefs.GetInt("Level"))
							{
								if(slotData [i].Icon.name != "ComingSoon Logo" )
								{
								Application.LoadLevel (slotData [i].sceneName);
								}
							}
						}

						if (8*i+1>PlayerPrefs.GetInt("Level"))
						{
							if(slotData [i].Icon.name != "ComingSoon Logo" )
							{
								GUI.Label(new Rect(thismenubutton.x - pageShift + lockOffset.x, thismenubutton.y + lockOffset.y, lockSize.x, lockSize.y),lockTexture);

								if(buttonRect.Contains(Event.current.mousePosition))
								{
									
									int requiredLevel = 8*i+1;
									 
									guiStyle = new GUIStyle();
									guiStyle.fontSize =50;
									guiStyle.normal.textColor = Color.red;
									GUI.Label(new Rect (thismenubutton.x + 100, thismenubutton.y, buttonSize.x, buttonSize.y/2),"Level "+requiredLevel , guiStyle);
								}		
							}
						}		
					}
				}
			
			GUI.EndGroup();
		}
	}
}
