using System;
using UnityEngine;

[Serializable]
public class LevelInfo
{
	// Icon to use for the level on the main menu
	public Texture Icon;
	
	// Scene name to load when clicked on
	public string sceneName;
	
	[HideInInspector]
    public bool Locked;

}
