/*
 * Keeps coins, level and experience across scenes, loading them from PlayerPrefs in Awake and
 * saving each change straight back. coins is the real total, while fluxCoins is the amount shown,
 * which Update moves toward it with a sound. Experience raises the level against a threshold that
 * doubles, rescales the experience bar and sends ad requests to the AdsManager object.
 */
using System;
using UnityEngine;




[Serializable]
public class UserData : MonoBehaviour
{
	// TextMesh of the users coins and level
	public TextMesh coinText;
	public TextMesh levelText;
	public TextMesh expText;
	public SpriteRenderer expBar ;
	public SpriteRenderer levelCompleteTxt ;
	
	// An array of all audio clips
	public AudioInfo[] audioInfo;
	
	// The amount of coins
	[HideInInspector]
	public float coins;
	
	[HideInInspector]
	public float fluxCoins;
	
	[HideInInspector]
	public int level;
	
	[HideInInspector]
	public float experience;
	[HideInInspector]
	public float lastLevelExperience;
	[HideInInspector]
	public float experienceToLevel;
	[HideInInspector]
	public int incrementMuliplier;

	public virtual void  Awake (){
		// keep this object alive
		DontDestroyOnLoad (transform.gameObject);
		// First run is detected by the Coins key alone; it seeds 10000 coins, level 1 and a first
		// threshold of 500 experience.
		if (!PlayerPrefs.HasKey ("Coins")) {
			PlayerPrefs.SetFloat ("Coins", 10000f);
			PlayerPrefs.SetInt ("Level",1 );
			PlayerPrefs.SetFloat ("Experience",0f );
			PlayerPrefs.SetFloat ("LastLevelExperience",0f );
			PlayerPrefs.SetFloat ("ExperienceToLevel",500f );
		}
		
		Debug.Log ("coins are " + PlayerPrefs.GetFloat ("Coins"));
		Debug.Log ("level are " + PlayerPrefs.GetFloat ("Level"));
		
		coins = PlayerPrefs.GetFloat ("Coins");
		level = PlayerPrefs.GetInt ("Level");
		experience = PlayerPrefs.GetFloat ("Experience");
		lastLevelExperience = PlayerPrefs.GetFloat ("LastLevelExperience");
		experienceToLevel = PlayerPrefs.GetFloat ("ExperienceToLevel");
		// Starting the shown amount equal to the total means there is no count-up on load.
		fluxCoins = coins;

		// Bar width is progress within the current level times 63: experience 750 between 500 and
		// 1000 gives 0.5, so scale x is 31.5.
		float current = (experience - lastLevelExperience);
		float total = (experienceToLevel - lastLevelExperience);
		float percentage = current / total;
		float newScale = percentage * 63;
		var scale = expBar.transform.localScale;
		scale.x = newScale;
		expBar.transform.localScale = scale;
		
		UpdateUserInfo ();
	}

	public virtual void  Update (){
		if (fluxCoins < coins) {
			// The step per second is incrementMuliplier, which AddCoins sets to speed*10; speed 5
			// counts up 50 coins a second.
			fluxCoins = Mathf.MoveTowards (fluxCoins, coins, incrementMuliplier * Time.deltaTime);
			coinText.text = fluxCoins.ToString ("n2");
		
			// This may not be smart to do in an Update function... We only want to play the audio when we first increment the coins up to the sum amount
			if (!GetComponent<AudioSource> ().isPlaying) {

				// The source switches to the first clip and its volume only when it holds a
				// different clip.
				if (audioInfo.Length > 0) {
					if (GetComponent<AudioSource> ().clip != audioInfo [0].audioClip) {
						GetComponent<AudioSource> ().clip = audioInfo [0].audioClip;
						GetComponent<AudioSource> ().volume = audioInfo [0].audioVolume;
					}
				}

				GetComponent<AudioSource> ().Play ();
			}
		}
		
		// Decreases skip the animation and show the new total at once.
		if (fluxCoins > coins) {
			fluxCoins = coins;
			coinText.text = fluxCoins.ToString ("n2");
		}
		
		// Once the clip is done playing... Revert back to normal oneshot mode
		if (fluxCoins == coins && GetComponent<AudioSource> ().loop == true)
			GetComponent<AudioSource> ().loop = false;
	}

	public virtual void  AddCoinsFromPlayerPrefs (){
		// Adding the difference makes coins equal the stored value, and it is shown immediately.
		AddCoins (PlayerPrefs.GetFloat ("Coins") - coins, false, 0);
	}

	public virtual void AddAllCoins (float amount){
		Debug.Log("coins are here"+amount.ToString());
		AddCoins (amount, false, 0);
	}

	/// <summary>
	/// Saves the new total right away. With increment false the display jumps; otherwise Update
	/// counts up at speed*10 per second, and the text keeps the old amount until then.
	/// </summary>
	public virtual void  AddCoins ( float amount ,   bool increment ,   int speed  ){
		coins += amount;
		incrementMuliplier = speed * 10;
		PlayerPrefs.SetFloat ("Coins", coins);

		if (!increment)
			fluxCoins = coins;

		UpdateUserInfo ();
	}

	public virtual void  AddExperience ( float amount  ){

		experience += amount;
		PlayerPrefs.SetFloat ("Experience", experience);

		// Only one level is gained per call, even if amount passes several thresholds. Thresholds
		// go 500, 1000, 2000: 0 plus 600 gives level 2, a range of 500 to 1000 and a bar of 0.2*63
		// = 12.6.
		if(experience >= experienceToLevel)
		{
			level = level + 1;
			lastLevelExperience = experienceToLevel;
			experienceToLevel *= 2;

			PlayerPrefs.SetInt ("Level", level);
			PlayerPrefs.SetFloat ("LastLevelExperience", lastLevelExperience);
			PlayerPrefs.SetFloat ("ExperienceToLevel", experienceToLevel);

			levelCompleteTxt.gameObject.SetActive(true);
			// The string must match HideLevelCompleteTxt, which hides the text after four seconds.
			Invoke("HideLevelCompleteTxt",4);
			// Odd levels request one ad type and even levels another.
			if(level%2==1)
				GameObject.Find("AdsManager").SendMessage("ShowGameplayAd");
			else
				GameObject.Find("AdsManager").SendMessage("ShowApplovinAd");
		}

		UpdateUserInfo ();

		float current = (experience - lastLevelExperience);
		float total = (experienceToLevel - lastLevelExperience);
		float percentage = current / total;
		float newScale = percentage * 63;
		var scale = expBar.transform.localScale;
		scale.x = newScale;
		expBar.transform.localScale = scale;

		
	}

	public virtual void  UpdateUserInfo (){

		coinText.text = fluxCoins.ToString ("n2");
		levelText.text = level.ToString ();
		expText.text = experience.ToString ("n0") + " / " + experienceToLevel.ToString ("n0");
	}



	public virtual void HideLevelCompleteTxt(){
		levelCompleteTxt.gameObject.SetActive (false);
	}
	/// <summary>
	/// Only requests a rewarded video ad; no coins are added here.
	/// </summary>
	public virtual void GetGold (){
		GameObject.Find("AdsManager").SendMessage("ShowAdMobRewardedVideoAd");
	}
}
