using System;
using UnityEngine;

[Serializable]
public class LineInfo
{
	// 0 based index of the middle positions
	// Example: Line #1 is going accross 3 blocks, left to right
	// 0 = top, 1 = middle, 2 = bottom
	public LineNumbersInfo LineNumbers;

	public Vector3 lineBoxPosition;
	
	// Parent object will rotate this line
	public GameObject lineParent;
	
	// The color of this line
	public Color thisColor;
	
	/// <summary>
	/// The fields below are filled in while the game runs and are not set by hand.
	/// </summary>
	[HideInInspector]
	public float winningValue;
	
	[HideInInspector]
	public bool winner;
	
	/// <summary>
	/// The line's row per reel as integers, 0 top to 2 bottom.
	/// </summary>
	[HideInInspector]
	public int[] lineNumbers;
	
	[HideInInspector]
	public int winningIconID;

	/// <summary>
	/// Icon IDs that made this line a winner.
	/// </summary>
	[HideInInspector]
	public int[] winningIconIDs;

}
