using System;
using UnityEngine;

[Serializable]
public class DisplayInfo
{
	[Serializable]
	public enum FunctionType
	{
		/// <summary>
		/// Selects which figure the TextMesh shows.
		/// </summary>
		LineCount,
		BetAmount,
		TotalBet,
		TotalWin
	}

	// The textMesh object to display into
	public TextMesh textObject;
	
	// What to display onto the TextMesh
	public FunctionType functionType;
}
