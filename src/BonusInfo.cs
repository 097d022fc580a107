using System;
using UnityEngine;

/// <summary>
/// The Inspector fields that make up the bonus display.
/// </summary>
[Serializable]
public class BonusInfo
{
		// The object to enable and set active when a bonus is triggered
	public GameObject bonusText;
	
		// The object that fades in / out to show the bonus as been triggered
	public GameObject bonusBackground;
	
		// The parent object of the bonus info
	public GameObject bonusInfoParent;
	
		// The GameObject for the textMesh to display the amount of the bonus
	public TextMesh bonusAmountText;
	
		// Another camera to use to display the bonus information
	public Camera bonusCamera;
	
		// A list of items to display when bonus is triggered
	public BonusItemInfo[] bonusItemInfo;
	
		// The list of winning amounts that we pass in
	public float[] winningAmounts;
	
		// A list of sprite renderers to turn on and off the color alpha for
	public SpriteRenderer[] fadeObjects;
}
