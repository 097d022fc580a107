using System;
using UnityEngine;

[Serializable]
public class IconInfo
{
	// A single block
	[Serializable]
	public enum IconType
	{
		Normal,
		Bonus,
		Scatter,
		Wild,
	}

	// The frequency / item will be pulled on reel 
	[Serializable]
	public enum Frequency
	{
		MostCommon,
		Common,
		LessCommon,
		Rare,
	}
	public string Name;
	
	// Texture for this slot
	public Sprite sprite;
	
	public Sprite[] spriteAnimation;
	
	public float animatedFramesPerSecond;
	
	// Type of this slot
	public IconType iconType;
	
	public Frequency frequency;
	
	// Payout ratios
	[Range(0f, 5f)]
	public float xTwo;
	[Range(0f, 50f)]
	public float xThree;
	[Range(0f, 250f)]
	public float xFour;
	[Range(0f, 1000f)]
	public float xFive;
}
