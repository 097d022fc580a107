/*
 * Chooses a row (top, middle or bottom) for each of five reels.
 */
using System;
using UnityEngine;


[Serializable]
public class LineNumbersInfo
{
	[Serializable]
	public enum slot
	{
		Top,
		Middle,
		Bottom
	}

	public slot firstReel;
	public slot secondReel;
	public slot thirdReel;
	public slot forthReel;
	public slot fifthReel;
}
